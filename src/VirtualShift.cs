/*
 * Runs the virtual keyboard's shift key as a small state machine over ShiftActive and HoldShift,
 * using the time of the previous press to tell a double tap from a single one.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Userspace/Virtual Keyboard")]
public class VirtualShift : VirtualKeyBase, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly RelayRef<VirtualKeyboard> Keyboard;

	public readonly Sync<float> HoldPressInterval;

	public readonly Sync<bool> AlwaysHold;

	/// <summary>
	/// World time of the last press, written on every press whatever branch ran.
	/// </summary>
	protected readonly Sync<double> _lastPress;

	protected override void OnAwake()
	{
		base.OnAwake();
		HoldPressInterval.Value = 0.5f;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		Keyboard.Target = Slot.GetComponentInParents<VirtualKeyboard>();
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (Keyboard.Target == null)
		{
			return;
		}
		VirtualKeyboard keyboard = Keyboard.Target;
		// From off, shift turns on, held at once if AlwaysHold is set.
		if (!keyboard.ShiftActive.Value)
		{
			keyboard.ShiftActive.Value = true;
			keyboard.HoldShift.Value = AlwaysHold.Value;
		}
		else if (keyboard.HoldShift.Value)
		{
			keyboard.ShiftActive.Value = false;
			keyboard.HoldShift.Value = false;
		}
		else if (Time.WorldTime - _lastPress.Value <= (float)HoldPressInterval)
		{
			keyboard.HoldShift.Value = true;
		}
		else
		{
			// A slower second tap just releases one-shot shift.
			keyboard.ShiftActive.Value = false;
		}
		_lastPress.Value = Time.WorldTime;
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
