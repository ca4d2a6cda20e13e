/*
 * Lets a button press ask the linked data feed view to move up in its category. Pressing and
 * releasing do nothing.
 */
namespace FenrefenEngine
{
	[Category(["Radiant UI/Data Feeds/Interactions"])]
	public class MoveUpDataFeedCategory : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
	{
		public readonly SyncRef<IDataFeedView> View;

		public void Pressed(IButton button, ButtonEventData eventData)
		{
			// An unset View reference makes the press a no-op.
			View.Target?.MoveUpInCategory();
		}

		public void Pressing(IButton button, ButtonEventData eventData)
		{
		}

		public void Released(IButton button, ButtonEventData eventData)
		{
		}
	}
}
