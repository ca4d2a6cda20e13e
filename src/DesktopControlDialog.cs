/*
 * Builds the userspace desktop control panel and handles its buttons. OnAttach lays out a display
 * picker, brightness and opacity sliders, a 2×2 corner chooser, two toggles and the action
 * buttons. The display picker calls back into OnDisplayItemGenerated once per display, and each
 * generated button routes to OnSwitchDisplay. The Index field is shared state: display switching
 * writes it, while streaming and the per-update stream label read it.
 */
using System;
using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(["Input/Desktop"])]
public partial class DesktopControlDialog : Component
{
    public readonly SyncRef<DesktopInteractionRelay> InteractionRelay;

    public readonly Sync<int> Index;
    public readonly Sync<bool> FollowCursor;
    public readonly Sync<float> Brightness;
    public readonly Sync<float> Opacity;

    public readonly Sync<bool> LegacyInputMode;
    public readonly Sync<Corner> ButtonCorner;

    protected readonly SyncRef<Button> _streamButton;

    public override bool UserspaceOnly => true;

    /// <summary>
    /// False outside userspace, or when the engine config disables the desktop; a null config
    /// counts as not disabled.
    /// </summary>
    public bool CanOperate => World.IsUserspace() && !(Engine.Config?.DisableDesktop ?? false);

    protected override void OnAttach()
    {
        // Returns before base.OnAttach, so no UI is built in a world where the panel cannot
        // operate.
        if (!CanOperate)
            return;

        base.OnAttach();

        var ui = new UIBuilder(Slot);
        RadiantUI_Constants.SetupDefaultStyle(ui);
        Slot.SetContainerTitle("Desktop.Controls.Title".AsLocaleKey());

        // Hidden template child holding a cyan padded image; it is inactive, so it is never shown
        // directly.
        ui.Next("DisplayTemplate").ActiveSelf = false;
        ui.Nest();

        ui.Image(colorX.Cyan).RectTransform.AddFixedPadding(8f);
        ui.NestOut();

        // The top 60% holds the display picker; the remaining 40% is split evenly between the
        // sliders and the button row.
        ui.SplitVertically(0.6f, out var displaysRect, out var lowerRect);
        displaysRect.Slot.AttachComponent<DesktopDisplayLayout>().ItemGenerated.Target = OnDisplayItemGenerated;
        ui.NestInto(lowerRect);
        ui.SplitVertically(0.5f, out var settingsRect, out var buttonsRect);
        ui.NestInto(settingsRect);
        ui.SplitHorizontally(0.5f, out var brightnessRect, out var opacityRect);
        ui.NestInto(brightnessRect);
        CreateSlider(ui, Brightness, "Desktop.Brightness".AsLocaleKey(null, "n", Brightness));
        ui.NestOut();
        ui.NestInto(opacityRect);
        CreateSlider(ui, Opacity, "Desktop.Opacity".AsLocaleKey(null, "n", Opacity));
        ui.NestOut();
        ui.NestInto(buttonsRect);
        ui.HorizontalLayout(8f, 16f);
        ui.Style.FlexibleWidth = 1f;
        ui.Panel();

        ui.VerticalLayout(8f, 0f);

        // Colours for the four corner buttons: the button whose corner equals ButtonCorner gets
        // the purple tint, and the others get the normal button colour.
        var notSelectedCorners = new OptionDescription<Corner>()
        {
            color = RadiantUI_Constants.BUTTON_COLOR
        };
        var selectedCorners = new OptionDescription<Corner>()
        {
            color = RadiantUI_Constants.Hero.PURPLE
        };

        // Two rows of two buttons form a 2×2 grid matching the screen corners; pressing one writes
        // its corner into ButtonCorner.
        ui.HorizontalLayout(8f, 0f);
        ui.Button("≡").SetupValueSetWithAdditiveTint(ButtonCorner, Corner.TopLeft, enabled: selectedCorners, disabled: notSelectedCorners);
        ui.Button("≡").SetupValueSetWithAdditiveTint(ButtonCorner, Corner.TopRight, enabled: selectedCorners, disabled: notSelectedCorners);
        ui.NestOut();

        ui.HorizontalLayout(8f, 0f);
        ui.Button("≡").SetupValueSetWithAdditiveTint(ButtonCorner, Corner.BottomLeft, enabled: selectedCorners, disabled: notSelectedCorners);
        ui.Button("≡").SetupValueSetWithAdditiveTint(ButtonCorner, Corner.BottomRight, enabled: selectedCorners, disabled: notSelectedCorners);
        ui.NestOut();
        // The two NestOut calls leave the vertical corner layout and the panel, so the following
        // buttons join the outer horizontal row.
        ui.NestOut();
        ui.NestOut();

        ui.Button("").SetupToggle(FollowCursor,
            new OptionDescription<bool>() { label = "Desktop.FollowCursor.On".AsLocaleKey() },
            new OptionDescription<bool>() { label = "Desktop.FollowCursor.Off".AsLocaleKey() });

        ui.Button("").SetupToggle(LegacyInputMode,
            new OptionDescription<bool>() { label = "Desktop.LegacyInputMode.On".AsLocaleKey() },
            new OptionDescription<bool>() { label = "Desktop.LegacyInputMode.Off".AsLocaleKey() });

        // Flexible widths of 0.5, 1.5 and 1.5 give the icon button a quarter of the width taken by
        // each of the two text buttons.
        ui.Style.FlexibleWidth = 0.5f;
        ui.Style.ButtonIconPadding = 16f;
        ui.Button(OfficialAssets.Graphics.Icons._3rd_Party.WindowsLogo, OnOpenStartMenu);
        ui.Style.FlexibleWidth = 1.5f;
        _streamButton.Target = ui.Button("Desktop.Stream".AsLocaleKey(), OnStream);
        ui.Style.FlexibleWidth = 1.5f;
        ui.Button("Desktop.OpenKeyboard".AsLocaleKey(), OnOpenKeyboard);
    }

    private PriviledgedResourceToken? GetActiveToken() => DesktopStreamTokenManager.TryGetActiveToken(Engine.WorldManager.FocusedWorld, InputInterface.GetDisplay(Index));

    /// <summary>
    /// Each update relabels the stream button to either start or stop streaming, depending on
    /// whether the current display has an active token.
    /// </summary>
    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        if (_streamButton.Target == null)
            return;
        if (GetActiveToken() == null)
        {
            LocaleHelper.SetLocalized(_streamButton.Target.LabelTextField, "Desktop.Stream".AsLocaleKey());
        }
        else
        {
            LocaleHelper.SetLocalized(_streamButton.Target.LabelTextField, "Desktop.StopStream".AsLocaleKey());
        }
    }

    /// <summary>
    /// Splits the given area in half, putting the label on one side and a slider on the other, and
    /// binds the slider value to field through DriveFrom.
    /// </summary>
    private void CreateSlider(UIBuilder ui, IField<float> field, LocaleString label)
    {
        ui.SplitVertically(0.5f, out var labelRect, out var sliderRect);
        ui.ForceNext = labelRect;
        ui.Text(label);
        ui.ForceNext = sliderRect;
        ui.Slider().Value.DriveFrom(field);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnDisplayItemGenerated(Display display, Slot itemRoot)
    {
        if (!CanOperate)
            return;

        // The item root needs a RectTransform before UIBuilder can lay out its contents.
        itemRoot.AttachComponent<RectTransform>();

        var ui = new UIBuilder(itemRoot);
        RadiantUI_Constants.SetupDefaultStyle(ui);

        ui.Panel();
        // The label shows a 1-based number, so display index 0 appears as "1".
        var button = ui.Button((LocaleString)$"<b>{display.DisplayIndex + 1}</b>", RadiantUI_Constants.HIGHLIGHT_COLOR);
        button.Label.AutoSizeMax.Value = 240f;
        button.Label.Size.Value = 240f;
        button.Label.RectTransform.AddFixedPadding(16f);
        button.RectTransform.AddFixedPadding(8f);

        // Binds the display's index as the argument passed to OnSwitchDisplay when this button is
        // pressed.
        button.SetupAction(OnSwitchDisplay, display.DisplayIndex);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnSwitchDisplay(IButton button, ButtonEventData eventData, int index)
    {
        if (!CanOperate)
            return;

        var mouse = InputInterface.Mouse;
        // Without a mouse, the method returns before Index is written, so the selected display
        // stays unchanged.
        if (mouse == null)
        {
            return;
        }

        if (FollowCursor.Value)
        {
            Display? oldDisplay = InputInterface.TryGetDisplay(Index.Value);
            Display? display = InputInterface.TryGetDisplay(index);
            if (oldDisplay != null && display != null)
            {
                // Keeps the cursor at the same relative spot. For example, if the cursor sits at
                // the centre of the old display (0.5, 0.5), it is moved to the centre of the new
                // display.
                var rel = oldDisplay.Rect.GetNormalizedPoint(mouse.DesktopPosition.Value);
                var newPos = display.Rect.GetPoint(rel);
                StartTask(async () =>
                {
                    // The position is written again on four consecutive updates, not just once.
                    for (int i = 0; i < 4; i++)
                    {
                        InputInterface.SetMousePosition((int2)newPos);
                        await new NextUpdate();
                    }
                });
            }
        }

        Index.Value = index;
        Slot.CloseModalOverlay();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnOpenKeyboard(IButton button, ButtonEventData eventData)
    {
        if (!CanOperate)
            return;

        EnsureKeyboard();

        // Focus is only requested when a relay is assigned.
        InteractionRelay.Target?.Focus();

        // Close the desktop panel
        Slot.CloseModalOverlay();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnStream(IButton button, ButtonEventData eventData)
    {
        if (!CanOperate)
            return;

        // Acts as a toggle. An active token is disposed to stop the stream; otherwise a config
        // dialog opens for the display at Index.
        var activeToken = GetActiveToken();

        if (activeToken != null)
        {
            activeToken.Dispose();
            return;
        }

        var overlay = Slot.OpenModalOverlay(new float2(0.4f, 0.6f));
        overlay.Slot.AttachComponent<DesktopStreamConfigDialog>().Initialize(InputInterface.GetDisplay(Index));
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnOpenStartMenu(IButton button, ButtonEventData eventData)
    {
        // Checks only the world, unlike the other handlers, so it does not consult the
        // DisableDesktop config.
        if (World != Userspace.UserspaceWorld)
            return;

        // Injects a start-menu key press into the desktop rather than opening a menu inside the
        // engine.
        InputInterface.InjectKeyPress(Key.LeftWindows);

        Slot.CloseModalOverlay();
    }
}
