/*
 * Shared layout for color editors. It builds four channel editors for r, g, b and a from the
 * member path plus a prefix that each subclass supplies. Next to them it places two swatch
 * buttons: one shows the color with alpha forced to 1, and one sits over a transparency background
 * and shows the real alpha. Subclasses push values through UpdateColor and open their own picker,
 * and any open dialog is destroyed along with the editor.
 */
namespace FenrefenEngine;

using System;
using Elements.Core;
using UIX;

public abstract class ColorMemberEditorBase : MemberEditor
{
    public readonly Sync<bool> Labels;

    public readonly Sync<bool> Vertical;

    protected readonly FieldDrive<colorX> _colorDrive;

    protected readonly FieldDrive<colorX> _colorDriveNoAlpha;

    protected readonly SlotCleanupRef<ColorDialogInterface> _colorDialog;

    protected abstract string ColorPath { get; }

    protected override void OnAwake()
    {
        base.OnAwake();
        // Channel labels are shown by default.
        Labels.Value = true;
    }

    protected override void BuildUI(UIBuilder ui)
    {
        // In vertical mode the outer horizontal layout suppresses its layout element, and a
        // vertical group nested inside holds the channels. The saved setting is then restored so
        // the channel editors get normal layout elements.
        bool supressLayoutElement = ui.Style.SupressLayoutElement;
        if (Vertical.Value)
        {
            ui.Style.SupressLayoutElement = true;
        }
        ui.HorizontalLayout(2f);
        if (Vertical.Value)
        {
            ui.VerticalLayout(2f);
            ui.Style.SupressLayoutElement = supressLayoutElement;
        }
        if (Labels.Value)
        {
            ui.Text("R");
        }
        // The editor gets flexible width 10, and the width is reset to -1 so labels keep their
        // natural width.
        ui.Style.FlexibleWidth = 10f;
        // For example, an empty _path with the ".baseColor" prefix gives the path ".baseColor.r".
        ui.PrimitiveMemberEditor(_target.Target, _path + ColorPath + ".r", Continuous.Value);
        ui.Style.FlexibleWidth = -1f;
        if (Labels.Value)
        {
            ui.Text("G");
        }
        ui.Style.FlexibleWidth = 10f;
        ui.PrimitiveMemberEditor(_target.Target, _path + ColorPath + ".g", Continuous.Value);
        ui.Style.FlexibleWidth = -1f;
        if (Labels.Value)
        {
            ui.Text("B");
        }
        ui.Style.FlexibleWidth = 10f;
        ui.PrimitiveMemberEditor(_target.Target, _path + ColorPath + ".b", Continuous.Value);
        ui.Style.FlexibleWidth = -1f;
        if (Labels.Value)
        {
            ui.Text("A");
        }
        ui.Style.FlexibleWidth = 10f;
        ui.PrimitiveMemberEditor(_target.Target, _path + ColorPath + ".a", Continuous.Value);
        ui.Style.FlexibleWidth = -1f;
        if (Vertical.Value)
        {
            // Closing the vertical group places the swatch panel beside the channels rather than
            // below them.
            ui.NestOut();
        }
        ui.Style.MinWidth = 64f;
        ui.PushStyle();
        ui.Style.ButtonSprite = null;
        ui.Panel();
        // The left half holds the alpha-free swatch; the right half holds a transparency image
        // with the alpha swatch nested inside it.
        ui.SplitHorizontally(0.5f, out var first, out var second);
        ui.NestOut();
        ui.NestInto(first);
        Button noAlphaButton = ui.Button(null, OpenColorPicker);
        ui.NestOut();
        ui.NestInto(second);
        ui.Image(OfficialAssets.Common.Backgrounds.TransparentLight64).PreserveAspect.Value = false;
        ui.Nest();
        Button alphaButton = ui.Button(null, OpenColorPicker);
        ui.PopStyle();
        // ForceLink makes the drives own each button's Image tint, so only UpdateColor sets the
        // swatch colours.
        _colorDrive.ForceLink(alphaButton.Slot.GetComponent<Image>().Tint);
        _colorDriveNoAlpha.ForceLink(noAlphaButton.Slot.GetComponent<Image>().Tint);
        ui.NestOut();
        ui.NestOut();
        ui.NestOut();
    }

    protected void UpdateColor(colorX color)
    {
        if (_colorDrive.Target != null)
        {
            _colorDrive.Target.Value = color;
        }
        if (_colorDriveNoAlpha.Target != null)
        {
            // SetA(1) turns, for example, half-transparent red into opaque red for the left
            // swatch.
            _colorDriveNoAlpha.Target.Value = color.SetA(1f);
        }
    }

    protected override void OnDestroy()
    {
        // Closes any dialog this editor opened so it does not outlive the editor.
        _colorDialog.Target?.Slot.Destroy();
    }

    [SyncMethod(typeof(Delegate), null)]
    protected abstract void OpenColorPicker(IButton button, ButtonEventData eventData);
}
