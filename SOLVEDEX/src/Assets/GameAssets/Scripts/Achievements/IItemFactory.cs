/*
 * Makes the scroll item that shows one data entry (Get) and takes it back when the entry leaves
 * the scroll controller's window (Put), so items can be reused.
 */
using Assets.GameAssets.UI._UITests;

namespace Assets.GameAssets.Scripts.Achievements
{
	public interface IItemFactory<T>
	{
		IScrollItem Get(T data);
		void Put(IScrollItem item, T data);
	}
}
