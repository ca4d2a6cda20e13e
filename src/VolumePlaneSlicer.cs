/*
 * A touchable, grabbable slicing plane holding a mode (off, highlight or slice), a highlight color
 * and a highlight range. A touch opens a context menu for choosing the mode or opening a color
 * dialog. Choosing a mode other than Off, or releasing the plane after a grab, adds it to every
 * nearby SlicingVolumeVisualizer that doesn't already list it. While the plane is held, a grid
 * slot is shown. Any move of the slot marks the component as changed.
 */
using System;
using Elements.Core;
using Elements.Assets;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Rendering/Visuals" })]
public class VolumePlaneSlicer : Component, ITouchable, IGrabEventReceiver
{
    public readonly Sync<VolumePlaneMode> Mode;

    public readonly Sync<colorX> HighlightColor;

    public readonly Sync<float> HighlightRange;

    protected readonly SlotCleanupRef<ColorDialogInterface> _colorDialog;

    protected readonly SyncRef<Slot> _grabGrid;

    protected override void OnAwake()
    {
        base.OnAwake();
        Mode.Value = VolumePlaneMode.Off;
        HighlightColor.Value = colorX.Red;
        HighlightRange.Value = 0.02f;
        Slot.WorldTransformChanged += Slot_WorldTransformChanged;
        // Subscribed after the default is written, so that initial Off assignment doesn't reach
        // ModeChanged.
        Mode.OnValueChange += ModeChanged;
    }

    protected override void OnDispose()
    {
        Slot.WorldTransformChanged -= Slot_WorldTransformChanged;
        base.OnDispose();
    }

    private void Slot_WorldTransformChanged(Slot slot)
    {
        MarkChangeDirty();
    }

    private void ModeChanged(IField<VolumePlaneMode> field)
    {
        // Only non-Off modes register; switching back to Off leaves this slicer in any visualizer
        // lists it already joined.
        if (field.Value != VolumePlaneMode.Off)
        {
            RegisterWithNearbyVisualizers();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void SelectColor(IButton button, ButtonEventData eventData)
    {
        // Works as a toggle: an open dialog is destroyed and no second one is spawned.
        if (_colorDialog.Target != null)
        {
            _colorDialog.Target.Slot.Destroy();
            return;
        }
        Slot slot = LocalUserSpace.AddSlot("Color Dialog");
        // Keeps the new dialog in _colorDialog so the next press can find and close it.
        ColorDialogHelper.SpawnColorDialog(slot, HighlightColor, continuous: true, alpha: true, hdr: false, _colorDialog);
        LocalUser.CloseContextMenu(this);
    }

    public bool CanTouchOutOfSight
    {
        get { return false; }
    }

    public bool AcceptsExistingTouch
    {
        get { return false; }
    }

    public bool CanTouchInteract(TouchSource touchSource)
    {
        return true;
    }

    public void OnTouch(in TouchEventInfo eventInfo)
    {
        // Only the start of a touch counts, and it is ignored while this slot's Grabbable is held;
        // a slot with no Grabbable also passes the pattern check.
        if (eventInfo.touch == EventState.Begin &&
            Slot.GetComponent<Grabbable>() is not { IsGrabbed: true })
        {
            HapticHelper.TryVibrateShort(eventInfo.source.Slot);
            ToggleContextMenu(eventInfo);
        }
    }

    private void ToggleContextMenu(TouchEventInfo touchInfo)
    {
        // The touching slot is read before the async task starts, so the task doesn't need the
        // event data.
        var pressingSlot = touchInfo.source.Slot;
        StartTask(async () =>
        {
            var contextMenu = await LocalUser.ToggleContextMenu(this, pressingSlot, new ContextMenuOptions() { disableFlick = true });
            if (contextMenu == null)
                return;

            // These items write straight into Mode, so a pick here triggers ModeChanged.
            contextMenu.AddEnumSetItems(
                Mode,
                "{0}",
                Elements.Core.colorX.Green,
                Elements.Core.colorX.Gray,
                [
                    new(VolumePlaneMode.Off, "General.Off".AsLocaleKey(), null, OfficialAssets.Common.Icons.Power),
                    new(VolumePlaneMode.Highlight, "VolumePlaneSlicer.Highlight".AsLocaleKey(), null, OfficialAssets.Common.Icons.Eye),
                    new(VolumePlaneMode.Slice, "VolumePlaneSlicer.Slice".AsLocaleKey(), null, OfficialAssets.Common.Icons.Toggle),
                ]
            );

            // color selection button
            contextMenu.
            AddItem(
                "Wizard.TextRenderer.SetColor".AsLocaleKey(),
                OfficialAssets.Common.Icons.External,
                Elements.Core.colorX.Yellow,
                SelectColor);

        });
    }

    public void OnGrabbed(IGrabbable grabbable)
    {
        _grabGrid.Target.ActiveSelf = true;
    }

    public void OnReleased(IGrabbable grabbable)
    {
        _grabGrid.Target.ActiveSelf = false;
        // Releasing is where a moved plane gets attached to the visualizers at its new place.
        RegisterWithNearbyVisualizers();
    }

    public void RegisterWithNearbyVisualizers()
    {
        var overlaps = Pool.BorrowList<ICollider>();
        // Gathers colliders within a 0.5 radius of the plane's world position.
        Physics.SphereOverlap(Slot.GlobalPosition, 0.5f, overlaps);
        foreach (var collider in overlaps)
        {
            var visualzier = collider.Slot.GetComponentInParents<SlicingVolumeVisualizer>();
            // The Contains check stops duplicates when several colliders share one visualizer.
            if (visualzier != null && !visualzier.Slicers.Contains(this))
            {
                visualzier.Slicers.Add(this);
            }
        }
        Pool.Return(ref overlaps);
    }
}
