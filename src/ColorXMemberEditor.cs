/*
 * Edits a colorX value: channels go through the ".baseColor" prefix, and in horizontal mode a
 * second row holds an enum editor for the profile. The picker edits the target field directly.
 */
namespace FenrefenEngine;

using Elements.Core;
using UIX;

[Category(["Hidden"])]
public class ColorXMemberEditor : ColorMemberEditorBase
{
    protected override string ColorPath => ".baseColor";

    protected override void BuildUI(UIX.UIBuilder ui)
    {
        // The extra vertical layout stacks the profile row under the channel row, and the two
        // NestOut calls below close that row and the layout. Vertical mode has no profile row.
        if (!Vertical.Value)
        {
            ui.VerticalLayout(4f);
        }
        base.BuildUI(ui);
        if (!Vertical.Value)
        {
            ui.HorizontalLayout(2f);
            if (Labels.Value)
            {
                ui.Text("Profile");
            }
            ui.Style.FlexibleWidth = 40f;
            ui.EnumMemberEditor(_target.Target, _path + ".profile");
            ui.Style.FlexibleWidth = -1f;
            ui.NestOut();
            ui.NestOut();
        }
    }

    protected override void OpenColorPicker(IButton button, ButtonEventData eventData)
    {
        if (_colorDialog.Target == null)
        {
            // The dialog is given the whole target field cast to IField<colorX>, not the member at
            // the path.
            ColorDialogHelper.SpawnColorDialog(LocalUserSpace.AddSlot("Color Dialog"), (IField<colorX>)_target.Target, Continuous.Value, true, true, _colorDialog);
        }
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        colorX memberColor;
        if (GetMemberValue() is colorX color)
        {
            memberColor = color;
            // The value is passed unchanged, profile included, because it is already a colorX.
            UpdateColor(memberColor);
        }
    }
}
