/*
 * Accepts match invitation events and does nothing with them or with its constructor argument.
 */
using MinoVo.Social;

namespace SOLVEDEX
{
    public class MatchInvitationEventHandler : IPlayerComEventHandler
    {
        public MatchInvitationEventHandler(AppController appController) {}

        public void HandleEvent(PlayerComEventBase playerComEvent) {}
    }
}
