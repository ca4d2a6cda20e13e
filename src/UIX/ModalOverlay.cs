using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// A dialog over a UI: SizeRoot is sized to the requested part of the screen and the caller builds
/// into ContentRoot. A press on the overlay outside the dialog, or a context menu action, closes
/// it when enabled.
/// </summary>
[Category(new string[] { "UIX/Interaction" })]
public class ModalOverlay : Component, IUIContainer, IButtonPressReceiver, IUIContextMenuActionReceiver
{
	public readonly SyncRef<RectTransform> SizeRoot;

	public readonly SyncRef<RectTransform> ContentRoot;

	public readonly SyncRef<Text> Title;

	public readonly Sync<bool> CloseOnContextMenuAction;

	public readonly Sync<bool> CloseOnClick;

	public IField<string> ContainerTitle => Title.Target?.Content;

	public void Open()
	{
		Slot.ActiveSelf = true;
	}

	public void CloseContainer()
	{
		Slot.Destroy();
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (CloseOnClick.Value)
		{
			CloseContainer();
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}

	public bool TriggerContextMenu(Component source, Canvas.InteractionData eventData)
	{
		if (!CloseOnContextMenuAction.Value)
		{
			return false;
		}
		CloseContainer();
		return true;
	}
}
