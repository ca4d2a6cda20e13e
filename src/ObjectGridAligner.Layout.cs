using Elements.Core;

namespace FenrefenEngine;

public partial class ObjectGridAligner
{
	/// <summary>
	/// Drives every item's slot to its cell: items fill rows of ItemsPerRow along RowAxis, the rows
	/// follow along ColumnAxis, and the grid sits by its two alignments. A slot eases toward its
	/// cell at LerpSpeed (the default jumps there).
	/// </summary>
	protected override void OnCommonUpdate()
	{
		int perRow = MathX.Max(1, ItemsPerRow.Value);
		int count = Items.Count;
		int rows = (count + perRow - 1) / perRow;
		float2 cell = CellSize.Value;
		float rowStart = Alignment(HorizontalAlignment.Value, MathX.Min(count, perRow) * cell.x, cell.x);
		float columnStart = Alignment(VerticalAlignment.Value, rows * cell.y, cell.y);
		for (int i = 0; i < count; i++)
		{
			Item item = Items[i];
			if (!item.PositionDrive.IsLinkValid)
			{
				continue;
			}
			float3 target = AxisOffset(rowStart + i % perRow * cell.x, RowAxis.Value) + AxisOffset(columnStart + i / perRow * cell.y, ColumnAxis.Value);
			item._intermediatePos = item._intermediateComputed ? MathX.Lerp(item._intermediatePos, target, Time.Delta * LerpSpeed.Value) : target;
			item._intermediateComputed = true;
			item.PositionDrive.Target.Value = item._intermediatePos;
		}
	}
}
