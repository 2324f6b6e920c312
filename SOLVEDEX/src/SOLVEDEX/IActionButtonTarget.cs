namespace SOLVEDEX
{
    // Marks what the action button acts on.
    public interface IActionButtonTarget
    {
    }
}
