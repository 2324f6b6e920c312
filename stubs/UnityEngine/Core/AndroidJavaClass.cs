// Stand-in for UnityEngine.AndroidJavaClass (Unity engine, not available off-device): a Java class on the device; see AndroidJavaObject.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
