/*
 * On a button press, tells the linked data feed view to open the subcategory named by the stored
 * list of path strings. Holding and releasing the button are ignored.
 */
namespace FenrefenEngine
{
	[Category(["Radiant UI/Data Feeds/Interactions"])]
	public class OpenDataFeedCategory : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
	{
		public readonly SyncRef<IDataFeedView> View;

		public readonly SyncFieldList<string> CategorySubpath;

		public void Pressed(IButton button, ButtonEventData eventData)
		{
			// The whole synced list is passed as it is, and nothing happens when View has no
			// target.
			View.Target?.OpenSubCategory(CategorySubpath);
		}

		public void Pressing(IButton button, ButtonEventData eventData)
		{
		}

		public void Released(IButton button, ButtonEventData eventData)
		{
		}
	}
}
