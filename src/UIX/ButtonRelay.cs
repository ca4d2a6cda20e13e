/*
 * Relays button presses to handlers, optionally filtering them by timing. The base class takes
 * press and release callbacks and decides when to call the abstract OnPressed. The subclasses
 * differ only in what they pass on: nothing plus a local event, a synced value, a world element
 * reference, or a delegate. Both timing checks share _lastPress, the world time of the last press.
 */
using System;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine.UIX;

[Category("Common UI/Events")]
public abstract class ButtonRelayBase : Component, IButtonPressReceiver
{
    public readonly Sync<float> DoublePressDelay;

    public readonly Sync<float> ReleasePressInterval;

    private double _lastPress;

    protected abstract void OnPressed(IButton button, ButtonEventData eventData);

    public void Pressed(IButton button, ButtonEventData eventData)
    {
        // A positive release interval switches to release-triggered mode: the press only stamps
        // the time, and Released decides whether to fire.
        if (ReleasePressInterval.Value > 0f)
        {
            _lastPress = base.Time.WorldTime;
            return;
        }
        double sincePress = base.Time.WorldTime - _lastPress;
        // A delay of zero fires on every press. Otherwise a press fires only if it comes within
        // the delay of the previous one; for example, with delay 0.5 and presses at 10.0 and 10.3
        // the gap is 0.3, so the second press fires.
        if (MathX.Approximately((float)DoublePressDelay, 0f, 1E-06f) || sincePress <= (double)(float)DoublePressDelay)
        {
            OnPressed(button, eventData);
        }
        _lastPress = base.Time.WorldTime;
    }

    public void Pressing(IButton button, ButtonEventData eventData)
    {
    }

    public void Released(IButton button, ButtonEventData eventData)
    {
        // Fires when the release comes within the interval after the press; for example, with
        // interval 0.3 and a press at 5.0, a release at 5.2 fires and one at 5.4 does not.
        if (ReleasePressInterval.Value > 0f && base.Time.WorldTime - _lastPress <= (double)ReleasePressInterval.Value)
        {
            OnPressed(button, eventData);
        }
    }
}
[OldTypeName("FenrefenEngine.UI.ButtonRelay", null)]
public class ButtonRelay : ButtonRelayBase
{
	public readonly SyncDelegate<ButtonEventHandler> ButtonPressed;

	public event ButtonEventHandler LocalPressed;

	/// <summary>
	/// The synced delegate is invoked before local event subscribers, and either may be absent.
	/// </summary>
	protected override void OnPressed(IButton button, ButtonEventData eventData)
	{
		ButtonPressed.Target?.Invoke(button, eventData);
		this.LocalPressed?.Invoke(button, eventData);
	}
}
public class ButtonRelay<T> : ButtonRelayBase
{
	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	public readonly Sync<T> Argument;

	public readonly SyncDelegate<ButtonEventHandler<T>> ButtonPressed;

	protected override void OnPressed(IButton button, ButtonEventData eventData)
	{
		ButtonPressed.Target?.Invoke(button, eventData, Argument.Value);
	}
}
[OldTypeName("FenrefenEngine.UI.ButtonRefRelay", null)]
public class ButtonRefRelay<T> : ButtonRelayBase where T : class, IWorldElement
{
	public readonly SyncRef<T> Argument;

	public readonly SyncDelegate<ButtonEventHandler<T>> ButtonPressed;

	protected override void OnPressed(IButton button, ButtonEventData eventData)
	{
		ButtonPressed.Target?.Invoke(button, eventData, Argument.Target);
	}
}
[OldTypeName("FenrefenEngine.UI.ButtonDelegateRelay", null)]
public class ButtonDelegateRelay<T> : ButtonRelayBase where T : Delegate
{
	public readonly SyncDelegate<T> Argument;

	public readonly SyncDelegate<ButtonEventHandler<T>> ButtonPressed;

	protected override void OnPressed(IButton button, ButtonEventData eventData)
	{
		ButtonPressed.Target?.Invoke(button, eventData, Argument.Target);
	}
}
