/*
 * Computes and caches a UI rectangle for one slot inside a canvas, and tracks its parent and child
 * transforms, graphic, mask, controllers and layout elements. Slot events and component changes
 * set data-model flags and queue the transform with its canvas. PrepareCompute then takes a fresh
 * snapshot of anchors, offsets and components, relinks the parent and sets compute flags.
 * ProcessChanges and ProcessChangedChildren turn those flags into metric and layout invalidations,
 * which climb to the parent while this rect is driven. RunLayout sizes and places driven children
 * through RunLayoutPass and the layout-rect setters, and ComputeGraphics walks the tree to fill a
 * graphics chunk's submeshes.
 */
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace FenrefenEngine.UIX;

[Category(["UIX"])]
[OldTypeName("FenrefenEngine.UI.RectTransform", null)]
[SingleInstancePerSlot]
public partial class RectTransform : Component, ICustomInspector, IWorker, IWorldElement
{
   /// <summary>
   /// Delegates are built once here, so each sort or component lookup reuses the same instance
   /// instead of converting a method group on every call.
   /// </summary>
   private static readonly Comparison<RectTransform> _rectComparison = RectComparison;
   private static readonly Comparison<ILayoutElement> _layoutElementComparison = LayoutElementComparison;
   private static readonly Predicate<RectTransform> _hasRegisteredCanvas = HasRegisteredCanvas;

   /// <summary>
   /// Authored, synchronized rectangle settings; PrepareCompute copies them into the underscore
   /// fields so a compute pass works from one consistent snapshot.
   /// </summary>
   public readonly Sync<float2> AnchorMin;
   public readonly Sync<float2> AnchorMax;
   public readonly Sync<float2> OffsetMin;
   public readonly Sync<float2> OffsetMax;
   public readonly Sync<float2> Pivot;

   /// <summary>
   /// Result of ComputeGraphics for one subtree: the highest submesh index that later overlapping
   /// siblings must sort above (-1 for none), the area the graphics cover, and whether a nested
   /// chunk forced the mesh tracking to restart.
   /// </summary>
   internal readonly struct GraphicSubmeshUsage
   {
      public readonly int minSubmeshIndex;
      public readonly Rect boundingRect;
      public readonly bool resetMesh;

      public GraphicSubmeshUsage(int minSubmeshIndex, Rect boundingRect, bool resetMesh)
      {
         this.minSubmeshIndex = minSubmeshIndex;
         this.boundingRect = boundingRect;
         this.resetMesh = resetMesh;
      }
   }

   /// <summary>
   /// Bits raised by data-model events such as activation, reparenting, component and child-order
   /// changes, and consumed by PrepareCompute; RectChanged also marks the transform as already
   /// queued with its canvas.
   /// </summary>
   [Flags]
   public enum DataModelFlag
   {
      RectChanged = 1,
      LayoutChanged = 2,
      ComponentsChanged = 4,
      StructureChanged = 8,
      ChildrenOrderChanged = 16,
      RegisteredRemoval = 32
   }

   /// <summary>
   /// Bits holding compute-side state: dirtiness, mask status, whether a parent layout drives this
   /// rect, per-axis layout and metric validity, pending invalidations, size changes and
   /// self-sizing. Each value is a distinct power of two, so the values combine and are tested
   /// through the helpers below.
   /// </summary>
   [Flags]
   public enum ComputeFlag
   {
      IsSelfDirty = 1,
      AreChildrenDirty = 2,
      ComputeRectChanged = 4,
      IsMask = 8,
      IsMaskVisible = 16,
      NeedsToSortChildren = 32,
      IsRectDriven = 64,
      IgnoreLayout = 128,
      HorizontalLayoutValid = 256,
      VerticalLayoutValid = 512,
      InvalidateHorizontalLayout = 1024,
      InvalidateVerticalLayout = 2048,
      HorizontalMetricsValid = 4096,
      VerticalMetricsValid = 8192,
      HorizontalSizeChanged = 16384,
      VerticalSizeChanged = 32768,
      HorizontalSelfSize = 65536,
      VerticalSelfSize = 131072,
      LayoutConfigurationChanged = 262144,
      NeedsToSortLayoutElements = 524288,
      ChildrenChanged = 1048576,
      IsRectDisabled = 2097152
   }

   /// <summary>
   /// Enumerates only the children whose IsRectDriven flag is set; MoveNext advances the underlying
   /// child enumerator past every undriven child.
   /// </summary>
   public struct LayoutChildEnumerator : IEnumerator<RectTransform>, System.Collections.IEnumerator, IDisposable
   {
      private SlimList<RectTransform>.Enumerator _baseEnumerator;

      public LayoutChildEnumerator(RectTransform rect)
      {
         _baseEnumerator = rect._children.GetEnumerator();
      }

      public RectTransform Current => _baseEnumerator.Current;

      object System.Collections.IEnumerator.Current => _baseEnumerator.Current;

      public void Dispose()
      {
         _baseEnumerator.Dispose();
      }

      public bool MoveNext()
      {
         while (_baseEnumerator.MoveNext())
         {
            if (Current.IsRectDriven)
            {
               return true;
            }
         }
         return false;
      }

      public void Reset()
      {
         _baseEnumerator.Reset();
      }
   }

   /// <summary>
   /// Created lazily by LayoutChildren and reused afterwards.
   /// </summary>
   private EnumerableWrapper<RectTransform, LayoutChildEnumerator> _layoutChildren;

   private DataModelFlag _dataModelFlags;

   private ComputeFlag _computeFlags;

   /// <summary>
   /// Canvas this transform is queued with; FinishRemove clears it after the canvas has processed a
   /// removal.
   /// </summary>
   private Canvas? _registeredCanvas;

   /// <summary>
   /// Set while an old canvas still has to process this transform's removal; OnChanges skips
   /// RegisterCanvas until FinishRemove clears it.
   /// </summary>
   private bool _waitingForRemove;

   private UIController? _controller;

   /// <summary>
   /// Chunk owned by this transform, if any. While set, the layout position is written to the
   /// chunk's ComputeOffset and the matching _rect coordinate is reset to 0.
   /// </summary>
   private GraphicsChunk? _graphicsChunk;

   private Graphic? _graphic;

   private LayoutController? _layoutController;

   /// <summary>
   /// Layout elements of this slot, put in LayoutElementComparison order (higher Priority first)
   /// when a pending sort runs in ProcessChanges; ComputeMetrics and MetricsChanged depend on that
   /// order.
   /// </summary>
   private SlimList<ILayoutElement> _layoutElements;

   /// <summary>
   /// Rect seen by the last RunLayoutPass on each axis; compared with _rect to choose between
   /// recomputing and translating the layout.
   /// </summary>
   private Rect _lastLayoutRect;

   /// <summary>
   /// Number of children marked driven by the last MarkChildrenDriven, or 0 after the layout
   /// controller goes away.
   /// </summary>
   private int _layoutChildrenCount;

   /// <summary>
   /// Computed local rect written by the layout setters; relative to the owned chunk when there is
   /// one.
   /// </summary>
   private Rect _rect;

   /// <summary>
   /// Area GetIntersectingTransforms uses to reject a point before searching children.
   /// </summary>
   private Rect _boundingRect;

   /// <summary>
   /// Rect used for hit testing and for FindNearest distances.
   /// </summary>
   private Rect _commitedRect;

   private float2 _anchorMax;

   private float2 _anchorMin;

   private float2 _offsetMax;

   private float2 _offsetMin;

   private float2 _pivot;

   private RectTransform? _parent;

   private SlimList<RectTransform> _children;

   /// <summary>
   /// Sort key assigned by PrepareChildrenSort from the slot's child order and compared by
   /// RectComparison.
   /// </summary>
   private int _index;

   /// <summary>
   /// Cached GetMetrics results, meaningful only while the matching metrics-valid flag is set.
   /// </summary>
   private LayoutMetrics _horizontalMetrics;

   private LayoutMetrics _verticalMetrics;

   /// <summary>
   /// Serialized type version; OnLoading converts data saved at version 0.
   /// </summary>
   public override int Version => 1;

   public Rect LocalComputeRect => _rect;

   public Rect LocalCommitedRect => _commitedRect;

   public Canvas? Canvas => _registeredCanvas;

   public Rect BoundingRect => _boundingRect;

   public RectTransform? RectParent => _parent;

   public SlimListEnumerableWrapper<RectTransform> RectChildren => (SlimListEnumerableWrapper<RectTransform>)_children;

   public int ChildrenCount => _children.Count;

   public int LayoutChildrenCount => _layoutChildrenCount;

   public RectTransform GetChild(int index)
   {
      return _children[index];
   }

   /// <summary>
   /// Each enumeration builds a fresh LayoutChildEnumerator over the current child list.
   /// </summary>
   public EnumerableWrapper<RectTransform, LayoutChildEnumerator> LayoutChildren
   {
      get
      {
         if (_layoutChildren.IsNull)
         {
            _layoutChildren = new EnumerableWrapper<RectTransform, LayoutChildEnumerator>(() => new LayoutChildEnumerator(this));
         }
         return _layoutChildren;
      }
   }

   public float2 ComputeAnchorMin => _anchorMin;

   public float2 ComputeAnchorMax => _anchorMax;

   public float2 ComputeOffsetMin => _offsetMin;

   public float2 ComputeOffsetMax => _offsetMax;

   public float2 ComputePivot => _pivot;

   /// <summary>
   /// Adds the ComputeOffset of each chunk owned by this transform or an ancestor, turning the
   /// chunk-relative _rect into root coordinates. Example: _rect.x 0, own chunk offset 30, an
   /// ancestor chunk offset 100 gives x 130.
   /// </summary>
   public Rect ComputeGlobalComputeRect()
   {
      Rect result = _rect;
      for (RectTransform? rectTransform = this; rectTransform != null; rectTransform = rectTransform._parent)
      {
         if (rectTransform._graphicsChunk != null)
         {
            float2 computeOffset = rectTransform._graphicsChunk.ComputeOffset;
            result = result.Translate(in computeOffset);
         }
      }
      return result;
   }

   /// <summary>
   /// Inverse of ComputeGlobalComputeRect: the parent chain runs first, so offsets are subtracted
   /// from the root downwards. Example: x 130 minus 100 at the ancestor and 30 here gives 0.
   /// </summary>
   public Rect GlobalComputeRectToLocal(Rect rect)
   {
      if (_parent != null)
      {
         rect = _parent.GlobalComputeRectToLocal(rect);
      }
      if (_graphicsChunk != null)
      {
         float2 computeOffset = _graphicsChunk.ComputeOffset;
         float2 offset = -computeOffset;
         rect = rect.Translate(in offset);
      }
      return rect;
   }

   /// <summary>
   /// Masks and transforms without a parent always need their own chunk; others need one only if
   /// their UI controller sets ForceGraphicChunk, and not at all without a controller.
   /// </summary>
   public bool RequiresGraphicChunk
   {
      get
      {
         if (!IsMask && _parent != null)
         {
            return _controller?.ForceGraphicChunk ?? false;
         }
         return true;
      }
   }

   public bool RectChanged => HasAllDataModelFlags(DataModelFlag.RectChanged);

   public bool LayoutChanged => HasAllDataModelFlags(DataModelFlag.LayoutChanged);

   public bool ComponentsChanged => HasAllDataModelFlags(DataModelFlag.ComponentsChanged);

   public bool StructureChanged => HasAllDataModelFlags(DataModelFlag.StructureChanged);

   public bool ChildrenOrderChanged => HasAllDataModelFlags(DataModelFlag.ChildrenOrderChanged);

   public bool RegisteredRemoval => HasAllDataModelFlags(DataModelFlag.RegisteredRemoval);

   internal void MarkRectChanged()
   {
      SetAllDataModelFlags(DataModelFlag.RectChanged);
   }

   internal void MarkLayoutChanged()
   {
      SetAllDataModelFlags(DataModelFlag.LayoutChanged);
   }

   internal void MarkComponentsChanged()
   {
      SetAllDataModelFlags(DataModelFlag.ComponentsChanged);
   }

   internal void MarkStructureChanged()
   {
      SetAllDataModelFlags(DataModelFlag.StructureChanged);
   }

   internal void MarkChildrenOrderChanged()
   {
      SetAllDataModelFlags(DataModelFlag.ChildrenOrderChanged);
   }

   internal void MarkRegisteredRemoval()
   {
      SetAllDataModelFlags(DataModelFlag.RegisteredRemoval);
   }

   public bool IsSelfDirty => HasAllComputeFlags(ComputeFlag.IsSelfDirty);

   public bool AreChildrenDirty => HasAllComputeFlags(ComputeFlag.AreChildrenDirty);

   public bool ComputeRectChanged => HasAllComputeFlags(ComputeFlag.ComputeRectChanged);

   /// <summary>
   /// True when any of the three dirty bits is set, while the single-bit properties need their bit
   /// set.
   /// </summary>
   public bool IsDirty => HasAnyComputeFlag(ComputeFlag.IsSelfDirty | ComputeFlag.AreChildrenDirty | ComputeFlag.ComputeRectChanged);

   public bool IsMask => HasAllComputeFlags(ComputeFlag.IsMask);

   public bool IsMaskVisible => HasAllComputeFlags(ComputeFlag.IsMaskVisible);

   public bool IsRectDriven => HasAllComputeFlags(ComputeFlag.IsRectDriven);

   public bool NeedsToSortChildren => HasAllComputeFlags(ComputeFlag.NeedsToSortChildren);

   public bool ChildrenChanged => HasAllComputeFlags(ComputeFlag.ChildrenChanged);

   public bool IsRectDisabled => HasAllComputeFlags(ComputeFlag.IsRectDisabled);

   public bool IgnoreLayout => HasAllComputeFlags(ComputeFlag.IgnoreLayout);

   public bool HorizontalLayoutValid => HasAllComputeFlags(ComputeFlag.HorizontalLayoutValid);

   public bool VerticalLayoutValid => HasAllComputeFlags(ComputeFlag.VerticalLayoutValid);

   /// <summary>
   /// True if either axis has an invalidation queued; ProcessChanges runs it and clears both bits.
   /// </summary>
   public bool NeedsToInvalidateLayout => HasAnyComputeFlag(ComputeFlag.InvalidateHorizontalLayout | ComputeFlag.InvalidateVerticalLayout);

   public bool InvalidateHorizontalLayout => HasAllComputeFlags(ComputeFlag.InvalidateHorizontalLayout);

   public bool InvalidateVerticalLayout => HasAllComputeFlags(ComputeFlag.InvalidateVerticalLayout);

   public bool HorizontalMetricsValid => HasAllComputeFlags(ComputeFlag.HorizontalMetricsValid);

   public bool VerticalMetricsValid => HasAllComputeFlags(ComputeFlag.VerticalMetricsValid);

   public bool AnyMetricsValid => HasAnyComputeFlag(ComputeFlag.HorizontalMetricsValid | ComputeFlag.VerticalMetricsValid);

   public bool HorizontalSizeChanged => HasAllComputeFlags(ComputeFlag.HorizontalSizeChanged);

   public bool VerticalSizeChanged => HasAllComputeFlags(ComputeFlag.VerticalSizeChanged);

   public bool HorizontalSelfSize => HasAllComputeFlags(ComputeFlag.HorizontalSelfSize);

   public bool VerticalSelfSize => HasAllComputeFlags(ComputeFlag.VerticalSelfSize);

   public bool UsesSelfSize => HasAnyComputeFlag(ComputeFlag.HorizontalSelfSize | ComputeFlag.VerticalSelfSize);

   public bool LayoutConfigurationChanged => HasAllComputeFlags(ComputeFlag.LayoutConfigurationChanged);

   public bool NeedsToSortLayoutElements => HasAllComputeFlags(ComputeFlag.NeedsToSortLayoutElements);

   internal void MarkSelfDirty()
   {
      SetComputeFlags(ComputeFlag.IsSelfDirty);
   }

   internal void MarkChildrenDirty()
   {
      SetComputeFlags(ComputeFlag.AreChildrenDirty);
   }

   internal void MarkComputeRectChanged()
   {
      SetComputeFlags(ComputeFlag.ComputeRectChanged);
   }

   internal void MarkSortChildren()
   {
      SetComputeFlags(ComputeFlag.NeedsToSortChildren);
   }

   internal void MarkChildrenChanged()
   {
      SetComputeFlags(ComputeFlag.ChildrenChanged);
   }

   internal void MarkRectDisabled()
   {
      SetComputeFlags(ComputeFlag.IsRectDisabled);
   }

   internal void MarkIgnoreLayout()
   {
      SetComputeFlags(ComputeFlag.IgnoreLayout);
   }

   internal void MarkRectDriven()
   {
      SetComputeFlags(ComputeFlag.IsRectDriven);
   }

   internal void MarkHorizontalLayoutValid()
   {
      SetComputeFlags(ComputeFlag.HorizontalLayoutValid);
   }

   internal void MarkVerticalLayoutValid()
   {
      SetComputeFlags(ComputeFlag.VerticalLayoutValid);
   }

   internal void MarkInvalidateHorizontalLayout()
   {
      SetComputeFlags(ComputeFlag.InvalidateHorizontalLayout);
   }

   internal void MarkInvalidateVerticalLayout()
   {
      SetComputeFlags(ComputeFlag.InvalidateVerticalLayout);
   }

   internal void MarkHorizontalMetricsValid()
   {
      SetComputeFlags(ComputeFlag.HorizontalMetricsValid);
   }

   internal void MarkVerticalMetricsValid()
   {
      SetComputeFlags(ComputeFlag.VerticalMetricsValid);
   }

   internal void MarkHorizontalSizeChanged()
   {
      SetComputeFlags(ComputeFlag.HorizontalSizeChanged);
   }

   internal void MarkVerticalSizeChanged()
   {
      SetComputeFlags(ComputeFlag.VerticalSizeChanged);
   }

   internal void MarkHorizontalSelfSize()
   {
      SetComputeFlags(ComputeFlag.HorizontalSelfSize);
   }

   internal void MarkVerticalSelfSize()
   {
      SetComputeFlags(ComputeFlag.VerticalSelfSize);
   }

   internal void MarkLayoutConfigurationChanged()
   {
      SetComputeFlags(ComputeFlag.LayoutConfigurationChanged);
   }

   internal void MarkNeedsToSortLayoutElements()
   {
      SetComputeFlags(ComputeFlag.NeedsToSortLayoutElements);
   }

   /// <summary>
   /// Sets IsMask and makes IsMaskVisible follow the argument, so a visible bit left by an earlier
   /// call is removed when the mask stops showing its graphic.
   /// </summary>
   internal void MarkAsMask(bool visible)
   {
      if (visible)
      {
         SetComputeFlags(ComputeFlag.IsMask | ComputeFlag.IsMaskVisible);
      }
      else
      {
         SetComputeFlags(ComputeFlag.IsMask);
         ClearComputeFlags(ComputeFlag.IsMaskVisible);
      }
   }

   /// <summary>
   /// Clears only the three bits IsDirty checks; layout, metric and mask state remain.
   /// </summary>
   internal void ClearDirty()
   {
      ClearComputeFlags(ComputeFlag.IsSelfDirty | ComputeFlag.AreChildrenDirty | ComputeFlag.ComputeRectChanged);
   }

   internal void ClearMaskFlags()
   {
      ClearComputeFlags(ComputeFlag.IsMask | ComputeFlag.IsMaskVisible);
   }

   internal void ClearSortChildren()
   {
      ClearComputeFlags(ComputeFlag.NeedsToSortChildren);
   }

   internal void ClearChildrenChanged()
   {
      ClearComputeFlags(ComputeFlag.ChildrenChanged);
   }

   internal void ClearRectDisabled()
   {
      ClearComputeFlags(ComputeFlag.IsRectDisabled);
   }

   internal void ClearIgnoreLayout()
   {
      ClearComputeFlags(ComputeFlag.IgnoreLayout);
   }

   internal void ClearRectDriven()
   {
      ClearComputeFlags(ComputeFlag.IsRectDriven);
   }

   internal void ClearHorizontalLayoutValid()
   {
      ClearComputeFlags(ComputeFlag.HorizontalLayoutValid);
   }

   internal void ClearVerticalLayoutValid()
   {
      ClearComputeFlags(ComputeFlag.VerticalLayoutValid);
   }

   internal void ClearInvalidateLayout()
   {
      ClearComputeFlags(ComputeFlag.InvalidateHorizontalLayout | ComputeFlag.InvalidateVerticalLayout);
   }

   internal void ClearHorizontalMetricsValid()
   {
      ClearComputeFlags(ComputeFlag.HorizontalMetricsValid);
   }

   internal void ClearVerticalMetricsValid()
   {
      ClearComputeFlags(ComputeFlag.VerticalMetricsValid);
   }

   internal void ClearHorizontalSizeChanged()
   {
      ClearComputeFlags(ComputeFlag.HorizontalSizeChanged);
   }

   internal void ClearVerticalSizeChanged()
   {
      ClearComputeFlags(ComputeFlag.VerticalSizeChanged);
   }

   /// <summary>
   /// Clears both self-size bits; PrepareCompute does this before its components' PrepareCompute
   /// calls and compares against the earlier state.
   /// </summary>
   internal void ClearSelfSize()
   {
      ClearComputeFlags(ComputeFlag.HorizontalSelfSize | ComputeFlag.VerticalSelfSize);
   }

   internal void ClearVerticalSelfSize()
   {
      ClearComputeFlags(ComputeFlag.VerticalSelfSize);
   }

   internal void ClearLayoutConfigurationChanged()
   {
      ClearComputeFlags(ComputeFlag.LayoutConfigurationChanged);
   }

   internal void ClearNeedsToSortLayoutElements()
   {
      ClearComputeFlags(ComputeFlag.NeedsToSortLayoutElements);
   }

   internal void ClearLayoutValid()
   {
      ClearComputeFlags(ComputeFlag.HorizontalLayoutValid | ComputeFlag.VerticalLayoutValid);
   }

   internal void ClearMetricsValid()
   {
      ClearComputeFlags(ComputeFlag.HorizontalMetricsValid | ComputeFlag.VerticalMetricsValid);
   }

   /// <summary>
   /// Drops layout and metric validity on both axes, so the next layout pass and GetMetrics call
   /// recompute.
   /// </summary>
   internal void ClearLayout()
   {
      ClearComputeFlags(ComputeFlag.HorizontalLayoutValid | ComputeFlag.VerticalLayoutValid | ComputeFlag.HorizontalMetricsValid | ComputeFlag.VerticalMetricsValid);
   }

   /// <summary>
   /// Public entry for component changes: raises ComponentsChanged, so the next PrepareCompute
   /// rescans the slot's UI components.
   /// </summary>
   public void NotifyComponentsChanged()
   {
      MarkComponentsChanged();
      MarkChangeDirty();
   }

   /// <summary>
   /// Turns the flags left by PrepareCompute into invalidations. The element sort comes first
   /// because metric indices below refer to sorted positions. A layout configuration change
   /// invalidates everything at once, so per-element changes and queued invalidations are just
   /// cleared on that path.
   /// </summary>
   internal void ProcessChanges()
   {
      if (NeedsToSortLayoutElements)
      {
         // Fewer than two elements are already in order, so neither a sort nor an invalidation is
         // needed.
         if (_layoutElements.Count >= 2)
         {
            _layoutElements.Sort(_layoutElementComparison);
            AllMetricsChanged();
         }
         ClearNeedsToSortLayoutElements();
      }
      if (LayoutConfigurationChanged)
      {
         AllMetricsChanged();
         InvalidateLayout(LayoutDirection.Horizontal, forceUpdate: true);
         InvalidateLayout(LayoutDirection.Vertical, forceUpdate: true);
         ClearLayoutConfigurationChanged();
         // The forced invalidation above already covers per-element changes, so they are discarded
         // rather than reported again.
         foreach (ILayoutElement layoutElement in _layoutElements)
         {
            layoutElement.ClearChangedMetrics();
         }
         ClearInvalidateLayout();
      }
      else
      {
         if (NeedsToInvalidateLayout)
         {
            if (InvalidateHorizontalLayout)
            {
               InvalidateLayout(LayoutDirection.Horizontal);
            }
            if (InvalidateVerticalLayout)
            {
               InvalidateLayout(LayoutDirection.Vertical);
            }
            ClearInvalidateLayout();
         }
         // Size and element metric changes matter only to a parent layout or to self-sizing;
         // otherwise the elements keep their change bits.
         if (IsRectDriven || UsesSelfSize)
         {
            LayoutMetric layoutMetric = LayoutMetric.None;
            // A change in raw offsets alters the min and preferred size ComputeMetrics falls back
            // to. The one-argument MetricsChanged starts past the last element, so every element
            // filters this change.
            if (HorizontalSizeChanged)
            {
               layoutMetric |= LayoutMetric.MinWidth | LayoutMetric.PreferredWidth;
            }
            if (VerticalSizeChanged)
            {
               layoutMetric |= LayoutMetric.MinHeight | LayoutMetric.PreferredHeight;
            }
            if (layoutMetric != 0)
            {
               MetricsChanged(layoutMetric);
            }
            // Each element's own changes are reported at its index, so only elements sorted ahead
            // of it filter them, and its change bits are cleared once reported.
            for (int i = 0; i < _layoutElements.Count; i++)
            {
               ILayoutElement changedElement = _layoutElements[i];
               if (changedElement.ChangedMetrics != 0)
               {
                  MetricsChanged(changedElement.ChangedMetrics, i);
                  changedElement.ClearChangedMetrics();
               }
            }
         }
      }
      // Every processed transform ends dirty and marks its ancestors as having dirty children.
      MarkSelfDirty();
      PropagateChildrenDirty();
   }

   /// <summary>
   /// Walks up setting AreChildrenDirty and stops at the first ancestor that already has it, which
   /// keeps repeated calls from many descendants short.
   /// </summary>
   internal void PropagateChildrenDirty()
   {
      if (_parent != null && !_parent.AreChildrenDirty)
      {
         _parent.MarkChildrenDirty();
         _parent.PropagateChildrenDirty();
      }
   }

   /// <summary>
   /// The upward walk happens only on the first rect change since the dirty bits were last cleared.
   /// </summary>
   internal void MarkComputeRectChangedAndPropagate()
   {
      if (!ComputeRectChanged)
      {
         MarkComputeRectChanged();
         PropagateChildrenDirty();
      }
   }

   /// <summary>
   /// HasAll needs every given bit set and HasAny at least one; an empty mask makes HasAll true and
   /// HasAny false.
   /// </summary>
   internal bool HasAllDataModelFlags(DataModelFlag flags)
   {
      return (_dataModelFlags & flags) == flags;
   }

   internal bool HasAnyDataModelFlags(DataModelFlag flags)
   {
      return (_dataModelFlags & flags) != 0;
   }

   internal void SetAllDataModelFlags(DataModelFlag flags)
   {
      _dataModelFlags |= flags;
   }

   internal void ClearDataModelFlags(DataModelFlag flags)
   {
      _dataModelFlags &= ~flags;
   }

   internal bool HasAllComputeFlags(ComputeFlag flags)
   {
      return (_computeFlags & flags) == flags;
   }

   internal bool HasAnyComputeFlag(ComputeFlag flags)
   {
      return (_computeFlags & flags) != 0;
   }

   internal void SetComputeFlags(ComputeFlag flags)
   {
      _computeFlags |= flags;
   }

   internal void ClearComputeFlags(ComputeFlag flags)
   {
      _computeFlags &= ~flags;
   }

   internal GraphicsChunk? GraphicsChunk => _graphicsChunk;

   internal UIController? Controller => _controller;

   internal Graphic? Graphic => _graphic;

   internal bool HasGraphicsChunk => _graphicsChunk != null;

   /// <summary>
   /// Besides queuing a change, a slot going inactive disables the chunk this transform owns at
   /// once, unless it is the root chunk.
   /// </summary>
   private void OnActiveChanged(Slot slot)
   {
      MarkChangeDirty();
      if (!slot.ActiveSelf && _graphicsChunk != null && !_graphicsChunk.IsRoot)
      {
         _graphicsChunk.Disable();
      }
   }

   /// <summary>
   /// Raises ChildrenOrderChanged so PrepareCompute re-sorts the children and reports them to the
   /// canvas.
   /// </summary>
   private void OnChildrenOrderInvalidated(Slot slot)
   {
      MarkChangeDirty();
      MarkChildrenOrderChanged();
   }

   /// <summary>
   /// Registers with the enclosing canvas as soon as the component is attached.
   /// </summary>
   protected override void OnAttach()
   {
      base.OnAttach();
      RegisterCanvas();
   }

   /// <summary>
   /// Re-registration is held back while a removal from an earlier canvas is still pending.
   /// </summary>
   protected override void OnChanges()
   {
      if (!_waitingForRemove)
      {
         RegisterCanvas();
      }
   }

   /// <summary>
   /// Finds or confirms this transform's canvas and queues the transform as dirty. The canvas is
   /// looked up only after a structure change; otherwise the method only makes sure the transform
   /// is queued with its current canvas.
   /// </summary>
   private void RegisterCanvas()
   {
      if (StructureChanged)
      {
         // A canvas tracks one RectTransform per slot; if another one on this slot is already
         // registered, this one stays out and only requests another change pass.
         RectTransform? siblingComponent = Slot.GetComponent<RectTransform>((RectTransform r) => r != this && r._registeredCanvas != null);
         if (siblingComponent != null)
         {
            MarkChangeDirty();
            return;
         }
         // Searches this slot and its ancestors, skipping inactive ones.
         Canvas? componentInParent = Slot.GetComponentInParents<Canvas>(null, includeSelf: true, includeInactive: false);
         if (componentInParent != _registeredCanvas)
         {
            // Moving to another canvas takes two steps: the old canvas processes the removal
            // first, then FinishRemove clears _waitingForRemove so a later OnChanges can register
            // with the new one.
            if (_registeredCanvas != null && !_registeredCanvas.IsRemoved)
            {
               _registeredCanvas.RegisterRemovedTransform(this);
               _waitingForRemove = true;
               return;
            }
            _registeredCanvas = componentInParent;
            // Sets every flag except RectChanged and RegisteredRemoval, so structure, component,
            // layout and order changes all count as pending for the new canvas, and the check
            // below queues the transform.
            _dataModelFlags = ~(DataModelFlag.RectChanged | DataModelFlag.RegisteredRemoval);
         }
      }
      // RectChanged doubles as a queued marker, so the canvas gets this transform once until the
      // flags are cleared.
      if (_registeredCanvas != null && !RectChanged)
      {
         MarkRectChanged();
         _registeredCanvas.RegisterDirtyTransform(this);
      }
   }

   /// <summary>
   /// Removal is reported from prepare-destroy, destroy and dispose; the RegisteredRemoval guard in
   /// UnregisterFromCanvas keeps it to one report.
   /// </summary>
   protected override void OnPrepareDestroy()
   {
      base.OnPrepareDestroy();
      UnregisterFromCanvas();
   }

   protected override void OnDestroy()
   {
      UnregisterFromCanvas();
      base.OnDestroy();
   }

   /// <summary>
   /// Child transforms get a structure change, so their next PrepareCompute finds a new parent
   /// instead of keeping this one.
   /// </summary>
   protected override void OnDispose()
   {
      foreach (RectTransform item in _children)
      {
         if (!item.IsRemoved)
         {
            item.ParentChanged();
         }
      }
      UnregisterFromCanvas();
      Slot.ActiveChanged -= OnActiveChanged;
      Slot.ParentChanged -= OnParentChanged;
      Slot.ChildrenOrderInvalidated -= OnChildrenOrderInvalidated;
      base.OnDispose();
   }

   /// <summary>
   /// Reports the removal once; the flag is set even with no canvas, so later calls do nothing.
   /// </summary>
   private void UnregisterFromCanvas()
   {
      if (!RegisteredRemoval)
      {
         _registeredCanvas?.RegisterRemovedTransform(this);
         MarkRegisteredRemoval();
      }
   }

   private void OnParentChanged(Slot slot)
   {
      ParentChanged();
   }

   /// <summary>
   /// Marks the structure as changed so RegisterCanvas and PrepareCompute re-evaluate canvas and
   /// parent.
   /// </summary>
   private void ParentChanged()
   {
      MarkStructureChanged();
      MarkChangeDirty();
   }

   /// <summary>
   /// Called on child transforms when this one relinks; a child whose current parent differs is
   /// queued and given a structure change so it looks for its parent again. Disabled children are
   /// skipped, since re-enabling runs the same parent lookup.
   /// </summary>
   private void InformOfNewParent(RectTransform parent)
   {
      if (_registeredCanvas != null && RectParent != parent && !IsRectDisabled)
      {
         if (!RectChanged)
         {
            MarkRectChanged();
            _registeredCanvas.RegisterDirtyTransform(this);
         }
         MarkStructureChanged();
      }
   }

   /// <summary>
   /// First step of a compute pass for a queued transform; returns true only when it is active, not
   /// removed and has a parent transform. It refreshes the parent link, snapshots the synchronized
   /// fields, records per-axis size changes and, after a component change, rebuilds graphic, mask,
   /// controllers and layout elements.
   /// </summary>
   internal bool PrepareCompute()
   {
      if (IsRemoved)
      {
         return false;
      }
      // An inactive slot detaches from its parent and is marked disabled. Chunks are marked dirty
      // only on the change into the disabled state, and clearing RectChanged lets a later change
      // queue the transform again.
      if (!Slot.IsActive)
      {
         if (!IsRectDisabled)
         {
            _registeredCanvas.MarkGraphicChunksDirty();
         }
         UnregisterParent();
         MarkRectDisabled();
         ClearDataModelFlags(DataModelFlag.RectChanged | DataModelFlag.StructureChanged);
         return false;
      }
      // A re-enabled transform goes through the same parent lookup as a reparented one, because
      // UnregisterParent dropped its link on disabling.
      if (StructureChanged || IsRectDisabled)
      {
         RectTransform? rectTransform = FindNewParent();
         if (rectTransform != _parent)
         {
            UnregisterParent();
            _parent = rectTransform;
            _parent?.ChildAdded(this);
         }
         // Child transforms are told about this parent, so those not linked to it get queued.
         foreach (Slot child in Slot.Children)
         {
            child.GetComponent<RectTransform>()?.InformOfNewParent(this);
         }
         if (IsRectDisabled)
         {
            if (HasGraphicsChunk)
            {
               _registeredCanvas.MarkGraphicChunksDirty();
            }
            ClearRectDisabled();
         }
      }
      // Old offsets are kept to detect size changes; anchors are not compared, so only offset
      // edits count as width or height changes here.
      float2 offsetMax = _offsetMax;
      float2 offsetMin = _offsetMin;
      _anchorMax = AnchorMax;
      _anchorMin = AnchorMin;
      _offsetMax = OffsetMax;
      _offsetMin = OffsetMin;
      _pivot = Pivot;
      // Example: OffsetMin.x moving from -50 to -60 sets widthChanged; each flag is then set or
      // cleared to match, so it reflects only the latest call.
      bool widthChanged = _offsetMax.x != offsetMax.x || _offsetMin.x != offsetMin.x;
      bool heightChanged = _offsetMax.y != offsetMax.y || _offsetMin.y != offsetMin.y;
      if (widthChanged != HorizontalSizeChanged)
      {
         if (widthChanged)
         {
            MarkHorizontalSizeChanged();
         }
         else
         {
            ClearHorizontalSizeChanged();
         }
      }
      if (heightChanged != VerticalSizeChanged)
      {
         if (heightChanged)
         {
            MarkVerticalSizeChanged();
         }
         else
         {
            ClearVerticalSizeChanged();
         }
      }
      // A reordered slot needs its children re-sorted and its changed-children processing queued.
      if (ChildrenOrderChanged)
      {
         MarkSortChildren();
         RegisterChangedChildren();
      }
      if (ComponentsChanged)
      {
         // Rebuilds the component roles from scratch. Every UI compute component first points at
         // this transform; when several of one kind exist the lowest ReferenceID wins, and a
         // displaced earlier pick has its RectTransform set back to null, which the layout-element
         // pass below skips.
         List<UIComputeComponent> list = Pool.BorrowList<UIComputeComponent>();
         Slot.GetComponents(list);
         bool ignoresLayout = false;
         LayoutController? oldLayoutController = _layoutController;
         UIController? oldController = _controller;
         Mask? mask = null;
         _graphic = null;
         _layoutController = null;
         _controller = null;
         foreach (UIComputeComponent component in list)
         {
            component.RectTransform = this;
            switch (component)
            {
               case Mask maskComponent:
                  // Example: masks with IDs 7 then 3 leave 3 selected and set the first one's
                  // RectTransform to null.
                  if (mask == null || mask.ReferenceID > maskComponent.ReferenceID)
                  {
                     if (mask != null)
                     {
                        mask.RectTransform = null;
                     }
                     mask = maskComponent;
                  }
                  break;
               case Graphic graphic:
                  if (_graphic == null || _graphic.ReferenceID > graphic.ReferenceID)
                  {
                     if (_graphic != null)
                     {
                        _graphic.RectTransform = null;
                     }
                     _graphic = graphic;
                  }
                  break;
               case LayoutController layoutController:
                  if (_layoutController == null || _layoutController.ReferenceID > layoutController.ReferenceID)
                  {
                     if (_layoutController != null)
                     {
                        _layoutController.RectTransform = null;
                     }
                     _layoutController = layoutController;
                  }
                  break;
               case UIController uiController:
                  if (_controller == null || _controller.ReferenceID > uiController.ReferenceID)
                  {
                     if (_controller != null)
                     {
                        _controller.RectTransform = null;
                     }
                     _controller = uiController;
                  }
                  break;
               // Any other component counts here only as an IgnoreLayout marker.
               default:
                  if (component is global::FenrefenEngine.UIX.IgnoreLayout)
                  {
                     ignoresLayout = true;
                  }
                  break;
            }
         }
         // A replaced or removed UI controller is told it no longer serves this transform.
         if (_controller != oldController && oldController != null)
         {
            oldController.OnRemoved(this);
         }
         // Losing the layout controller also releases every child from being driven and resets the
         // driven count.
         if (_layoutController != oldLayoutController)
         {
            MarkLayoutConfigurationChanged();
            if (_layoutController == null)
            {
               _layoutChildrenCount = 0;
               foreach (RectTransform child in _children)
               {
                  child.ClearRectDriven();
               }
            }
         }
         // Diffs the layout elements: the old list goes into a pooled hash set, current elements
         // found there are removed from it, elements not found are appended, and whatever is left
         // is removed from the list.
         bool layoutElementsChanged = false;
         HashSet<ILayoutElement>? hashSet = null;
         if (_layoutElements.Count > 0)
         {
            hashSet = Pool.BorrowHashSet<ILayoutElement>();
            foreach (ILayoutElement layoutElement in _layoutElements)
            {
               hashSet.Add(layoutElement);
            }
         }
         foreach (UIComputeComponent component in list)
         {
            if (component.RectTransform == null)
            {
               continue;
            }
            ILayoutElement? layoutElement = component as ILayoutElement;
            // A Graphic or LayoutController counts only if it is the one picked above; Remove
            // returning true means the element was already listed, and with an empty old list
            // hashSet is null so every element is appended.
            if ((!(layoutElement is Graphic) || _graphic == layoutElement) && (!(layoutElement is LayoutController) || _layoutController == layoutElement) && layoutElement != null && hashSet?.Remove(layoutElement) != true)
            {
               _layoutElements.Add(layoutElement);
               layoutElementsChanged = true;
            }
         }
         if (hashSet != null)
         {
            if (hashSet.Count > 0)
            {
               layoutElementsChanged = true;
               foreach (ILayoutElement removedElement in hashSet)
               {
                  _layoutElements.Remove(removedElement);
               }
            }
            Pool.Return(ref hashSet);
         }
         _layoutController?.UpdateComponents(list);
         Pool.Return(ref list);
         // Appended elements are out of priority order, so a sort is requested along with the
         // configuration change.
         if (layoutElementsChanged)
         {
            MarkLayoutConfigurationChanged();
            MarkNeedsToSortLayoutElements();
         }
         // Toggling IgnoreLayout moves this transform out of or back into its parent's layout, so
         // the parent's children are registered as changed.
         if (ignoresLayout != IgnoreLayout)
         {
            if (ignoresLayout)
            {
               MarkIgnoreLayout();
               ClearRectDriven();
            }
            else
            {
               ClearIgnoreLayout();
            }
            MarkLayoutConfigurationChanged();
            RectParent?.RegisterChangedChildren();
         }
         if (mask == null)
         {
            ClearMaskFlags();
         }
         else
         {
            MarkAsMask(mask.ShowMaskGraphic.Value);
         }
         // The selected mask gets its own PrepareCompute after the mask flags are set.
         mask?.PrepareCompute();
      }
      // Self-size bits are cleared before the components' PrepareCompute calls; if they end up
      // different from before, the layout configuration is flagged as changed.
      bool horizontalSelfSize = HorizontalSelfSize;
      bool verticalSelfSize = VerticalSelfSize;
      ClearSelfSize();
      _graphic?.PrepareCompute();
      _layoutController?.PrepareCompute();
      _controller?.PrepareCompute();
      // Graphic and layout controller already ran above, so they are skipped here even when they
      // are layout elements.
      if (_layoutElements.Count > 0)
      {
         foreach (ILayoutElement layoutElement in _layoutElements)
         {
            if (layoutElement != _graphic && layoutElement != _layoutController)
            {
               layoutElement.PrepareCompute();
            }
         }
      }
      if (horizontalSelfSize != HorizontalSelfSize || verticalSelfSize != VerticalSelfSize)
      {
         MarkLayoutConfigurationChanged();
      }
      return _parent != null;
   }

   /// <summary>
   /// Resets every data-model flag, RegisteredRemoval included.
   /// </summary>
   internal void ClearDataModelFlags()
   {
      _dataModelFlags = (DataModelFlag)0;
   }

   /// <summary>
   /// Gives each child transform its position among the slot's children that have a RectTransform,
   /// for the sort in ProcessChangedChildren. Example: children A (no transform), B, C give B index
   /// 0 and C index 1.
   /// </summary>
   internal void PrepareChildrenSort()
   {
      if (!NeedsToSortChildren)
      {
         return;
      }
      int childIndex = 0;
      foreach (Slot child in Slot.Children)
      {
         RectTransform rectTransform = child.GetComponent<RectTransform>();
         if (rectTransform != null)
         {
            rectTransform._index = childIndex++;
         }
      }
   }

   /// <summary>
   /// Handles a change in the set or order of children: both axes are forcibly invalidated and all
   /// metrics reported changed, then the children are sorted by the _index values
   /// PrepareChildrenSort assigned.
   /// </summary>
   internal void ProcessChangedChildren()
   {
      InvalidateLayout(LayoutDirection.Horizontal, forceUpdate: true);
      InvalidateLayout(LayoutDirection.Vertical, forceUpdate: true);
      // The change is reported from the layout controller's place in the element list, so only
      // elements ahead of it filter it; with none listed every element does. Casting -1 sets every
      // bit, standing for all metrics.
      int index = -1;
      if (_layoutController != null)
      {
         index = _layoutElements.IndexOf(_layoutController);
      }
      if (index < 0)
      {
         MetricsChanged((LayoutMetric)(-1));
      }
      else
      {
         MetricsChanged((LayoutMetric)(-1), index);
      }
      if (NeedsToSortChildren)
      {
         _children.Sort(_rectComparison);
         ClearSortChildren();
      }
      ClearChildrenChanged();
      MarkSelfDirty();
      PropagateChildrenDirty();
   }

   internal bool RequiresPreLayoutCompute
   {
      get
      {
         if (_graphic != null && _graphic.RequiresPreLayoutCompute)
         {
            return true;
         }
         return false;
      }
   }

   internal bool RequiresPreGraphicsCompute
   {
      get
      {
         if (_graphic != null && _graphic.RequiresPreGraphicsCompute)
         {
            return true;
         }
         return false;
      }
   }

   /// <summary>
   /// Without a graphic a completed ValueTask is returned, so callers can await either way.
   /// </summary>
   internal ValueTask RunPreLayoutCompute()
   {
      if (_graphic != null)
      {
         return _graphic.PreLayoutCompute();
      }
      return new ValueTask(Task.CompletedTask);
   }

   /// <summary>
   /// Dereferences _graphic directly, so a graphic must be present, as RequiresPreGraphicsCompute
   /// reports.
   /// </summary>
   internal ValueTask RunPreGraphicsCompute()
   {
      return _graphic.PreGraphicsCompute();
   }

   /// <summary>
   /// Completes a removal the canvas has processed: the parent link is dropped unless the parent is
   /// removed, and canvas and waiting flag are reset. A live transform then requests another change
   /// pass, which OnChanges, no longer blocked, can use to register again.
   /// </summary>
   internal void FinishRemove()
   {
      if (_parent != null && !_parent.IsRemoved)
      {
         UnregisterParent();
      }
      _registeredCanvas = null;
      _waitingForRemove = false;
      if (!IsRemoved)
      {
         MarkChangeDirty();
      }
   }

   /// <summary>
   /// A transform with no parent cannot be driven by a parent layout, so the driven flag goes
   /// first.
   /// </summary>
   private void UnregisterParent()
   {
      ClearRectDriven();
      if (_parent != null && !_parent.IsRemoved)
      {
         _parent.ChildRemoved(this);
      }
      _parent = null;
   }

   /// <summary>
   /// New children are appended, so the list needs a re-sort to match slot order.
   /// </summary>
   private void ChildAdded(RectTransform child)
   {
      _children.Add(child);
      MarkSortChildren();
      RegisterChangedChildren();
   }

   /// <summary>
   /// Removal keeps the remaining order, so only the changed-children registration is needed.
   /// </summary>
   private void ChildRemoved(RectTransform child)
   {
      _children.Remove(child);
      RegisterChangedChildren();
   }

   /// <summary>
   /// Queues this transform once for changed-children processing; without a canvas it tries to
   /// register first.
   /// </summary>
   private void RegisterChangedChildren()
   {
      if (_registeredCanvas == null)
      {
         RegisterCanvas();
      }
      if (!ChildrenChanged)
      {
         MarkChildrenChanged();
         _registeredCanvas.RegisterChangedChildrenTransform(this);
      }
   }

   /// <summary>
   /// The canvas's own slot is the root and has no parent transform; otherwise a transform on the
   /// parent slot that is registered with a canvas is preferred over any other one there.
   /// </summary>
   private RectTransform? FindNewParent()
   {
      if (Slot == _registeredCanvas.Slot)
      {
         return null;
      }
      Slot parent = Slot.Parent;
      RectTransform? rectTransform = parent.GetComponent(_hasRegisteredCanvas);
      if (rectTransform == null)
      {
         rectTransform = parent.GetComponent<RectTransform>();
      }
      return rectTransform;
   }

   /// <summary>
   /// Defaults to true without a graphic, so a graphic-less child counts as needing precise
   /// ordering.
   /// </summary>
   private bool RequirePreciseSameLevelSorting => _graphic?.RequirePreciseSameLevelSorting ?? true;

   /// <summary>
   /// Fills the chunk's render data for this subtree and reports the submesh use. Masks take two
   /// passes: with computingMask only the mask's own graphic is drawn and its children skipped;
   /// without it the mask's graphic is skipped and the children drawn.
   /// </summary>
   internal GraphicSubmeshUsage ComputeGraphics(GraphicsChunk chunk, int minSubmeshIndex, bool computingMask)
   {
      // A transform owning a different chunk, or about to get one because its controller forces
      // it, is drawn by that chunk; the current chunk is told, and the caller restarts its submesh
      // tracking.
      if ((_graphicsChunk != null && _graphicsChunk != chunk) || (_graphicsChunk == null && (_controller?.ForceGraphicChunk ?? false)))
      {
         chunk.EncounteredNestedChunk();
         return new GraphicSubmeshUsage(-1, default(Rect), resetMesh: true);
      }
      int result = -1;
      if (_graphic != null && (!IsMask || computingMask))
      {
         GraphicsChunk.RenderData currentRenderData = chunk.CurrentRenderData;
         currentRenderData.BeginNewSegment(minSubmeshIndex);
         _graphic.ComputeGraphic(currentRenderData);
         currentRenderData.FinishSegment(ref minSubmeshIndex);
         // Only graphics needing precise same-level sorting report their submesh, so later
         // overlapping siblings can be placed above it.
         if (_graphic.RequirePreciseSameLevelSorting)
         {
            result = minSubmeshIndex;
         }
      }
      Rect? rect = null;
      bool resetMesh = false;
      if (!IsMask || !computingMask)
      {
         // Siblings are drawn in list order. A child needing precise sorting that overlaps the
         // area of earlier siblings starts at the highest submesh reported so far. Example: A
         // reports submesh 4 and B overlaps A, so B starts at 4 instead of the parent's index.
         foreach (RectTransform child in _children)
         {
            Rect localComputeRect = child.LocalComputeRect;
            int childSubmeshIndex = minSubmeshIndex;
            if (rect.HasValue && child.RequirePreciseSameLevelSorting && localComputeRect.Intersects(rect.Value))
            {
               childSubmeshIndex = result;
            }
            GraphicSubmeshUsage graphicSubmeshUsage = child.ComputeGraphics(chunk, childSubmeshIndex, computingMask: false);
            // A nested chunk below invalidates the tracked area and indices, so later siblings
            // start from -1 and the flag is passed up.
            if (graphicSubmeshUsage.resetMesh)
            {
               resetMesh = true;
               rect = null;
               minSubmeshIndex = -1;
               result = -1;
            }
            if (graphicSubmeshUsage.minSubmeshIndex >= 0)
            {
               result = MathX.Max(result, graphicSubmeshUsage.minSubmeshIndex);
               if (!rect.HasValue)
               {
                  rect = localComputeRect;
               }
               else
               {
                  Rect boundingRect = graphicSubmeshUsage.boundingRect;
                  rect = rect.Value.Encapsulate(in boundingRect);
               }
            }
         }
      }
      // Nothing tracked, so this transform's own rect is reported as the covered area.
      if (!rect.HasValue)
      {
         return new GraphicSubmeshUsage(result, LocalComputeRect, resetMesh);
      }
      // A precisely sorted own graphic widens the reported area to include this rect.
      if (_graphic?.RequirePreciseSameLevelSorting ?? false)
      {
         rect = rect.Value.Encapsulate(LocalComputeRect);
      }
      return new GraphicSubmeshUsage(result, rect.Value, resetMesh);
   }

   /// <summary>
   /// Each transform owns at most one chunk; registering a second, or unregistering one it does not
   /// own, throws.
   /// </summary>
   internal void RegisterGraphicsChunk(GraphicsChunk chunk)
   {
      if (_graphicsChunk != null)
      {
         throw new Exception("Graphic chunk already registered!");
      }
      _graphicsChunk = chunk;
      GraphicsChunkChanged();
   }

   internal void UnregisterGraphicsChunk(GraphicsChunk chunk)
   {
      if (_graphicsChunk != chunk)
      {
         throw new Exception("Chunk not registered!");
      }
      _graphicsChunk = null;
      GraphicsChunkChanged();
   }

   /// <summary>
   /// Owning a chunk changes where the layout position is stored, so layout configuration, the
   /// parent's child processing and both layout axes are invalidated.
   /// </summary>
   private void GraphicsChunkChanged()
   {
      MarkLayoutConfigurationChanged();
      RectParent?.RegisterChangedChildren();
      InvalidateLayout(LayoutDirection.Horizontal, forceUpdate: true);
      InvalidateLayout(LayoutDirection.Vertical, forceUpdate: true);
   }

   /// <summary>
   /// Routes to the per-axis setter; any other direction throws.
   /// </summary>
   public void SetLayoutRect(LayoutDirection direction, float offset, float size)
   {
      switch (direction)
      {
         case LayoutDirection.Horizontal:
            SetHorizontalLayoutRect(offset, size);
            break;
         case LayoutDirection.Vertical:
            SetVerticalLayoutRect(offset, size);
            break;
         default:
            throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString());
      }
   }

   /// <summary>
   /// Writes an x-axis layout result, comparing with MathX.Approximately so tiny differences are
   /// ignored. With an owned chunk the position goes to ComputeOffset.x and _rect.x is zeroed. A
   /// width change also tells each layout element, and any change marks the compute rect changed
   /// and dirties the ancestors.
   /// </summary>
   public void SetHorizontalLayoutRect(float x, float width)
   {
      bool rectChanged = false;
      if (_graphicsChunk == null)
      {
         if (!MathX.Approximately(x, _rect.x))
         {
            _rect.x = x;
            rectChanged = true;
         }
      }
      else if (!MathX.Approximately(x, _graphicsChunk.ComputeOffset.x))
      {
         _graphicsChunk.ComputeOffset = new float2(x, _graphicsChunk.ComputeOffset.y);
         _rect.x = 0f;
         rectChanged = true;
      }
      if (!MathX.Approximately(width, _rect.width))
      {
         _rect.width = width;
         foreach (ILayoutElement layoutElement in _layoutElements)
         {
            layoutElement.LayoutRectWidthChanged();
         }
         rectChanged = true;
      }
      if (rectChanged)
      {
         MarkComputeRectChangedAndPropagate();
      }
   }

   /// <summary>
   /// Vertical counterpart of SetHorizontalLayoutRect, storing y in ComputeOffset.y when a chunk is
   /// owned.
   /// </summary>
   public void SetVerticalLayoutRect(float y, float height)
   {
      bool rectChanged = false;
      if (_graphicsChunk == null)
      {
         if (!MathX.Approximately(y, _rect.y))
         {
            _rect.y = y;
            rectChanged = true;
         }
      }
      else if (!MathX.Approximately(y, _graphicsChunk.ComputeOffset.y))
      {
         _graphicsChunk.ComputeOffset = new float2(_graphicsChunk.ComputeOffset.x, y);
         _rect.y = 0f;
         rectChanged = true;
      }
      if (!MathX.Approximately(height, _rect.height))
      {
         _rect.height = height;
         foreach (ILayoutElement layoutElement in _layoutElements)
         {
            layoutElement.LayoutRectHeightChanged();
         }
         rectChanged = true;
      }
      if (rectChanged)
      {
         MarkComputeRectChangedAndPropagate();
      }
   }

   /// <summary>
   /// A root layout first marks the driven children and sizes itself on any self-sized axis; the
   /// horizontal pass then completes for the whole driven subtree before the vertical one starts.
   /// </summary>
   private void RunLayout(bool isRootLayout = true)
   {
      if (isRootLayout)
      {
         MarkChildrenDriven();
      }
      if (isRootLayout && HorizontalSelfSize)
      {
         SizeSelf(LayoutDirection.Horizontal);
      }
      RunLayoutPass(LayoutDirection.Horizontal, 0, 0);
      if (isRootLayout && VerticalSelfSize)
      {
         SizeSelf(LayoutDirection.Vertical);
      }
      RunLayoutPass(LayoutDirection.Vertical, 0, 0);
   }

   /// <summary>
   /// Sets the rect on one axis to its min metric while keeping the pivot point in place. Example:
   /// x 100, width 200, pivot 0.5 give anchor point 200; min 80 gives offset 200 - 40 = 160 and
   /// width 80. The canvas root rect uses size 0, so its anchor point is its offset.
   /// </summary>
   private void SizeSelf(LayoutDirection direction)
   {
      LayoutMetrics metrics = GetMetrics(direction);
      float pivot = GetPivot(direction);
      float rectOffset = GetRectOffset(LocalComputeRect, direction);
      float size = ((Canvas.RootRect == this) ? 0f : GetRectSize(LocalComputeRect, direction));
      float anchorPoint = rectOffset + size * pivot;
      float min = metrics.min;
      float offset = anchorPoint - min * pivot;
      SetLayoutRect(direction, offset, min);
   }

   /// <summary>
   /// Sets the flag only, without the ancestor walk MarkComputeRectChangedAndPropagate does.
   /// </summary>
   private void NotifyComputeRectChanged()
   {
      MarkComputeRectChanged();
   }

   /// <summary>
   /// Recursively flags children the layout controller drives, unless they carry IgnoreLayout, and
   /// counts them; undriven children lose the flag. A child without its own layout controller
   /// returns at once.
   /// </summary>
   private void MarkChildrenDriven()
   {
      if (_layoutController == null)
      {
         return;
      }
      _layoutChildrenCount = 0;
      foreach (RectTransform child in _children)
      {
         if (!child.IgnoreLayout && _layoutController.ShouldDrive(child))
         {
            child.MarkRectDriven();
            _layoutChildrenCount++;
            child.MarkChildrenDriven();
         }
         else
         {
            child.ClearRectDriven();
         }
      }
   }

   private void TranslateLayout(float delta, LayoutDirection direction)
   {
      switch (direction)
      {
         case LayoutDirection.Horizontal:
            TranslateLayoutHorizontally(delta);
            break;
         case LayoutDirection.Vertical:
            TranslateLayoutVertically(delta);
            break;
         default:
            throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString());
      }
   }

   private bool LayoutValid(LayoutDirection direction)
   {
      return direction switch
      {
         LayoutDirection.Horizontal => HorizontalLayoutValid,
         LayoutDirection.Vertical => VerticalLayoutValid,
         _ => throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString()),
      };
   }

   private bool MetricsValid(LayoutDirection direction)
   {
      return direction switch
      {
         LayoutDirection.Horizontal => HorizontalMetricsValid,
         LayoutDirection.Vertical => VerticalMetricsValid,
         _ => throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString()),
      };
   }

   /// <summary>
   /// Recompute when layout is invalid, when the controller asks for it every pass, or when this
   /// axis's size moved since the last pass; a position-only move is handled by translation. Only
   /// RunLayoutPass calls this, after checking for a layout controller.
   /// </summary>
   private bool NeedsToComputeLayout(LayoutDirection direction)
   {
      if (!LayoutValid(direction))
      {
         return true;
      }
      switch (direction)
      {
         case LayoutDirection.Horizontal:
            if (_layoutController.AlwaysRecalculateHorizontal)
            {
               return true;
            }
            return !MathX.Approximately(_lastLayoutRect.width, _rect.width);
         case LayoutDirection.Vertical:
            if (_layoutController.AlwaysRecalculateVertical)
            {
               return true;
            }
            return !MathX.Approximately(_lastLayoutRect.height, _rect.height);
         default:
            throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString());
      }
   }

   private static float GetRectOffset(Rect rect, LayoutDirection direction)
   {
      return direction switch
      {
         LayoutDirection.Horizontal => rect.x,
         LayoutDirection.Vertical => rect.y,
         _ => throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString()),
      };
   }

   private static float GetRectSize(Rect rect, LayoutDirection direction)
   {
      return direction switch
      {
         LayoutDirection.Horizontal => rect.width,
         LayoutDirection.Vertical => rect.height,
         _ => throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString()),
      };
   }

   private void MarkLayoutValid(LayoutDirection direction)
   {
      switch (direction)
      {
         case LayoutDirection.Horizontal:
            MarkHorizontalLayoutValid();
            break;
         case LayoutDirection.Vertical:
            MarkVerticalLayoutValid();
            break;
      }
   }

   private void MarkMetricsValid(LayoutDirection direction)
   {
      switch (direction)
      {
         case LayoutDirection.Horizontal:
            MarkHorizontalMetricsValid();
            break;
         case LayoutDirection.Vertical:
            MarkVerticalMetricsValid();
            break;
      }
   }

   /// <summary>
   /// Lays out one axis. Validity is set before ComputeLayout, and driven children get their own
   /// pass one depth deeper unless the controller defers them. When no recompute is needed but the
   /// position moved, the layout is shifted instead. Example: last x 10, now 25, same width, still
   /// valid: TranslateLayout(15, Horizontal).
   /// </summary>
   private void RunLayoutPass(LayoutDirection direction, int depth, int pass)
   {
      if (_layoutController == null)
      {
         return;
      }
      if (NeedsToComputeLayout(direction))
      {
         MarkLayoutValid(direction);
         _layoutController.ComputeLayout(direction, depth, pass);
         if (!_layoutController.DeferChildLayouts)
         {
            foreach (RectTransform layoutChild in LayoutChildren)
            {
               layoutChild.RunLayoutPass(direction, depth + 1, pass);
            }
         }
      }
      else
      {
         float lastOffset = GetRectOffset(_lastLayoutRect, direction);
         float currentOffset = GetRectOffset(_rect, direction);
         float offsetDelta = currentOffset - lastOffset;
         if (!MathX.Approximately(offsetDelta, 0f))
         {
            TranslateLayout(offsetDelta, direction);
         }
      }
      // Records the rect this pass saw for the next comparison; a transform without a layout
      // controller returns earlier and never updates it.
      switch (direction)
      {
         case LayoutDirection.Horizontal:
            _lastLayoutRect.x = _rect.x;
            _lastLayoutRect.width = _rect.width;
            break;
         case LayoutDirection.Vertical:
            _lastLayoutRect.y = _rect.y;
            _lastLayoutRect.height = _rect.height;
            break;
      }
   }

   private float GetPivot(LayoutDirection direction)
   {
      return direction switch
      {
         LayoutDirection.Horizontal => _pivot.x,
         LayoutDirection.Vertical => _pivot.y,
         _ => throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString()),
      };
   }

   /// <summary>
   /// Size from offsets alone, ignoring anchors. Example: OffsetMin.x -50, OffsetMax.x 50 gives
   /// 100.
   /// </summary>
   private float GetRawRectTransformSize(LayoutDirection direction)
   {
      return direction switch
      {
         LayoutDirection.Horizontal => _offsetMax.x - _offsetMin.x,
         LayoutDirection.Vertical => _offsetMax.y - _offsetMin.y,
         _ => throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString()),
      };
   }

   /// <summary>
   /// Combines the sorted elements' metrics. With underPriorityLevel, elements at that priority or
   /// higher are skipped. Each value comes from the highest priority group that supplies it, the
   /// max within that group, and the loop stops once all three are known and the priority changes.
   /// Missing min and preferred fall back to the raw offset size, preferred never drops below min,
   /// and flexible defaults to 0.
   /// </summary>
   public LayoutMetrics ComputeMetrics(LayoutDirection direction, int? underPriorityLevel)
   {
      int elementIndex = 0;
      if (underPriorityLevel.HasValue)
      {
         while (elementIndex < _layoutElements.Count && _layoutElements[elementIndex].Priority >= underPriorityLevel.Value)
         {
            elementIndex++;
         }
      }
      float? minValue = null;
      float? preferredValue = null;
      float? flexibleValue = null;
      int? minPriority = null;
      int? preferredPriority = null;
      int? flexiblePriority = null;
      int? lastPriority = null;
      for (; elementIndex < _layoutElements.Count; elementIndex++)
      {
         ILayoutElement layoutElement = _layoutElements[elementIndex];
         int priority = layoutElement.Priority;
         if (minValue.HasValue && preferredValue.HasValue && flexibleValue.HasValue && priority != lastPriority)
         {
            break;
         }
         layoutElement.EnsureValidMetrics(direction);
         float? newMin;
         float? newPreferred;
         float? newFlexible;
         switch (direction)
         {
            case LayoutDirection.Horizontal:
               newMin = layoutElement.MinWidth;
               newPreferred = layoutElement.PreferredWidth;
               newFlexible = layoutElement.FlexibleWidth;
               break;
            case LayoutDirection.Vertical:
               newMin = layoutElement.MinHeight;
               newPreferred = layoutElement.PreferredHeight;
               newFlexible = layoutElement.FlexibleHeight;
               break;
            default:
               throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString());
         }
         // Example: priorities 2, 2, 1 with MinWidth 10, 15, 30 give min 15; the priority 1 value
         // is ignored because a priority 2 value was already taken.
         UpdateMetric(ref minValue, newMin, ref minPriority, priority);
         UpdateMetric(ref preferredValue, newPreferred, ref preferredPriority, priority);
         UpdateMetric(ref flexibleValue, newFlexible, ref flexiblePriority, priority);
         lastPriority = priority;
      }
      float rawRectTransformSize = GetRawRectTransformSize(direction);
      return new LayoutMetrics
      {
         min = (minValue ?? rawRectTransformSize),
         preferred = MathX.Max(minValue.GetValueOrDefault(rawRectTransformSize), preferredValue ?? rawRectTransformSize),
         flexible = (flexibleValue ?? 0f)
      };
   }

   /// <summary>
   /// Ignores null or invalid values and any value from a lower priority than the one taken;
   /// otherwise adopts the first value with its priority and keeps the larger one after that. A
   /// null currentPriority compares false, so the first valid value is always adopted.
   /// </summary>
   private static void UpdateMetric(ref float? mainValue, float? newValue, ref int? currentPriority, int priority)
   {
      if (newValue.HasValue && MathX.IsValid(newValue.Value))
      {
         if (currentPriority > priority)
         {
            return;
         }
         if (!mainValue.HasValue)
         {
            if (newValue.HasValue)
            {
               mainValue = newValue;
               currentPriority = priority;
            }
         }
         else if (newValue.HasValue)
         {
            mainValue = MathX.Max(mainValue.Value, newValue.Value);
         }
      }
   }

   /// <summary>
   /// Returns the cached metrics while valid; otherwise marks them valid, recomputes over all
   /// elements and caches the result until InvalidateMetrics clears the flag.
   /// </summary>
   public LayoutMetrics GetMetrics(LayoutDirection direction)
   {
      if (MetricsValid(direction))
      {
         switch (direction)
         {
            case LayoutDirection.Horizontal:
               return _horizontalMetrics;
            case LayoutDirection.Vertical:
               return _verticalMetrics;
         }
      }
      MarkMetricsValid(direction);
      LayoutMetrics result = ComputeMetrics(direction, null);
      switch (direction)
      {
         case LayoutDirection.Horizontal:
            _horizontalMetrics = result;
            break;
         case LayoutDirection.Vertical:
            _verticalMetrics = result;
            break;
      }
      return result;
   }

   /// <summary>
   /// Alternate merge rule: an empty value takes the new value and priority, and later values merge
   /// by max only at that same priority.
   /// </summary>
   private static void UpdateMetric(ref float? currentValue, ref int currentPriority, float? newValue, int newPriority)
   {
      if (!currentValue.HasValue)
      {
         currentValue = newValue;
         currentPriority = newPriority;
      }
      else if (currentPriority == newPriority && newValue.HasValue)
      {
         currentValue = MathX.Max(currentValue.Value, newValue.Value);
      }
   }

   public LayoutMetrics GetHorizontalMetrics()
   {
      return GetMetrics(LayoutDirection.Horizontal);
   }

   public LayoutMetrics GetVerticalMetrics()
   {
      return GetMetrics(LayoutDirection.Vertical);
   }

   /// <summary>
   /// Invalidates both axes and, while a parent layout drives this rect, tells the parent that all
   /// metrics changed.
   /// </summary>
   private void AllMetricsChanged()
   {
      InvalidateMetrics(LayoutDirection.Horizontal);
      InvalidateMetrics(LayoutDirection.Vertical);
      if (IsRectDriven)
      {
         RectParent?.MetricsChanged((LayoutMetric)(-1));
      }
   }

   /// <summary>
   /// Public entry for a layout element reporting its own change; throws if the element is not in
   /// this transform's list.
   /// </summary>
   public void MetricsChanged(LayoutMetric metrics, ILayoutElement element)
   {
      int elementIndex = _layoutElements.IndexOf(element);
      if (elementIndex < 0)
      {
         throw new Exception($"Element doesn't belong to this RectTrasnform. Element:\n{element}\nRectTransform:\n{this}");
      }
      MetricsChanged(metrics, elementIndex);
   }

   /// <summary>
   /// Starts past the last element, so every element takes part in filtering.
   /// </summary>
   private void MetricsChanged(LayoutMetric metrics)
   {
      MetricsChanged(metrics, _layoutElements.Count);
   }

   /// <summary>
   /// Propagates a metric change. With no metrics cached on either axis nothing happens. Otherwise
   /// the change passes backwards through FilterChangedMetrics of the elements ahead of the
   /// reporter's priority group, the result being taken at priority boundaries and at the first
   /// element; an empty result stops here. What remains invalidates the matching axes and, while
   /// driven, goes to the parent.
   /// </summary>
   private void MetricsChanged(LayoutMetric metrics, int index)
   {
      if (!AnyMetricsValid)
      {
         return;
      }
      if (_layoutElements.Count > 0)
      {
         // Steps back past the reporter's own priority group. Example: priorities 3, 2, 2 with
         // index 2 leave index 0.
         if (index < _layoutElements.Count)
         {
            int priority = _layoutElements[index].Priority;
            do
            {
               index--;
               if (index < 0)
               {
                  break;
               }
            }
            while (_layoutElements[index].Priority == priority);
         }
         else
         {
            index--;
         }
         int? groupPriority = null;
         LayoutMetric layoutMetric = LayoutMetric.None;
         for (; index >= 0; index--)
         {
            ILayoutElement layoutElement = _layoutElements[index];
            layoutMetric |= layoutElement.FilterChangedMetrics(metrics);
            int elementPriority = layoutElement.Priority;
            int? currentPriority = groupPriority;
            if (elementPriority != currentPriority.GetValueOrDefault() || !currentPriority.HasValue || index == 0)
            {
               metrics = layoutMetric;
               layoutMetric = LayoutMetric.None;
               groupPriority = layoutElement.Priority;
            }
         }
      }
      if (metrics == 0)
      {
         return;
      }
      if ((metrics & LayoutMetric.ALL_Width) != 0)
      {
         InvalidateMetrics(LayoutDirection.Horizontal);
      }
      if ((metrics & LayoutMetric.ALL_Height) != 0)
      {
         InvalidateMetrics(LayoutDirection.Vertical);
      }
      if (IsRectDriven)
      {
         RectParent?.MetricsChanged(metrics);
      }
   }

   /// <summary>
   /// Clears one axis's metric validity and, while driven, tells the parent's layout controller.
   /// Already invalid metrics return early, so the parent hears once until the metrics are
   /// recomputed.
   /// </summary>
   private void InvalidateMetrics(LayoutDirection direction)
   {
      switch (direction)
      {
         case LayoutDirection.Horizontal:
            if (!HorizontalMetricsValid)
            {
               return;
            }
            ClearHorizontalMetricsValid();
            break;
         case LayoutDirection.Vertical:
            if (!VerticalMetricsValid)
            {
               return;
            }
            ClearVerticalMetricsValid();
            break;
         default:
            throw new ArgumentOutOfRangeException("direction", "Direction: " + direction.ToString());
      }
      if (IsRectDriven)
      {
         RectParent?._layoutController?.ChildMetricsInvalidated(direction);
      }
   }

   /// <summary>
   /// Clears one axis's layout validity and walks up through driven ancestors. forceUpdate applies
   /// only to this call; the parent calls are unforced, so the walk stops at the first ancestor
   /// already invalid. Other direction values skip the clearing but still propagate.
   /// </summary>
   public void InvalidateLayout(LayoutDirection direction, bool forceUpdate = false)
   {
      switch (direction)
      {
         case LayoutDirection.Horizontal:
            if (!HorizontalLayoutValid && !forceUpdate)
            {
               return;
            }
            ClearHorizontalLayoutValid();
            break;
         case LayoutDirection.Vertical:
            if (!VerticalLayoutValid && !forceUpdate)
            {
               return;
            }
            ClearVerticalLayoutValid();
            break;
      }
      if (IsRectDriven)
      {
         RectParent?.InvalidateLayout(direction);
      }
   }

   /// <summary>
   /// Converts along the parent chain, applying the root's conversion first.
   /// </summary>
   public float2 RootPointToLocal(float2 rootPoint)
   {
      if (_parent != null)
      {
         rootPoint = _parent.RootPointToLocal(rootPoint);
      }
      return ParentPointToLocal(rootPoint);
   }

   /// <summary>
   /// Collects the transforms under a point, converting it to local space at each level. A point
   /// outside the bounding rect prunes the subtree, and a mask prunes unless the point is in its
   /// committed rect and hits its graphic. Children go last to first, before this transform, so
   /// later children and deeper transforms come ahead of their parents. A transform is added when
   /// its graphic is hit or, with no graphic, when its controller is an interaction target.
   /// </summary>
   public void GetIntersectingTransforms(float2 point, List<RectTransform> transforms)
   {
      point = ParentPointToLocal(point);
      if (!_boundingRect.IsPointInside(ref point))
      {
         return;
      }
      if (IsMask)
      {
         if (_graphic == null || !_commitedRect.IsPointInside(ref point) || !_graphic.IsPointInside(in point))
         {
            return;
         }
      }
      for (int childIndex = _children.Count - 1; childIndex >= 0; childIndex--)
      {
         _children[childIndex].GetIntersectingTransforms(point, transforms);
      }
      if (_commitedRect.IsPointInside(ref point) && ((_graphic != null && _graphic.IsPointInside(in point)) || (_graphic == null && _controller != null && _controller.InteractionTarget)))
      {
         transforms.Add(this);
      }
   }

   /// <summary>
   /// Finds the matching component nearest to a point by committed-rect distance across the
   /// subtree. Ties keep the earlier result, so this transform beats its children and earlier
   /// children beat later ones.
   /// </summary>
   public DistanceResult<T> FindNearest<T>(float2 point, Predicate<T> filter = null) where T : class
   {
      point = ParentPointToLocal(point);
      T componentInSelf = Slot.GetComponent(filter);
      DistanceResult<T> result = new DistanceResult<T>(null, float.MaxValue);
      if (componentInSelf != null)
      {
         float distance = _commitedRect.Distance(ref point);
         result = new DistanceResult<T>(componentInSelf, distance);
      }
      for (int i = 0; i < _children.Count; i++)
      {
         DistanceResult<T> distanceResult = _children[i].FindNearest(point, filter);
         if (distanceResult.distance < result.distance)
         {
            result = distanceResult;
         }
      }
      return result;
   }

   private static int RectComparison(RectTransform a, RectTransform b)
   {
      return a._index.CompareTo(b._index);
   }

   /// <summary>
   /// Higher Priority sorts first; equal priorities fall back to ascending ReferenceID, so the
   /// order is fully determined.
   /// </summary>
   private static int LayoutElementComparison(ILayoutElement a, ILayoutElement b)
   {
      int priorityComparison = a.Priority.CompareTo(b.Priority);
      if (priorityComparison != 0)
      {
         return -priorityComparison;
      }
      return a.ReferenceID.CompareTo(b.ReferenceID);
   }

   private static bool HasRegisteredCanvas(RectTransform r)
   {
      return r._registeredCanvas != null;
   }

   /// <summary>
   /// Full-width band at the top, with size and offset as fractions of the parent height. Example:
   /// size 0.1, offset 0.05 give y anchors 0.85 to 0.95.
   /// </summary>
   public void SetProportionalHeader(float size, float offset = 0f)
   {
      AnchorMin.Value = new float2(0f, 1f - size - offset);
      AnchorMax.Value = new float2(1f, 1f - offset);
      OffsetMin.Value = float2.Zero;
      OffsetMax.Value = float2.Zero;
   }

   /// <summary>
   /// Full-width band at the bottom. Example: size 0.2, offset 0.1 give y anchors 0.1 to 0.3.
   /// </summary>
   public void SetProportionalFooter(float size, float offset = 0f)
   {
      AnchorMin.Value = new float2(0f, offset);
      AnchorMax.Value = new float2(1f, offset + size);
      OffsetMin.Value = float2.Zero;
      OffsetMax.Value = float2.Zero;
   }

   /// <summary>
   /// Full-height band at the left edge. Example: size 0.25, offset 0 span x 0 to 0.25.
   /// </summary>
   public void SetProportionalLeft(float size, float offset = 0f)
   {
      AnchorMin.Value = new float2(offset, 0f);
      AnchorMax.Value = new float2(offset + size, 1f);
      OffsetMin.Value = float2.Zero;
      OffsetMax.Value = float2.Zero;
   }

   /// <summary>
   /// Full-height band at the right edge. Example: size 0.25, offset 0.05 span x 0.7 to 0.95.
   /// </summary>
   public void SetProportionalRight(float size, float offset = 0f)
   {
      AnchorMin.Value = new float2(1f - size - offset, 0f);
      AnchorMax.Value = new float2(1f - offset, 1f);
      OffsetMin.Value = float2.Zero;
      OffsetMax.Value = float2.Zero;
   }

   /// <summary>
   /// Full-width strip of fixed height on one anchor line, with negated offsets so distances count
   /// downward. Example: anchor 1, min 10, max 40 give y offsets -40 to -10, a 30-unit strip
   /// starting 10 below the top.
   /// </summary>
   public void SetFixedVertical(float minVertical, float maxVertical, float anchor)
   {
      AnchorMin.Value = new float2(0f, anchor);
      AnchorMax.Value = new float2(1f, anchor);
      OffsetMin.Value = new float2(0f, 0f - maxVertical);
      OffsetMax.Value = new float2(0f, 0f - minVertical);
   }

   /// <summary>
   /// Full-height strip of fixed width on one anchor line, with offsets used as given. Example:
   /// anchor 0, 10 to 60 span 50 units starting 10 in from the left edge.
   /// </summary>
   public void SetFixedHorizontal(float minHorizontal, float maxHorizontal, float anchor)
   {
      AnchorMin.Value = new float2(anchor, 0f);
      AnchorMax.Value = new float2(anchor, 1f);
      OffsetMin.Value = new float2(minHorizontal, 0f);
      OffsetMax.Value = new float2(maxHorizontal, 0f);
   }

   public void AddFixedPadding(float padding)
   {
      AddFixedPadding(padding, padding, padding, padding);
   }

   public void AddFixedHorizontalPadding(float padding)
   {
      AddFixedPadding(0f, padding, 0f, padding);
   }

   public void AddFixedVerticalPadding(float padding)
   {
      AddFixedPadding(padding, 0f, padding, 0f);
   }

   /// <summary>
   /// These overloads put the anchor at the origin.
   /// </summary>
   public void SetFixedRect(IntRect rect)
   {
      SetFixedRect(rect, float2.Zero);
   }

   public void SetFixedRect(IntRect rect, float2 anchor)
   {
      SetFixedRect((Rect)rect, in anchor);
   }

   public void SetFixedRect(Rect rect)
   {
      SetFixedRect(rect, float2.Zero);
   }

   public void AddProportionalPadding(float padding)
   {
      AddProportionalPadding(padding, padding, padding, padding);
   }

   /// <summary>
   /// Collapses both anchors to one point, so the rect keeps its size whatever the parent's; the
   /// rect's extents become the offsets from that point.
   /// </summary>
   public void SetFixedRect(Rect rect, in float2 anchor)
   {
      AnchorMin.Value = anchor;
      AnchorMax.Value = anchor;
      OffsetMin.Value = rect.ExtentMin;
      OffsetMax.Value = rect.ExtentMax;
   }

   /// <summary>
   /// Sets only the anchors, leaving offsets alone, with size as a fraction of the parent. Example:
   /// centered size.x 0.5 spans x 0.25 to 0.75; Right with 0.3 spans 0.7 to 1.
   /// </summary>
   public void SetProportionalRect(float2 size, Alignment alignment)
   {
      LayoutHorizontalAlignment horizontalLayout = alignment.GetHorizontalLayout();
      LayoutVerticalAlignment verticalLayout = alignment.GetVerticalLayout();
      float minX;
      float maxX;
      switch (horizontalLayout)
      {
         case LayoutHorizontalAlignment.Left:
            minX = 0f;
            maxX = size.x;
            break;
         case LayoutHorizontalAlignment.Right:
            minX = 1f - size.x;
            maxX = 1f;
            break;
         default:
         {
            float halfWidth = size.x * 0.5f;
            minX = 0.5f - halfWidth;
            maxX = 0.5f + halfWidth;
            break;
         }
      }
      float maxY;
      float minY;
      switch (verticalLayout)
      {
         case LayoutVerticalAlignment.Top:
            maxY = 1f;
            minY = 1f - size.y;
            break;
         case LayoutVerticalAlignment.Bottom:
            maxY = size.y;
            minY = 0f;
            break;
         default:
         {
            float halfHeight = size.y * 0.5f;
            maxY = 0.5f + halfHeight;
            minY = 0.5f - halfHeight;
            break;
         }
      }
      AnchorMin.Value = new float2(minX, minY);
      AnchorMax.Value = new float2(maxX, maxY);
   }

   public void DebugRectBox(colorX color, float duration = 0f)
   {
      DebugRectBox(LocalComputeRect, color, duration);
   }

   /// <summary>
   /// Draws a thin translucent box in world space by mapping the rect's center and size through the
   /// canvas slot, so it needs a registered canvas.
   /// </summary>
   public void DebugRectBox(Rect rect, colorX color, float duration = 0f)
   {
      float3 center = rect.Center;
      float3 point = Canvas.Slot.LocalPointToGlobal(in center);
      float3 size = rect.size;
      float3 scale = Canvas.Slot.LocalScaleToGlobal(in size);
      Debug.Box(in point, new float3(scale.xy, 0.01f), color.SetA(0.73f), floatQ.Identity, duration);
   }

   /// <summary>
   /// Builds the standard inspector, then attaches a helper component targeting this transform
   /// whose computed rect and bounds drive two text lines.
   /// </summary>
   public void BuildInspectorUI(UIBuilder ui)
   {
      WorkerInspector.BuildInspectorUI(this, ui);
      RectTransformComputedProperties rectTransformComputedProperties = ui.Current.AttachComponent<RectTransformComputedProperties>();
      rectTransformComputedProperties.Rect.Target = this;
      MultiValueTextFormatDriverHelper.DriveFormatted(ui.Text((LocaleString)"").Content, "Rect: {0}", new IField[1] { rectTransformComputedProperties.LocalComputeRect });
      MultiValueTextFormatDriverHelper.DriveFormatted(ui.Text((LocaleString)"").Content, "Bounds: {0}", new IField[1] { rectTransformComputedProperties.BoundingRect });
   }

   public override string ToString()
   {
      return $"RectTransform: {Slot.Name}, Anchor Min: {AnchorMin} Max: {AnchorMax}, Offset Min: {OffsetMin} Max: {OffsetMax}";
   }

   /// <summary>
   /// Converts data saved at type version 0 after loading by mirroring the Y axis: anchors become 1
   /// - y and offsets are negated, with min and max swapped so min stays below max. Example: y
   /// anchors 0 to 0.2 become 0.8 to 1, y offsets -5 to 20 become -20 to 5.
   /// </summary>
   protected override void OnLoading(DataTreeNode node, LoadControl control)
   {
      base.OnLoading(node, control);
      if (control.GetTypeVersion(GetType()) == 0)
      {
         control.OnLoaded(this, delegate
         {
            float2 anchorMin = AnchorMin.Value;
            float2 anchorMax = AnchorMax.Value;
            float2 offsetMin = OffsetMin.Value;
            float2 offsetMax = OffsetMax.Value;
            AnchorMin.Value = new float2(anchorMin.x, 1f - anchorMax.y);
            AnchorMax.Value = new float2(anchorMax.x, 1f - anchorMin.y);
            OffsetMin.Value = new float2(offsetMin.x, 0f - offsetMax.y);
            OffsetMax.Value = new float2(offsetMax.x, 0f - offsetMin.y);
         });
      }
   }
}
