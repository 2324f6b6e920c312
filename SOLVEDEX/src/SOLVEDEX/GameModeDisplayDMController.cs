/*
 * Concrete display for the DM mode, using the base behaviour unchanged.
 */
namespace SOLVEDEX
{
	public class GameModeDisplayDMController : GameModeDisplayController
	{
	}
}
