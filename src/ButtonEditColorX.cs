/*
 * Opens or closes a color dialog when the button is pressed. While _colorPicker points at a
 * dialog, a press destroys that dialog's slot. Otherwise a new dialog for the Target field is
 * spawned in local user space, using the Continuous, Alpha and HDR flags.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
public class ButtonEditColorX : Component, IButtonPressReceiver
{
	public readonly SyncRef<IField<colorX>> Target;

	protected readonly SlotCleanupRef<ColorDialogInterface> _colorPicker;

	public readonly Sync<bool> Continuous;

	public readonly Sync<bool> Alpha;

	public readonly Sync<bool> HDR;

	protected override void OnAwake()
	{
		Continuous.Value = true;
		Alpha.Value = true;
		HDR.Value = true;
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (_colorPicker.Target != null)
		{
			_colorPicker.Target.Slot.Destroy();
		}
		else
		{
			// With no field to edit, the press does nothing.
			if (Target.Target == null)
			{
				return;
			}
			ColorDialogHelper.SpawnColorDialog(base.LocalUserSpace.AddSlot("Color Dialog"), Target.Target, Continuous.Value, Alpha.Value, HDR.Value, _colorPicker);
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
