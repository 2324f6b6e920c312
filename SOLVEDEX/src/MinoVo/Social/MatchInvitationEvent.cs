using System.Collections.Generic;

namespace MinoVo.Social
{
    /// <summary>
    /// An invitation to join another player's match room.
    /// </summary>
    public class MatchInvitationEvent : PlayerComEventBase
    {
        public MatchInviteData InviteData { get; private set; }

        public override PlayerComEventType EventType
        {
            get { return PlayerComEventType.MatchInvitation; }
        }

        public MatchInvitationEvent()
        {
            InviteData = new MatchInviteData();
        }

        public override void DeserializeData(Dictionary<string, object> data)
        {
            if (data != null && data.ContainsKey("room_name"))
            {
                InviteData.Deserialize(data);
            }
        }
    }
}
