/*
 * Builds a horizontal bar of touchable segments under one "Root" child slot. OnAttach creates that
 * slot, so it must run before InsertItem, which adds each segment's slot, mesh, text and collider
 * beneath it. Every segment's touch relay points to the shared OnSegmentTouched handler. That
 * handler finds the segment's index by its slot, gives haptic feedback, updates Highlight, and
 * then calls the bar-level and the per-item delegates. Each change to the component starts the
 * UpdateLayout coroutine.
 */
using System;
using Elements.Core;

#pragma warning disable CS1591

namespace FenrefenEngine;

[OldTypeHash(1666106674376278821L)]
[Category("UI/Physical")]
public partial class LegacyHorizontalChoiceBar : LegacyUIElement
{
    /// <summary>
    /// Callback for a touch on one segment; itemIndex is that segment's position in _items at the
    /// time of the touch, and the touch info is passed by readonly reference.
    /// </summary>
    public delegate void SegmentTouchEvent(
        LegacyHorizontalChoiceBar sender,
        int itemIndex,
        in TouchEventInfo eventInfo
    );

    /// <summary>
    /// Per-segment state: user-facing colour, highlight and touch callback, plus references to the
    /// slot and components that InsertItem creates for this segment.
    /// </summary>
    public class Item : SyncObject
    {
        public Sync<colorX> OverrideColor;
        public Sync<bool> Highlight;
        public SyncDelegate<TouchEvent> Touched;
        /// <summary>
        /// FindItemIndex and RemoveItemAt both reach the segment's slot through this reference, so
        /// it must stay set for the item's whole life.
        /// </summary>
        public SyncRef<Slot> _slot;
        public RelayRef<TextRenderer> _text;
        public FieldDrive<float3> _position;
        public FieldDrive<float3> _textPosition;
        public FieldDrive<float2> _textBounds;
        public FieldDrive<float3> _colliderSize;
        public FieldDrive<float3> _colliderOffset;
        public DriveRef<BevelStripeMesh> _mesh;
        public DriveRef<PBS_RimMetallic> _material;

        public TextRenderer Text => _text.Target;

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            OverrideColor = new Sync<colorX>();
            Highlight = new Sync<bool>();
            Touched = new SyncDelegate<TouchEvent>();
            _slot = new SyncRef<Slot>();
            _text = new RelayRef<TextRenderer>();
            _position = new FieldDrive<float3>();
            _textPosition = new FieldDrive<float3>();
            _textBounds = new FieldDrive<float2>();
            _colliderSize = new FieldDrive<float3>();
            _colliderOffset = new FieldDrive<float3>();
            _mesh = new DriveRef<BevelStripeMesh>();
            _material = new DriveRef<PBS_RimMetallic>();
        }

        /// <summary>
        /// The index order must match the member order; indices 0 to 11 map to the twelve members
        /// and any other index throws.
        /// </summary>
        public override ISyncMember GetSyncMember(int index)
        {
            switch (index)
            {
                case 0:
                    return OverrideColor;
                case 1:
                    return Highlight;
                case 2:
                    return Touched;
                case 3:
                    return _slot;
                case 4:
                    return _text;
                case 5:
                    return _position;
                case 6:
                    return _textPosition;
                case 7:
                    return _textBounds;
                case 8:
                    return _colliderSize;
                case 9:
                    return _colliderOffset;
                case 10:
                    return _mesh;
                case 11:
                    return _material;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static Item __New() => new Item();
    }

    /// <summary>
    /// Positions in this list are the segment indices reported to SegmentTouched and accepted by
    /// GetItem and RemoveItemAt.
    /// </summary>
    protected SyncList<Item> _items;

    [DefaultValue(1f)]
    public Sync<float> Width;

    [DefaultValue(0.05f)]
    public Sync<float> Height;

    [DefaultValue(0.005f)]
    public Sync<float> Thickness;

    [DefaultValue(0.0025f)]
    public Sync<float> Spacing;

    [DefaultValue(0f)]
    public Sync<float> Slant;

    public Sync<bool> Symmetrical;
    public SyncDelegate<SegmentTouchEvent> SegmentTouched;
    protected SyncRef<Slot> _root;
    protected FieldDrive<float3> _rootScale;

    public int ItemCount => _items.Count;

    /// <summary>
    /// Appends by inserting at the current count; with three items the new one gets index 3.
    /// </summary>
    public Item AddItem() => InsertItem(_items.Count);

    public Item InsertItem(int index)
    {
        // The list inserts first, so every later item's index shifts up by one before the slot is
        // built.
        Item item = _items.Insert(index);
        Slot itemSlot = _root.Target.AddSlot("Item");
        Slot textSlot = itemSlot.AddSlot("Text");
        item._slot.Target = itemSlot;
        item._position.Target = itemSlot.Position_Field;
        item._textPosition.Target = textSlot.Position_Field;

        AttachedModel<BevelStripeMesh, PBS_RimMetallic> attached = itemSlot.AttachMesh<BevelStripeMesh, PBS_RimMetallic>();
        item._mesh.Target = attached.mesh;
        item._material.Target = attached.material;

        TextRenderer text = textSlot.AttachComponent<TextRenderer>();
        item._text.Target = text;
        item._textBounds.Target = text.BoundsSize;
        // Text starts black and auto-sizes within bounds; its bounds size is linked to the item
        // through _textBounds.
        text.Color.Value = colorX.Black;
        text.AutoSize = true;
        text.Bounded.Value = true;

        BoxCollider collider = itemSlot.AttachComponent<BoxCollider>();
        TouchEventRelay relay = itemSlot.AttachComponent<TouchEventRelay>();
        // All segments share this one handler, so the handler must work out which segment was
        // touched from the touchable's slot.
        relay.Touched.Target = OnSegmentTouched;
        item._colliderSize.Target = collider.Size;
        item._colliderOffset.Target = collider.Offset;
        return item;
    }

    public void RemoveItemAt(int index)
    {
        // The slot is destroyed while the item can still be reached by index; calling RemoveAt
        // first would lose that reference.
        _items[index]._slot.Target.Destroy();
        _items.RemoveAt(index);
    }

    public Item GetItem(int index) => _items[index];

    public void ClearItems()
    {
        // Removing from the end avoids index shifts; with three items it removes index 2, then 1,
        // then 0.
        while (_items.Count > 0)
        {
            RemoveItemAt(_items.Count - 1);
        }
    }

    protected override void OnAttach()
    {
        _root.Target = Slot.AddSlot("Root");
        _rootScale.Target = _root.Target.Scale_Field;
    }

    protected override void OnChanges()
    {
        // No running layout coroutine is stopped first, so a new one starts on every change.
        StartCoroutine(UpdateLayout());
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnSegmentTouched(ITouchable touchedTouchable, in TouchEventInfo touchInfo)
    {
        // Touches that AcceptTouch rejects return here before any haptics, highlighting or
        // callbacks.
        if (!AcceptTouch(touchInfo))
        {
            return;
        }

        int segmentIndex = FindItemIndex(touchedTouchable);
        // A negative index means the touched slot matches no item, so the touch is ignored.
        if (segmentIndex < 0)
        {
            return;
        }

        Item item = _items[segmentIndex];
        // Touch begin gives the medium vibration; the short hover vibration runs only when the
        // touch state is not Begin in the same event.
        if (touchInfo.touch == EventState.Begin)
        {
            HapticHelper.TryVibrateMedium(touchInfo.source.Slot);
        }
        else if (touchInfo.hover == EventState.Begin)
        {
            HapticHelper.TryVibrateShort(touchInfo.source.Slot);
        }

        // Begin or Stay sets the highlight and End clears it; any other hover state leaves it
        // unchanged.
        if (touchInfo.hover == EventState.Begin || touchInfo.hover == EventState.Stay)
        {
            item.Highlight.Value = true;
        }

        if (touchInfo.hover == EventState.End)
        {
            item.Highlight.Value = false;
        }

        // The bar-level callback runs first with the index, then the item's own callback runs with
        // the touchable; either can be unset.
        SegmentTouched.Target?.Invoke(this, segmentIndex, in touchInfo);
        item.Touched.Target?.Invoke(touchedTouchable, in touchInfo);
    }

    private int FindItemIndex(ITouchable touchable)
    {
        // Linear search that returns the first item whose slot equals the touchable's slot, or -1
        // if none matches.
        for (int i = 0; i < _items.Count; i++)
        {
            if (_items[i]._slot.Target == touchable.Slot)
            {
                return i;
            }
        }

        return -1;
    }

    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        _items = new SyncList<Item>();
        Width = new Sync<float>();
        Height = new Sync<float>();
        Thickness = new Sync<float>();
        Spacing = new Sync<float>();
        Slant = new Sync<float>();
        Symmetrical = new Sync<bool>();
        SegmentTouched = new SyncDelegate<SegmentTouchEvent>();
        _root = new SyncRef<Slot>();
        _rootScale = new FieldDrive<float3>();
    }

    public override ISyncMember GetSyncMember(int index)
    {
        switch (index)
        {
            // Indices 0 to 5 return the inherited members and 6 to 15 return this class's fields
            // in declaration order; any other index throws.
            case 0:
                return persistent;
            case 1:
                return updateOrder;
            case 2:
                return EnabledField;
            case 3:
                return Style_Field;
            case 4:
                return AcceptPhysicalTouch;
            case 5:
                return AcceptRemoteTouch;
            case 6:
                return _items;
            case 7:
                return Width;
            case 8:
                return Height;
            case 9:
                return Thickness;
            case 10:
                return Spacing;
            case 11:
                return Slant;
            case 12:
                return Symmetrical;
            case 13:
                return SegmentTouched;
            case 14:
                return _root;
            case 15:
                return _rootScale;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Factory that returns a new bar with no items; its root slot is created later in OnAttach.
    /// </summary>
    public static LegacyHorizontalChoiceBar __New() => new LegacyHorizontalChoiceBar();
}
