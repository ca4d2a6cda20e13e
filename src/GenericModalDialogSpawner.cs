using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A press of the button on this slot opens a modal overlay (Size is its part of the container)
/// and puts a new T in it, which builds the dialog; CloseOnClick lets a click outside close it.
/// </summary>
[Category(new string[] { "Common UI/Button Interactions" })]
public class GenericModalDialogSpawner<T> : Component, IButtonPressReceiver where T : Component, new()
{
	public readonly Sync<float2> Size;

	public readonly Sync<bool> CloseOnClick;

	protected override void OnAwake()
	{
		base.OnAwake();
		Size.Value = new float2(0.5f, 0.5f);
		CloseOnClick.Value = true;
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		Slot.OpenModalOverlay(Size.Value, closeOnClick: CloseOnClick.Value)?.Slot.AttachComponent<T>();
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
