/*
 * Edits a value of enum type E through a text field flanked by "-" and "+" buttons. While no edit
 * is in progress, a field drive keeps the middle text showing the value's name. When typing
 * starts, the drive is detached so typed text is not overwritten. Each keystroke that parses as E,
 * and the final text, is written to Value with an undo point. Finishing the edit re-attaches the
 * drive. The side buttons step the value backward or forward by one, with undo and haptics.
 */
using System;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category("UI/Physical")]
[OldTypeHash(-3733368313080893423L)]
public class LegacyEnumEditor<E> : LegacyFieldBase where E : struct, Enum
{
    [DefaultValue(true)]
    public readonly Sync<bool> IsEnabled_Field;

    public readonly Sync<E> Value;

    protected readonly FieldDrive<string> _textDrive;

    protected override bool LeftMesh => true;

    protected override bool RightMesh => true;

    protected override bool LeftText => true;

    protected override bool RightText => true;

    protected override bool LeftInteractive => true;

    protected override bool RightInteractive => true;

    protected override float LeftWidth => Height;

    protected override float RightWidth => Height;

    protected override float LeftSpace => Height * 0.05f;

    protected override float RightSpace => Height * 0.05f;

    public override bool IsEnabled
    {
        get
        {
            // Reads the synced field's current value; the setter writes through to the same field.
            return IsEnabled_Field;
        }
        set
        {
            IsEnabled_Field.Value = value;
        }
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        // The three editor callbacks must be wired here so typing can detach and later re-attach
        // the display drive.
        _textEditor.Target.EditingStarted.Target = EditingStarted;
        _textEditor.Target.EditingChanged.Target = EditingChanged;
        _textEditor.Target.EditingFinished.Target = EditingFinished;
        // Binding the drive to the main text renderer lets OnChanges keep it in step with Value.
        _textDrive.Target = _textRenderer.Target.Text;
        _rightTextRenderer.Target.Text.Value = "+";
        // The side texts are set once; only the middle text is driven.
        _leftTextRenderer.Target.Text.Value = "-";
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        // The link is invalid during an edit, because EditingStarted cleared the target, so typed
        // text is left alone.
        if (_textDrive.IsLinkValid)
        {
            _textDrive.Target.Value = Value.ToString();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void EditingStarted(TextEditor editor)
    {
        _textDrive.Target = null;
    }

    [SyncMethod(typeof(Delegate), null)]
    private void EditingChanged(TextEditor editor)
    {
        // Text that fails to parse, such as a partly typed name, leaves the value unchanged;
        // Enum.TryParse also accepts numeric strings.
        if (Enum.TryParse<E>(editor.TargetString, out var result))
        {
            Value.CreateUndoPoint();
            Value.Value = result;
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void EditingFinished(TextEditor editor)
    {
        if (Enum.TryParse<E>(editor.TargetString, out var result))
        {
            Value.CreateUndoPoint();
            Value.Value = result;
        }

        // Re-linking makes the next OnChanges replace whatever was typed with the value's
        // formatted name.
        _textDrive.Target = _textRenderer.Target.Text;
    }

    protected override void OnLeftTouched(ITouchable touchable, in TouchEventInfo touchInfo)
    {
        // Acting only on the Begin state means a held touch shifts the value once rather than on
        // every event.
        if (IsEnabled && AcceptTouch(touchInfo) && touchInfo.touch == EventState.Begin)
        {
            Value.CreateUndoPoint();
            // Steps back one member, with the circular option set.
            Value.Value = Value.Value.ShiftEnum(-1, circular: true);
            HapticHelper.TryVibrateMedium(touchInfo.source.Slot, 1.0);
        }
    }

    protected override void OnRightTouched(ITouchable touchable, in TouchEventInfo touchInfo)
    {
        if (IsEnabled && AcceptTouch(touchInfo) && touchInfo.touch == EventState.Begin)
        {
            Value.CreateUndoPoint();
            Value.Value = Value.Value.ShiftEnum(1, circular: true);
            HapticHelper.TryVibrateMedium(touchInfo.source.Slot, 1.0);
        }
    }
}
