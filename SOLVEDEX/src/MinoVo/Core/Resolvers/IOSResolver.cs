/*
 * Provides a device token lookup for iOS; as written, the method always returns null.
 */
namespace MinoVo.Core.Resolvers
{
    public static class IOSResolver
    {
        public static byte[] GetDeviceToken()
        {
            return null;
        }
    }
}
