namespace MinoVo.Social
{
    /// <summary>
    /// A gift sent by another player (carries only title and message).
    /// </summary>
    public class GiftEvent : PlayerComEventBase
    {
        public override PlayerComEventType EventType
        {
            get { return PlayerComEventType.Gift; }
        }
    }
}
