// Stand-in for UnityEngine.Texture2D (Unity engine, not available off-device): a blank image. LoadImage
// accepts PNG and JPEG data; a PNG's size is read from its header.
namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        public Texture2D() { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                return true;
            }
            return data[0] == 0xFF && data[1] == 0xD8;
        }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
    }
}
