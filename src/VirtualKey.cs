/*
 * Turns a safe touch press into simulated input, choosing among normal, shift and modifier
 * variants of a key code and an append string. Pressed fires Press once and starts a repeat
 * coroutine. That coroutine is kept in lastRepeat so a new press, Released or deactivation can
 * stop it. Every Press also reports back to the parent keyboard found on attach.
 */
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Userspace/Virtual Keyboard" })]
public class VirtualKey : VirtualKeyBase, IButtonPressReceiver
{
    public readonly Sync<Key> TargetKey;
    public readonly Sync<string> AppendString;
    public readonly Sync<Key> ShiftTargetKey;
    public readonly Sync<string> ShiftAppendString;
    public readonly Sync<bool> IgnoreShift;
    public readonly RelayRef<VirtualModifierKey> ModifierKey;
    public readonly Sync<Key> ModifiedTargetKey;
    public readonly Sync<string> ModifiedAppendString;
    public readonly RelayRef<VirtualKeyboard> Keyboard;
    // Holds the running repeat coroutine and is checked with IsNull before Stop, so each key has
    // at most one repeat running.
    private Coroutine lastRepeat;

    public bool UseModifier => ModifierKey.Target?.State.Value ?? false;

    public string MainKeyName => KeyName(AppendString, TargetKey);

    public string ShiftKeyName => KeyName(ShiftAppendString, ShiftTargetKey);

    // A blank or whitespace-only append string falls back to the key's name: append "a" gives "a",
    // while append " " with Key.Escape gives "Esc".
    private static string KeyName(string append, Key key)
    {
        if (string.IsNullOrWhiteSpace(append))
        {
            return KeyName(key);
        }

        return append;
    }

    private static string KeyName(Key key)
    {
        string keyName = key.ToString();
        if (key == Key.Escape)
        {
            keyName = "Esc";
        }

        return keyName;
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        Keyboard.Target = Slot.GetComponentInParents<VirtualKeyboard>();
    }

    public void CopyShiftPropertiesFromNormal()
    {
        ShiftTargetKey.Value = TargetKey.Value;
        ShiftAppendString.Value = AppendString.Value;
    }

    public void Press()
    {
        string append;
        Key key;
        // The modifier variant wins over shift, and shift is not checked while the modifier key's
        // state is true; with no keyboard, shift counts as inactive.
        if (UseModifier)
        {
            append = ModifiedAppendString;
            key = ModifiedTargetKey;
        }
        else if (IgnoreShift.Value || Keyboard.Target == null || !Keyboard.Target.ShiftActive.Value)
        {
            append = AppendString.Value;
            key = TargetKey.Value;
        }
        else
        {
            append = ShiftAppendString.Value;
            key = ShiftTargetKey.Value;
        }

        // A zero key sends no key event, so a variant may only send a key, only append text, or do
        // both in that order.
        if (key != 0)
        {
            InputInterface.SimulatePress(key, World);
        }

        if (append != null && append.Length > 0)
        {
            InputInterface.TypeAppend(append, World);
        }

        // Runs after the input is sent, on every press including repeats.
        Keyboard.Target?.KeyPressed(this);
    }

    public void Pressed(IButton button, ButtonEventData eventData)
    {
        if (eventData.source is not TouchSource touchSource || !touchSource.SafeTouchSource)
        {
            return;
        }

        Press();
        if (!lastRepeat.IsNull)
        {
            lastRepeat.Stop();
        }

        // Any earlier repeat is stopped first so a quick second press restarts the delay instead
        // of running two repeats.
        lastRepeat = StartCoroutine(KeyRepeat());
    }

    public void Pressing(IButton button, ButtonEventData eventData)
    {
    }

    public void Released(IButton button, ButtonEventData eventData)
    {
        if (!lastRepeat.IsNull)
        {
            lastRepeat.Stop();
        }
    }

    protected override void OnDeactivated()
    {
        base.OnDeactivated();
        if (!lastRepeat.IsNull)
        {
            lastRepeat.Stop();
        }
    }

    // Waits KeyRepeatWait once, then presses every KeyRepeatInterval with no end; only a Stop from
    // a new press, a release or deactivation ends it.
    private IEnumerator<Context> KeyRepeat()
    {
        yield return Context.WaitForSeconds(InputInterface.KeyRepeatWait);

        while (true)
        {
            Press();
            yield return Context.WaitForSeconds(InputInterface.KeyRepeatInterval);
        }
    }
}
