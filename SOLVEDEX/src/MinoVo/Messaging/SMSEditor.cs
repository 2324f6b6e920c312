using UnityEngine;

namespace MinoVo.Messaging
{
    public class SMSEditor : ISMS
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
    }
}
