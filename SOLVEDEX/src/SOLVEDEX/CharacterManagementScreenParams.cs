/*
 * Describes the character management screen, optionally carrying the character to show. With the
 * parameterless constructor, selectedChar stays null, so consumers must handle that case.
 */
namespace SOLVEDEX
{
    public class CharacterManagementScreenParams : ScreenParamsBase
    {
        public CharacterManagementScreenParams()
        {
            ScreenType = ScreenType.CharacterManagementScreen;
        }

        public CharacterManagementScreenParams(Character character)
        {
            selectedChar = character;
            ScreenType = ScreenType.CharacterManagementScreen;
        }

        public Character selectedChar { get; private set; }
    }

}
