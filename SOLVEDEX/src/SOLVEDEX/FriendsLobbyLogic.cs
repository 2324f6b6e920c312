using ExitGames.Client.Photon;

namespace SOLVEDEX
{
    public class FriendsLobbyLogic : BaseLobbyLogic
    {
        public FriendsLobbyLogic()
            : base()
        {

        }

        public override Hashtable CreatePlayerCustomProperties()
        {
            return PlayerPropertiesBuilder.Start(AppController)
                .GetResult();
        }

        public override void PrepareForStart()
        {
            /* External Equipment Item should not be removed because they are not part of the game state. */
        }

        public override void Refresh()
        {
            //pass
        }

        public override void Update(float dt)
        {
            //pass
        }
    }
}
