/*
 * Steps an enum member with << and >> buttons and shows its name on a middle button. Both arrow
 * buttons route to ShiftEnum, which reads the member, shifts it and writes it back through
 * SetMemberValue. OnChanges then refreshes the displayed text and the button tint.
 */
namespace FenrefenEngine;

using System;
using EnumsNET;
using Elements.Core;
using UIX;

[Category(["Hidden"])]
public class EnumMemberEditor : MemberEditor
{
    protected readonly FieldDrive<string> _textDrive;

    protected readonly SyncRef<Button> _button;

    protected override void BuildUI(UIX.UIBuilder ui)
    {
        ui.HorizontalLayout(4f);
        ui.Style.FlexibleWidth = -1f;
        // Arrow buttons keep a fixed minimum width of 24, while the middle button takes flexible
        // width 100.
        ui.Style.MinWidth = 24f;
        ui.Button("<<", DecrementEnum);
        ui.Style.FlexibleWidth = 100f;
        ui.Style.MinWidth = -1f;
        Button button = ui.Button();
        _button.Target = button;
        Text buttonText = button.Slot.GetComponentInChildren<Text>();
        _textDrive.Target = buttonText.Content;
        ui.Style.FlexibleWidth = -1f;
        ui.Style.MinWidth = 24f;
        ui.Button(">>", IncrementEnum);
        ui.NestOut();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void DecrementEnum(IButton button, ButtonEventData eventData)
    {
        ShiftEnum(-1);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void IncrementEnum(IButton button, ButtonEventData eventData)
    {
        ShiftEnum(1);
    }

    private void ShiftEnum(int delta)
    {
        object memberValue = GetMemberValue();
        // A null member value is ignored.
        if (memberValue != null && memberValue.GetType().IsEnum)
        {
            // Non-enum values are ignored as well. The shift itself is delegated to EnumUtil with
            // a delta of -1 or +1.
            SetMemberValue(EnumUtil.ShiftEnum((IConvertible)memberValue, delta));
        }
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        if (_textDrive.IsLinkValid)
        {
            object memberValue = GetMemberValue();
            string text = "<i>null</i>";
            if (memberValue != null)
            {
                // Enums.GetName returns null for values without a defined name, such as combined
                // flags or out-of-range casts, so ToString supplies the text instead.
                text = Enums.GetName(memberValue.GetType(), memberValue) ?? memberValue.ToString();
            }
            _textDrive.Target.Value = text;
        }
        if (_button.Target != null)
        {
            // The tint reflects the field state, for example gray when the target is missing and a
            // magenta tint when it is driven.
            _button.Target.BaseColor.Value = FieldColor;
        }
    }
}
