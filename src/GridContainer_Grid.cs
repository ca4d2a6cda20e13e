/*
 * Lays out facets on an integer cell grid. Placing a facet creates a nested canvas slot under
 * ContentRoot with a fixed rect for its cell rectangle. Picking a facet destroys that slot. The
 * stored last-calculated geometry lets RecalculateFacets read each facet's cells using the old
 * sizes and then position them with the new ones. A placement made before the container is ready
 * is parked under FacetsRoot and retried later. Presets can be added from a rect string, inserted
 * by a search from a start point, or reused when one already exists.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public partial class GridContainer
{
	/// <summary>
	/// Ready once both the local compute rect and the global rect are non-default.
	/// </summary>
	public bool IsReady => RectTransform.LocalComputeRect != default(Rect) && CurrentGlobalRect != default(Rect);

	public bool HasLastCalculatedData => _lastCalculatedCenteringOffset.Value.HasValue && _lastCalculatedCellSize.Value.HasValue && _lastCalculatedPadding.Value.HasValue;

	public float2 CenteringOffset => ComputeCenteringOffsetForRect(RectTransform.LocalComputeRect.size);

	public void ClearLastCalculatedData()
	{
		_lastCalculatedCenteringOffset.Value = null;
		_lastCalculatedCellSize.Value = null;
		_lastCalculatedPadding.Value = null;
	}

	public void ComputeLastDataForRect(in float2 rectSize)
	{
		_lastCalculatedCenteringOffset.Value = ComputeCenteringOffsetForRect(in rectSize);
		_lastCalculatedCellSize.Value = ComputeActualSizeForRect(in rectSize);
		_lastCalculatedPadding.Value = Padding.Value;
	}

	public int2 GridSize => ComputeGridSizeForRect(RectTransform.LocalComputeRect.size);

	public float2 ActualCellSize => ComputeActualSizeForRect(RectTransform.LocalComputeRect.size);

	protected override bool AllowCustomSizing => true;

	protected override float CustomSizingThreshold => ActualCellSize.Magnitude * 0.5f;

	protected override void OnAttach()
	{
		base.OnAttach();
	}

	/// <summary>
	/// Cells are read from the stored old geometry and then re-applied under the current one, so
	/// facets keep their cells when the container resizes. rects is indexed in child order,
	/// skipping children without a RectTransform, so it must hold one rect per such child. The
	/// current geometry is stored afterwards for the next call.
	/// </summary>
	public void RecalculateFacets()
	{
		float2 cellSize = ActualCellSize;
		if (HasLastCalculatedData)
		{
			List<IntRect> rects = Pool.BorrowList<IntRect>();
			GetCurrentRects(rects, _lastCalculatedCellSize.Value.Value, _lastCalculatedCenteringOffset.Value.Value, _lastCalculatedPadding.Value.Value, null);
			int rec = 0;
			foreach (Slot child in ContentRoot.Slot.Children)
			{
				if (child.GetComponent<RectTransform>() is RectTransform rect)
				{
					rect.SetFixedRect(ToVisualRect(rects[rec++]));
					child.GetComponent<NestedCanvas>()?.TargetCanvas.Target?.Slot?.GetComponentInParents<Facet>()?.UpdatePlacedSize(this, child.GetComponent<NestedCanvas>());
				}
			}
			Pool.Return(ref rects);
		}
		_lastCalculatedCellSize.Value = cellSize;
		_lastCalculatedPadding.Value = Padding.Value;
		_lastCalculatedCenteringOffset.Value = CenteringOffset;
	}

	protected override IGrabbable PickFacetAtPoint(float2 point)
	{
		var placedFacet = GetFacetAtPoint(point);
		if (placedFacet.facet == null)
		{
			return null;
		}
		IGrabbable grabbable = placedFacet.facet.Pick();
		if (grabbable == null)
		{
			return null;
		}
		// The nested canvas slot is destroyed only after Pick succeeds, so a null grabbable leaves
		// the facet placed.
		placedFacet.nestedCanvas.Slot.Destroy();
		return grabbable;
	}

	protected override void EndFacetPlacementPreview(Facet facet)
	{
		ClearVisualization();
	}

	public void PlaceFacet(Facet facet, IntRect placement)
	{
		if (!IsReady)
		{
			// Parks the facet under FacetsRoot and retries one extra update after the container
			// becomes ready.
			facet.Slot.Parent = FacetsRoot.Target;
			StartTask(async () =>
			{
				while (!IsReady)
				{
					await default(NextUpdate);
				}
				await default(NextUpdate);
				PlaceFacet(facet, placement);
			});
			return;
		}
		Slot nestedSlot = ContentRoot.Slot.AddSlot("Nested Canvas for " + facet.ItemName);
		RectTransform nestedRectT = nestedSlot.AttachComponent<RectTransform>();
		NestedCanvas nestedCanvas = nestedSlot.AttachComponent<NestedCanvas>();
		Rect vRect = ToVisualRect(placement);
		nestedRectT.SetFixedRect(vRect);
		facet.Place(this, nestedCanvas);
	}

	/// <summary>
	/// Adds one row on top within canvasHeight without overlapping rects. For example, y 2 with
	/// height 3 is refused on a height-5 canvas, because 2+3 reaches the edge.
	/// </summary>
	private static bool TryGrowUp(ref IntRect rect, int canvasHeight, List<IntRect> rects)
	{
		if (rect.height + rect.y >= canvasHeight)
		{
			return false;
		}
		IntRect expanded = new IntRect(rect.x, rect.y, rect.width, rect.height + 1);
		if (IntersectsAny(expanded, rects))
		{
			return false;
		}
		rect = expanded;
		return true;
	}

	/// <summary>
	/// Moves x one cell left and widens by one, so the right edge stays put. The move is refused at
	/// x 0.
	/// </summary>
	private static bool TryGrowLeft(ref IntRect rect, List<IntRect> rects)
	{
		if (rect.x <= 0)
		{
			return false;
		}
		IntRect expanded = new IntRect(rect.x - 1, rect.y, rect.width + 1, rect.height);
		if (IntersectsAny(expanded, rects))
		{
			return false;
		}
		rect = expanded;
		return true;
	}

	/// <summary>
	/// Widens by one cell to the right, refused once x+width reaches canvasWidth.
	/// </summary>
	private static bool TryGrowRight(ref IntRect rect, int canvasWidth, List<IntRect> rects)
	{
		if (rect.width + rect.x >= canvasWidth)
		{
			return false;
		}
		IntRect rect2 = new IntRect(rect.x, rect.y, rect.width + 1, rect.height);
		if (IntersectsAny(rect2, rects))
		{
			return false;
		}
		rect = rect2;
		return true;
	}

	/// <summary>
	/// Moves y one lower and adds a row, so the upper edge stays put. The move is refused at y 0.
	/// </summary>
	private static bool TryGrowDown(ref IntRect rect, List<IntRect> rects)
	{
		if (rect.y <= 0)
		{
			return false;
		}
		IntRect rect2 = new IntRect(rect.x, rect.y - 1, rect.width, rect.height + 1);
		if (IntersectsAny(rect2, rects))
		{
			return false;
		}
		rect = rect2;
		return true;
	}

	/// <summary>
	/// rects must not contain the rect being grown, or the expansion would overlap itself.
	/// </summary>
	private static bool IntersectsAny(IntRect rect, List<IntRect> rects)
	{
		foreach (IntRect rect2 in rects)
		{
			if (rect.Intersects(rect2))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Converts with a zero offset, then clamps against canvasSize with a one-cell size.
	/// </summary>
	private int2 ComputeGridPoint(in float2 point, in int2 canvasSize)
	{
		int2 rounded = ComputeGridPointUnclamped(default(float2), in point);
		return ClampGridPoint(rounded, int2.One, in canvasSize);
	}

	/// <summary>
	/// Floors each component, so (1.7, -0.2) becomes (1, -1).
	/// </summary>
	private int2 RoundPoint(in float2 p)
	{
		return new int2(MathX.FloorToInt(p.x), MathX.FloorToInt(p.y));
	}

	private void GetCurrentRects(List<IntRect> rects, List<string>? names = null)
	{
		GetCurrentRects(rects, ActualCellSize, CenteringOffset, (float2)Padding, names);
	}

	public T AddFacet<T>(string rectStr) where T : FacetPreset, new()
	{
		IntRect rect = IntRect.Parse(rectStr);
		return AddFacet<T>(rect);
	}

	public T AddFacet<T>(IntRect placement) where T : FacetPreset, new()
	{
		// The preset is created on a new slot named after its type before its facet is placed.
		T preset = World.AddSlot(typeof(T).Name).AttachComponent<T>();
		PlaceFacet(preset.Facet, placement);
		return preset;
	}

	public T GetFacetOrAdd<T>(string rectStr) where T : FacetPreset, new()
	{
		// Returns the first preset of type T under FacetsRoot, ignoring rectStr when one exists.
		if (FacetsRoot.Target.GetComponentInChildren<T>() is T facet)
		{
			return facet;
		}
		return AddFacet<T>(rectStr);
	}

	public T TryInsertFacet<T>(int2 startPoint, int2 searchDirection, bool verticalFirst, int2? overrideSize = null) where T : FacetPreset, new()
	{
		Slot presetSlot = World.AddSlot(typeof(T).Name);
		T preset = presetSlot.AttachComponent<T>();
		// When no placement is found, the new preset slot is destroyed and null is returned.
		IntRect? placement = FindInsertionPlacement(preset.Facet, startPoint, searchDirection, verticalFirst, overrideSize);
		if (placement == null)
		{
			presetSlot.Destroy();
			return null;
		}
		PlaceFacet(preset.Facet, placement.Value);
		return preset;
	}

	public void DestroyAllFacets()
	{
		ContentRoot.Slot.DestroyChildren();
		FacetsRoot.Target.DestroyChildren();
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Copy facet layout to the clipboard", CopyFacetLayout);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CopyFacetLayout(IButton button, ButtonEventData eventData)
	{
		// Rects and names are paired by index, giving one line per facet in the form name - rect.
		List<IntRect> rects = new List<IntRect>();
		List<string> names = new List<string>();
		GetCurrentRects(rects, names);
		System.Text.StringBuilder strBldr = new System.Text.StringBuilder();
		for (int i = 0; i < rects.Count; i++)
		{
			strBldr.AppendLine($"{names[i]} - {rects[i].ToString()}");
		}
		InputInterface.Clipboard.SetText(strBldr.ToString());
		button.LabelText = "Copied!";
	}
}
