/*
 * Accepts gift events and does nothing with them or with its constructor argument.
 */
using MinoVo.Social;

namespace SOLVEDEX
{
    public class GiftEventHandler : IPlayerComEventHandler
    {
        public GiftEventHandler(AppController appController) {}

        public void HandleEvent(PlayerComEventBase playerComEvent) {}
    }
}
