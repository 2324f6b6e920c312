using UnityEngine;

namespace MinoVo.Messaging
{
    public class WeChatEditor : IWeChat
    {
        public bool isAvailable
        {
            get
            {
                return false;
            }
        }

        public void sendMessage(string message)
        {
            Debug.LogWarning("Not supported on Editor");
        }

        public void sharePicture(string path)
        {
            Debug.LogWarning("Not supported on Editor");
        }
    }
}
