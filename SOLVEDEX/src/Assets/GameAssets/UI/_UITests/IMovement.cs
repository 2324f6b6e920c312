/*
 * One way a scroll controller's items move; the controller runs its current movement every frame.
 */
namespace Assets.GameAssets.UI._UITests
{
	public interface IMovement
	{
		void Update(IScrollController controller);
	}
}
