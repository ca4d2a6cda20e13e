using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;
using static FenrefenEngine.UIX.Canvas;

#nullable enable

namespace FenrefenEngine;

/// <summary>
/// The grid's geometry: cells of ActualCellSize with Padding between them, centered in the
/// container's rect. Grid points count cells from the rect's bottom left corner.
/// </summary>
public partial class GridContainer
{
	/// <summary>
	/// A set CellCount divides the rect into that many cells; otherwise a set CellSize fits as many
	/// cells as the rect holds; with neither the whole rect is one cell.
	/// </summary>
	private float2 ComputePitchForRect(in float2 rectSize)
	{
		if (CellCount.Value is int2 count)
		{
			return rectSize / (float2)MathX.Max(count, 1);
		}
		if (CellSize.Value is float2 size)
		{
			return size + Padding.Value;
		}
		return rectSize;
	}

	public int2 ComputeGridSizeForRect(in float2 rectSize)
	{
		if (CellCount.Value is int2 count)
		{
			return MathX.Max(count, 1);
		}
		float2 pitch = ComputePitchForRect(in rectSize);
		return MathX.Max(MathX.FloorToInt(rectSize / pitch + EXTENT_TOLERANCE), 1);
	}

	public float2 ComputeActualSizeForRect(in float2 rectSize)
	{
		return ComputePitchForRect(in rectSize) - Padding.Value;
	}

	public float2 ComputeCenteringOffsetForRect(in float2 rectSize)
	{
		float2 pitch = ComputePitchForRect(in rectSize);
		return (rectSize - (float2)ComputeGridSizeForRect(in rectSize) * pitch) * 0.5f;
	}

	private static Rect ToVisualRect(in IntRect rect, in float2 cellSize, in float2 centeringOffset, in float2 padding)
	{
		float2 pitch = cellSize + padding;
		return new Rect(centeringOffset + (float2)rect.position * pitch + padding * 0.5f, (float2)rect.size * pitch - padding);
	}

	private static IntRect FromVisualRect(in Rect rect, in float2 cellSize, in float2 centeringOffset, in float2 padding)
	{
		float2 pitch = cellSize + padding;
		int2 position = MathX.RoundToInt((rect.position - centeringOffset - padding * 0.5f) / pitch);
		int2 size = MathX.RoundToInt((rect.size + padding) / pitch);
		return new IntRect(in position, in size);
	}

	public Rect ToVisualRect(IntRect rect)
	{
		return ToVisualRect(in rect, ActualCellSize, CenteringOffset, Padding.Value);
	}

	/// <summary>
	/// The cell under a point given in the container's coordinates, shifted by offset cells.
	/// </summary>
	private int2 ComputeGridPointUnclamped(in float2 offset, in float2 point)
	{
		float2 pitch = ActualCellSize + Padding.Value;
		return RoundPoint((point - CenteringOffset) / pitch + offset);
	}

	/// <summary>
	/// Keeps a rect of the given size at the point inside the grid.
	/// </summary>
	private static int2 ClampGridPoint(int2 point, int2 size, in int2 canvasSize)
	{
		return MathX.Clamp(point, int2.Zero, MathX.Max(canvasSize - size, 0));
	}

	/// <summary>
	/// Reads back the cells of every placed panel (the fixed rects PlaceFacet gave them) with the
	/// given geometry, and their names when a list is given.
	/// </summary>
	private void GetCurrentRects(List<IntRect> rects, float2 cellSize, float2 centeringOffset, float2 padding, List<string>? names)
	{
		foreach (Slot child in ContentRoot.Slot.Children)
		{
			if (child.GetComponent<RectTransform>() is RectTransform rect)
			{
				rects.Add(FromVisualRect(new Rect(rect.OffsetMin.Value, rect.OffsetMax.Value - rect.OffsetMin.Value), in cellSize, in centeringOffset, in padding));
				names?.Add(GetPlacedFacet(child).facet?.ItemName ?? child.Name);
			}
		}
	}

	private static PlacedFacet GetPlacedFacet(Slot holder)
	{
		NestedCanvas nested = holder.GetComponent<NestedCanvas>();
		return new PlacedFacet(nested?.TargetCanvas.Target?.Slot?.GetComponentInParents<Facet>(), nested);
	}

	/// <summary>
	/// The cells a facet takes: its current size, or else its first preferred size, rounded up.
	/// </summary>
	private int2 GetFacetCells(Facet facet, float2? forceSize)
	{
		float2 size = forceSize ?? facet.CurrentSize;
		if (size == float2.Zero && facet.PreferredSizes.Count > 0)
		{
			size = facet.PreferredSizes[0];
		}
		float2 pitch = ActualCellSize + Padding.Value;
		return MathX.Clamp(MathX.CeilToInt((size + Padding.Value) / pitch - EXTENT_TOLERANCE), int2.One, GridSize);
	}

	/// <summary>
	/// Walks from the start point along the search direction (the vertical axis first when asked,
	/// then the other), returning the first free rect inside the grid.
	/// </summary>
	private IntRect? FindInsertionPlacement(Facet facet, int2 startPoint, int2 searchDirection, bool verticalFirst, int2? overrideSize)
	{
		int2 gridSize = GridSize;
		int2 size = overrideSize ?? GetFacetCells(facet, null);
		List<IntRect> rects = Pool.BorrowList<IntRect>();
		GetCurrentRects(rects);
		int2 step = new int2(searchDirection.x == 0 ? 1 : searchDirection.x, searchDirection.y == 0 ? 1 : searchDirection.y);
		IntRect? found = null;
		int outerCount = verticalFirst ? gridSize.x : gridSize.y;
		int innerCount = verticalFirst ? gridSize.y : gridSize.x;
		for (int o = 0; o < outerCount && found == null; o++)
		{
			for (int i = 0; i < innerCount; i++)
			{
				int2 p = verticalFirst ? startPoint + new int2(o * step.x, i * step.y) : startPoint + new int2(i * step.x, o * step.y);
				IntRect candidate = new IntRect(in p, in size);
				if (p.x < 0 || p.y < 0 || p.x + size.x > gridSize.x || p.y + size.y > gridSize.y)
				{
					continue;
				}
				if (!IntersectsAny(candidate, rects))
				{
					found = candidate;
					break;
				}
			}
		}
		Pool.Return(ref rects);
		return found;
	}

	/// <summary>
	/// Inserts a facet searching from a corner or edge given as a fraction of the grid (1, 0 is the
	/// bottom right). With wrap the search runs along a row and wraps to the next; without, it runs
	/// along a column first.
	/// </summary>
	public T TryInsertFacet<T>(float2 normalizedStart, int2 searchDirection, bool wrap, int2? overrideSize = null) where T : FacetPreset, new()
	{
		int2 size = overrideSize ?? int2.One;
		int2 start = MathX.RoundToInt(normalizedStart * (float2)MathX.Max(GridSize - size, 0));
		return TryInsertFacet<T>(start, searchDirection, !wrap, overrideSize);
	}

	/// <summary>
	/// The facet's cells centered on the point, or null when they overlap a placed panel.
	/// </summary>
	private IntRect? ComputePlacement(Facet facet, float2 point, float2? forceSize)
	{
		int2 size = GetFacetCells(facet, forceSize);
		int2 position = ClampGridPoint(ComputeGridPointUnclamped((float2)size * -0.5f + 0.5f, in point), size, GridSize);
		IntRect placement = new IntRect(in position, in size);
		List<IntRect> rects = Pool.BorrowList<IntRect>();
		GetCurrentRects(rects);
		bool free = !IntersectsAny(placement, rects);
		Pool.Return(ref rects);
		return free ? placement : null;
	}

	protected override PlacedFacet GetFacetAtPoint(float2 point)
	{
		foreach (Slot child in ContentRoot.Slot.Children)
		{
			RectTransform rect = child.GetComponent<RectTransform>();
			if (rect != null && new Rect(rect.OffsetMin.Value, rect.OffsetMax.Value - rect.OffsetMin.Value).IsPointInside(in point))
			{
				return GetPlacedFacet(child);
			}
		}
		return default(PlacedFacet);
	}

	protected override Rect GetCursorRect(float2 point)
	{
		return ToVisualRect(new IntRect(ComputeGridPoint(in point, GridSize), int2.One));
	}

	/// <summary>
	/// The grid draws no preview: a facet shows where it lands once it is dropped.
	/// </summary>
	protected override void PreviewFacetPlacement(Facet facet, float2 point, InteractionData eventData, float2? forceSize = null)
	{
	}

	protected override bool PlaceFacet(Facet facet, float2 point, InteractionData eventData, float2? forceSize = null)
	{
		if (!IsReady || ComputePlacement(facet, point, forceSize) is not IntRect placement)
		{
			return false;
		}
		PlaceFacet(facet, placement);
		return true;
	}
}
