/*
 * Holds the grid container's settings: optional cell count and cell size, padding, a
 * recalculate-on-resize flag, and the last computed geometry used to re-lay out facets.
 */
using FenrefenEngine.UIX;
using Elements.Core;

#nullable enable

namespace FenrefenEngine;

[Category(new string[] { "Radiant UI/Containers" })]
public partial class GridContainer : FacetContainer, ICustomInspector, IWorker, IWorldElement
{
	public enum FacetInsertSearchDirection : int
	{
		Up,
		Right,
		Down,
		Left
	}

	public const float EXTENT_TOLERANCE = 0.01f;

	public readonly Sync<bool> RecalculateOnSizeChange;

	public readonly Sync<int2?> CellCount;

	public readonly Sync<float2?> CellSize;

	public readonly Sync<float2> Padding;

	// All three start null; HasLastCalculatedData needs each of them set.
	protected readonly Sync<float2?> _lastCalculatedCenteringOffset;

	protected readonly Sync<float2?> _lastCalculatedCellSize;

	protected readonly Sync<float2?> _lastCalculatedPadding;
}
