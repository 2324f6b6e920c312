using System;
using System.Collections.Generic;

namespace MinoVo.Social
{
    /// <summary>
    /// Sent to the inviting player when an invited player accepts; Recruited when the invite came before the install.
    /// </summary>
    public class FriendshipAcceptedEvent : PlayerComEventBase
    {
        public bool Recruited { get; private set; }

        public override PlayerComEventType EventType
        {
            get { return PlayerComEventType.FriendshipAccepted; }
        }

        public FriendshipAcceptedEvent()
        {
        }

        public FriendshipAcceptedEvent(bool recruited)
        {
            Recruited = recruited;
        }

        public override void DeserializeData(Dictionary<string, object> data)
        {
            object recruited;
            if (data != null && data.TryGetValue("recruited", out recruited))
            {
                Recruited = Convert.ToBoolean(recruited);
            }
        }

        public override Dictionary<string, string> Serialize()
        {
            Dictionary<string, string> result = base.Serialize();
            result["recruited"] = Recruited.ToString();
            return result;
        }
    }
}
