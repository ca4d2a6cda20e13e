/*
 * Scrolls a content rectangle inside a viewport by shifting its graphics chunk. The offset is
 * derived from NormalizedPosition, the content rect and the viewport rect, where the viewport is
 * ViewportOverride or else the parent rect. During layout, PrepareCompute snapshots the sync
 * values and OnPostComputeRectChildren uses those copies. OnPreSubmitChanges works from the live
 * values, caches both rects and clamps the position. OnChanges then moves the chunk slot using
 * those cached rects. OnLoading migrates version-0 data that kept the component on the viewport
 * rather than on the content.
 */
using Elements.Core;
using System;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Interaction" })]
[OldTypeName("FenrefenEngine.UI.ScrollRect", null)]
public partial class ScrollRect : UIController, IUIInteractable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IUIAxisActionReceiver
{
	// Per axis, X 0 is left and X 1 is right, while Y 0 is top and Y 1 is bottom, matching the
	// MoveTo methods. The value is clamped to 0..1 in OnPreSubmitChanges.
	public Sync<float2> NormalizedPosition;

	public Sync<LayoutHorizontalAlignment> HorizontalAlign;

	public Sync<LayoutVerticalAlignment> VerticalAlign;

	[OldName("Viewport")]
	public SyncRef<RectTransform> ViewportOverride;

	[OldName("Content")]
	[NonPersistent]
	protected SyncRef<RectTransform> __legacyContent;

	// Snapshot fields written by PrepareCompute and read by the compute-time offset path and the
	// excess-offset helpers.
	private float2 _normalizedPosition;

	private RectTransform _viewportOverride;

	private LayoutHorizontalAlignment _horizontalAlign;

	private LayoutVerticalAlignment _verticalAlign;

	// Written by OnPreSubmitChanges and read by OnChanges. They reset to default rects whenever no
	// viewport is found.
	private Rect _cachedContentRect;

	private Rect _cachedViewportRect;

	public override bool InteractionTarget => true;

	public override int Version => 1;

	// Write-only convenience that splits one alignment into the two sync fields.
	public Alignment Alignment
	{
		set
		{
			HorizontalAlign.Value = value.GetHorizontalLayout();
			VerticalAlign.Value = value.GetVerticalLayout();
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// New instances start aligned top-left.
		HorizontalAlign.Value = LayoutHorizontalAlignment.Left;
		VerticalAlign.Value = LayoutVerticalAlignment.Top;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// If there is no rect transform or graphics chunk, nothing is moved.
		Slot chunkSlot = this.RectTransform?.GraphicsChunk?.ChunkSlot;
		if (chunkSlot != null)
		{
			chunkSlot.LocalPosition = ComputeGraphicChunkOffset(NormalizedPosition.Value, _cachedContentRect, _cachedViewportRect);
		}
	}

	public override void PrepareCompute()
	{
		_normalizedPosition = NormalizedPosition;
		_viewportOverride = ViewportOverride.Target;
		_horizontalAlign = HorizontalAlign;
		_verticalAlign = VerticalAlign;
	}

	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}

	public override bool ForceGraphicChunk => true;

	// Uses the PrepareCompute snapshot, so PrepareCompute must run first. With no viewport the
	// offset stays unchanged.
	public override void OnPostComputeRectChildren()
	{
		if (ComputeRects(_viewportOverride, out var contentRect, out var viewportRect))
		{
			UpdateChunkOffset(in _normalizedPosition, contentRect, viewportRect);
		}
	}

	public override void OnPreSubmitChanges()
	{
		if (ComputeRects(ViewportOverride.Target, out _cachedContentRect, out _cachedViewportRect))
		{
			// The offset is computed from the unclamped position. For example, (1.3, -0.2) sets
			// the offset and is then stored as (1, 0).
			UpdateChunkOffset(NormalizedPosition, _cachedContentRect, _cachedViewportRect);
			float2 value = NormalizedPosition.Value;
			NormalizedPosition.Value = value.Clamp01();
		}
	}

	private void UpdateChunkOffset(in float2 position, Rect contentRect, Rect viewportRect)
	{
		float2 computeOffset = ComputeGraphicChunkOffset(position, contentRect, viewportRect);
		// Compute and committed offsets are set to the same value.
		this.RectTransform.GraphicsChunk.ComputeOffset = computeOffset;
		this.RectTransform.GraphicsChunk.ComittedOffset = computeOffset;
	}

	private bool ComputeRects(RectTransform viewportOverride, out Rect contentRect, out Rect viewportRect)
	{
		// Falls back to the parent rect when no override is set. Returns false at the root with no
		// override.
		RectTransform rectTransform = viewportOverride ?? this.RectTransform.RectParent;
		if (rectTransform == null)
		{
			contentRect = default(Rect);
			viewportRect = default(Rect);
			return false;
		}
		contentRect = this.RectTransform.LocalComputeRect;
		viewportRect = rectTransform.LocalComputeRect;
		return true;
	}

	// Maps a given offset by alignment. Horizontally, Left gives 0, Right gives the full offset
	// and any other value gives half. For example, 40 becomes 0, 40 or 20. The vertical version
	// mirrors this, with Top full and Bottom 0.
	private float GetHorizontalExcessOffset(float offset)
	{
		return _horizontalAlign switch
		{
			LayoutHorizontalAlignment.Left => 0f, 
			LayoutHorizontalAlignment.Right => offset, 
			_ => offset * 0.5f, 
		};
	}

	private float GetVerticalExcessOffset(float offset)
	{
		return _verticalAlign switch
		{
			LayoutVerticalAlignment.Top => offset, 
			LayoutVerticalAlignment.Bottom => 0f, 
			_ => offset * 0.5f, 
		};
	}

	public bool TouchExitLock => true;

	public bool TouchEnterLock => true;

	public static ScrollRect CreateScrollRect(Slot viewport, out Slot content)
	{
		// Uses Image as the viewport graphic and discards the mask and graphic outputs.
		return CreateScrollRect<Image>(viewport, out content, out var _, out var _);
	}

	public static ScrollRect CreateScrollRect<G>(Slot viewport, out Slot content, out Mask mask, out G graphic) where G : Graphic, new()
	{
		// The graphic and mask go on the viewport, and the ScrollRect goes on a new child, so the
		// viewport becomes its parent rect.
		graphic = viewport.AttachComponent<G>();
		mask = viewport.AttachComponent<Mask>();
		content = viewport.AddSlot("Content");
		return content.AttachComponent<ScrollRect>();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// The migration is deferred to the OnLoaded callback. If the legacy content was another
		// slot, it moves the component there, copies only ViewportOverride, redirects references
		// to the new component and destroys this one.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			control.OnLoaded(this, delegate
			{
				if (__legacyContent.Target?.Slot != base.Slot && __legacyContent.Target != null)
				{
					ScrollRect component = __legacyContent.Target.Slot.AttachComponent<ScrollRect>();
					component.ViewportOverride.Target = ViewportOverride.Target;
					World.ReplaceReferenceTargets(this, component);
					Destroy();
				}
			});
		}
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void MoveToTop()
	{
		// Each of these four methods sets one axis and leaves the other unchanged.
		NormalizedPosition.Value = NormalizedPosition.Value.SetY(0f);
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void MoveToBottom()
	{
		NormalizedPosition.Value = NormalizedPosition.Value.SetY(1f);
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void MoveToLeft()
	{
		NormalizedPosition.Value = NormalizedPosition.Value.SetX(0f);
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void MoveToRight()
	{
		NormalizedPosition.Value = NormalizedPosition.Value.SetX(1f);
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		NormalizedPosition = new Sync<float2>();
		HorizontalAlign = new Sync<LayoutHorizontalAlignment>();
		VerticalAlign = new Sync<LayoutVerticalAlignment>();
		ViewportOverride = new SyncRef<RectTransform>();
		__legacyContent = new SyncRef<RectTransform>();
		__legacyContent.MarkNonPersistent();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Fixed sync member order: the three inherited members first, then this class's five
		// fields.
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		case 3:
			return NormalizedPosition;
		case 4:
			return HorizontalAlign;
		case 5:
			return VerticalAlign;
		case 6:
			return ViewportOverride;
		case 7:
			return __legacyContent;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static ScrollRect __New()
	{
		return new ScrollRect();
	}
}
