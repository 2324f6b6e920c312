using UnityEngine;

namespace MinoVo.Messaging
{
    public class InstagramEditor : IInstagram
    {
        public bool isAvailable
        {
            get
            {
                return false;
            }
        }

        public void sharePicture(string path)
        {
            Debug.LogWarning("Not supported on Editor");
        }
    }
}
