/*
 * Shows and edits a plain color member by wrapping it as an sRGB colorX for the swatch buttons.
 * The picker edits a temporary colorX field that is converted back into the color field.
 */
namespace FenrefenEngine;

using Elements.Core;
using Renderite.Shared;

[Category(["Hidden"])]
public class ColorMemberEditor : ColorMemberEditorBase
{
    /// <summary>
    /// The empty prefix makes the channel paths the member path plus ".r", ".g" and so on.
    /// </summary>
    protected override string ColorPath => "";

    protected override void OnChanges()
    {
        base.OnChanges();
        color memberColor;
        if (GetMemberValue() is color color)
        {
            memberColor = color;
            UpdateColor(new colorX(memberColor, ColorProfile.sRGB));
        }
    }

    protected override void OpenColorPicker(IButton button, ButtonEventData eventData)
    {
        // Only one dialog can be open at a time, so a second press while a dialog exists does
        // nothing.
        if (_colorDialog.Target != null)
        {
            return;
        }

        Slot slot = LocalUserSpace.AddSlot("Color Dialog");
        ColorToColorX colorToColorX = slot.AttachComponent<ColorToColorX>();
        ValueField<colorX> valueField = slot.AttachComponent<ValueField<colorX>>();
        // ColorToColorX with WriteBack keeps the colorX field and the color field of the target in
        // step, so picker edits flow back into the target.
        colorToColorX.Target.Target = valueField.Value;
        colorToColorX.SourceColor.Target = (IField<color>)_target.Target;
        colorToColorX.WriteBack.Value = true;
        ColorDialogHelper.SpawnColorDialog(slot, valueField.Value, Continuous.Value, true, true, _colorDialog);
    }
}
