/*
 * Describes the arena room selection screen, which has no extra data.
 */
namespace SOLVEDEX
{
    public class ArenaRoomSelectionScreenParams : ScreenParamsBase
    {
        public ArenaRoomSelectionScreenParams()
        {
            ScreenType = ScreenType.ArenaRoomSelectionScreen;
        }
    }
}
