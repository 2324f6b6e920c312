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

        public MatchInvitationEvent(MatchInviteData inviteData)
        {
            InviteData = inviteData;
        }

        public override void DeserializeData(Dictionary<string, object> data)
        {
            if (data != null && data.ContainsKey("room_name"))
            {
                InviteData.Deserialize(data);
            }
        }

        public override Dictionary<string, string> Serialize()
        {
            Dictionary<string, string> result = base.Serialize();
            foreach (KeyValuePair<string, object> pair in InviteData.Serialize())
            {
                result[pair.Key] = System.Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            return result;
        }
    }
}
