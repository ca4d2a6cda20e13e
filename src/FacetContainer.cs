/*
 * Hosts facets in a UI canvas and lets users grab them out and drop them in. On attach it creates
 * three child rects: background, nested content and overlay. Each bounds pass stores the
 * container's canvas rect, and GetLocalPoint subtracts it from event positions, so grab and drop
 * points are only correct once bounds have been computed. Grabbing works only in edit mode and
 * goes through PickFacetAtPoint, while receiving passes standalone facets to PlaceFacet. Both
 * report a modification on success, and subclasses supply hit testing, placement and its preview.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using static FenrefenEngine.UIX.Canvas;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Pairs a facet with the nested canvas it sits in; GetFacetAtPoint returns this pair.
/// </summary>
public readonly struct PlacedFacet
{
    public readonly Facet facet;
    public readonly NestedCanvas nestedCanvas;

    public PlacedFacet(Facet facet, NestedCanvas nestedCanvas)
    {
        this.facet = facet;
        this.nestedCanvas = nestedCanvas;
    }
}

/// <summary>
/// The explicit interface members at the end forward to the public methods, so calls through either
/// route do the same thing.
/// </summary>
public abstract class FacetContainer : UIController, IUIPreprocessInteractable, IUIGrabbable, IUIGrabReceiver
{
    public readonly Sync<bool> EditMode;
    public readonly SyncRef<Slot> FacetsRoot;

    protected readonly SyncRef<RectTransform> _background;
    protected readonly SyncRef<RectTransform> _content;
    protected readonly SyncRef<RectTransform> _overlay;

    public RectTransform BackgroundRoot => _background.Target;
    public RectTransform ContentRoot => _content.Target;
    public RectTransform OverlayRoot => _overlay.Target;
    public Rect CurrentGlobalRect { get; private set; }

    public bool TouchExitLock => true;
    public bool TouchEnterLock => true;

    private float2? _dragOriginalPoint;
    private TouchSource _lastSource;

    protected override void OnAttach()
    {
        base.OnAttach();

        // Each slot gets its own RectTransform, kept in a sync field; these back the three root
        // properties.
        _background.Target = Slot.AddSlot("Background")
            .AttachComponent<RectTransform>();
        _content.Target = Slot.AddSlot("Nested")
            .AttachComponent<RectTransform>();
        _overlay.Target = Slot.AddSlot("Visual")
            .AttachComponent<RectTransform>();
    }

    protected override void OnChanges()
    {
        base.OnChanges();

        // Runs on every change pass; GetComponentOrAttach keeps a single block on the facets root,
        // and a null root is skipped.
        FacetsRoot.Target?.GetComponentOrAttach<GrabbableReparentBlock>();
    }

    public override void PrepareCompute()
    {
        // overriden to prevent marking canvas dirty when changing children
    }

    /// <summary>
    /// Left empty like PrepareCompute, so rect changes passed in here are dropped.
    /// </summary>
    protected override void FlagChanges(RectTransform rect) { }

    public void PreprocessInteraction(InteractionData interactionData, in TouchEventInfo eventInfo)
    {
        // Without a facets root there is nothing to edit, so the interaction stays unfiltered.
        if (FacetsRoot.Target == null)
        {
            return;
        }

        var heldFacet = GetHeldFacet(eventInfo.source);
        // Filtering applies while the touching hand holds a facet or while edit mode is on,
        // whichever comes first.
        if (heldFacet != null || EditMode.Value)
        {
            // AddUnique keeps repeated preprocessing from stacking the same predicate.
            interactionData.filters.AddUnique(FilterInteractable);
        }
    }

    public override void OnComputingBounds(in float2 offset)
    {
        // Stores the container's rect in canvas space; every later local-point conversion depends
        // on this value.
        CurrentGlobalRect = RectTransform.LocalComputeRect.Translate(offset);
    }

    protected abstract PlacedFacet GetFacetAtPoint(float2 point);
    protected abstract IGrabbable PickFacetAtPoint(float2 point);
    protected abstract Rect GetCursorRect(float2 point);

    private Facet GetHeldFacet(TouchSource source)
    {
        // A touch source without an interaction handler cannot be holding anything.
        var handler = source.Slot.FindInteractionHandler();

        if (handler == null)
        {
            return null;
        }

        // Returns the Facet on the first direct child of the grabber's holder that has one; deeper
        // descendants are not searched.
        foreach (var child in handler.Grabber.HolderSlot.Children)
        {
            if (child.GetComponent<Facet>() is Facet facet)
            {
                return facet;
            }
        }
        return null;
    }

    private float2 GetLocalPoint(InteractionData eventData) => GetLocalPoint(eventData.position);

    /// <summary>
    /// Turns a point in the canvas' coordinates into one from this container's bottom left corner.
    /// </summary>
    private float2 GetLocalPoint(float2 canvasPoint) => canvasPoint - CurrentGlobalRect.position;

    protected abstract void PreviewFacetPlacement(Facet facet, float2 point, InteractionData eventData, float2? forceSize = null);

    protected abstract void EndFacetPlacementPreview(Facet facet);

    protected abstract bool PlaceFacet(Facet facet, float2 point, InteractionData eventData, float2? forceSize = null);

    protected virtual bool AllowCustomSizing => false;

    protected virtual float CustomSizingThreshold => 16;

    private Facet _lastFacet;
    private RectTransform _sizeVisual;
    private RectTransform _cursorVisual;

    protected override void OnDispose()
    {
        _lastFacet = null;
        _sizeVisual = null;
        _cursorVisual = null;

        base.OnDispose();
    }

    protected virtual void SetupVisual(RectTransform root, bool isCursor)
    {
        root.Slot.AttachComponent<Image>();
    }

    protected virtual void UpdateVisualColor(RectTransform root, in colorX color, bool isCursor)
    {
        var image = root.Slot.GetComponent<Image>();
        if (image != null)
        {
            // The caller's alpha is always replaced by 0.73; only the RGB of the given color is
            // used.
            image.Tint.Value = color.SetA(0.73f);
        }
    }

    protected void ClearVisualization(bool keepCursor = false)
    {
        // The null checks let this run when no visuals exist or their slots are already gone.
        _sizeVisual?.Slot?.Destroy();
        _sizeVisual = null;

        if (!keepCursor)
        {
            _cursorVisual?.Slot?.Destroy();
            _cursorVisual = null;
        }

        _lastFacet = null;
    }

    private static bool FilterInteractable(IUIInteractable interactable)
    {
        // Only containers and nested canvases pass, so the filter keeps interaction on the facet
        // layout.
        return interactable is FacetContainer || interactable is NestedCanvas;
    }

    public IGrabbable TryGrab(Component grabber, InteractionData eventData, in float3 point)
    {
        if (!EditMode.Value)
        {
            return null;
        }

        var localPoint = GetLocalPoint(eventData);

        var grabbed = PickFacetAtPoint(localPoint);

        if (grabbed != null)
        {
            // Notification only happens when a facet was actually picked.
            ModificationNotificationHelper.NotifyModified(this);
        }

        return grabbed;
    }

    public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, InteractionData eventData, in float3 globalPoint)
    {
        // Unlike TryGrab, this does not check edit mode; a non-standalone facet or a failed
        // placement moves on to the next item.
        foreach (var grabbable in items)
        {
            var facet = grabbable.Slot.GetComponent<Facet>();

            if (facet != null && facet.IsStandalone.Value)
            {
                var localPoint = GetLocalPoint(eventData);
                var placed = PlaceFacet(facet, localPoint, eventData);

                if (placed)
                {
                    ModificationNotificationHelper.NotifyModified(this);

                    // Stops at the first successful placement, so later items in the batch are not
                    // placed; an empty batch returns false.
                    return true;
                }
            }
        }

        return false;
    }

    // Explicit interface implementations to avoid IUIGrabbable/IUIPreprocessInteractable member ambiguity
    void IUIPreprocessInteractable.PreprocessInteraction(InteractionData interactionData, in TouchEventInfo eventInfo) => PreprocessInteraction(interactionData, in eventInfo);
    IGrabbable IUIGrabbable.TryGrab(Component grabber, InteractionData eventData, in float3 globalPoint) => TryGrab(grabber, eventData, in globalPoint);
    bool IUIGrabReceiver.TryReceive(IEnumerable<IGrabbable> items, Component grabber, InteractionData eventData, in float3 globalPoint) => TryReceive(items, grabber, eventData, in globalPoint);
}
