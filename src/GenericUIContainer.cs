namespace FenrefenEngine;

/// <summary>
/// A UI container of no special kind, for the UI under it to close: closing it destroys the slot
/// it is on. It has no title.
/// </summary>
[Category(new string[] { "UIX/Interaction" })]
public class GenericUIContainer : Component, IUIContainer
{
	public IField<string> ContainerTitle => null;

	public void CloseContainer()
	{
		Slot.Destroy();
	}
}
