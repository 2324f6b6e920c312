/*
 * Base for popup requests that run themselves against a given PopupManager.
 */
namespace SOLVEDEX.Popup.Commands {
    public abstract class PopupCommand {
        public abstract void Execute(PopupManager instance);
    }
}
