using System;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public partial class ObjectGridAligner : AutoAddChildrenBase
{
	/// <summary>
	/// How many items in a single row (direction specified by the Row Axis), before moving to the next row.
	/// </summary>
	public Sync<int> ItemsPerRow;

	/// <summary>
	/// The size of a single cell.
	/// </summary>
	public Sync<float2> CellSize;

	/// <summary>
	/// The speed at which the items are positioned in the grid.
	/// </summary>
	public Sync<float> LerpSpeed;

	/// <summary>
	/// How should the grid first row be horizontally aligned.
	/// </summary>
	public Sync<Align> HorizontalAlignment;

	/// <summary>
	/// How should the grid first column be vertically aligned.
	/// </summary>
	public Sync<Align> VerticalAlignment;

	/// <summary>
	/// The direction of the row axis.
	/// </summary>
	public Sync<AxisDir> RowAxis;

	/// <summary>
	/// The direction of the column axis.
	/// </summary>
	public Sync<AxisDir> ColumnAxis;

	/// <summary>
	/// The grid items list.
	/// </summary>
	[OldName("_gridItems")]
	public SyncList<Item> Items;

	public int ItemCount => Items.Count;

	// Defaults: rows run along +X and columns along +Z, four items per row, centred horizontally,
	// with the first column on the positive side.
	protected override void OnAwake()
	{
		base.OnAwake();
		HorizontalAlignment.Value = Align.Mid;
		VerticalAlignment.Value = Align.Pos;
		RowAxis.Value = AxisDir.Xpos;
		ColumnAxis.Value = AxisDir.Zpos;
		ItemsPerRow.Value = 4;
		LerpSpeed.Value = float.MaxValue;
	}

	/// <summary>
	/// Adds an item to the end of the list.
	/// </summary>
	public void AddItem(Slot slot)
	{
		InsertItem(slot, Items.Count);
	}

	/// <summary>
	/// Inserts an item to the given index.
	/// </summary>
	/// <exception cref="T:System.ArgumentOutOfRangeException"></exception>
	public void InsertItem(Slot slot, int index)
	{
		// Throws ArgumentOutOfRangeException when index is outside 0..Count. After insertion, the
		// slot's position field is driven through this item.
		Item i = Items.Insert(index);
		i.Root.Target = slot;
		i.PositionDrive.Target = slot.Position_Field;
	}

	/// <summary>
	/// Removes an item from the grid.
	/// </summary>
	/// <returns>True if the item was successfully removed.</returns>
	public bool RemoveItem(Slot slot)
	{
		// Every entry that points to the slot is removed, including duplicates added through
		// AddItem or InsertItem. Returns false when none matched.
		return Items.RemoveAll((Item item) => item.Root.Target == slot) > 0;
	}

	/// <summary>
	/// Removes an item at the given index.
	/// </summary>
	/// <exception cref="T:System.ArgumentOutOfRangeException"></exception>
	public void RemoveAt(int index)
	{
		Items.RemoveAt(index);
	}

	/// <summary>
	/// Clears the list of items.
	/// </summary>
	public void ClearItems()
	{
		Items.Clear();
	}

	/// <summary>
	/// Gets the slot at the given index.
	/// </summary>
	public Slot GetItem(int index)
	{
		// Returns null when the item's slot reference has been cleared.
		return Items[index].Root.Target;
	}

	// Auto-added children are skipped if already listed. AddItem and InsertItem do no such check.
	public override void AddChild(Slot child)
	{
		if (!Items.Any((Item item) => item.Root.Target == child))
		{
			AddItem(child);
		}
	}

	public override void RemoveChild(Slot child)
	{
		// This also drops entries whose slot reference is null, so stale items are pruned whenever
		// any child is removed.
		Items.RemoveAll((Item i) => i.Root.Target == child || i.Root.Target == null);
	}

	// Turns a distance along one signed axis into a vector. An unlisted enum value gives a zero
	// offset.
	private float3 AxisOffset(float axisPos, AxisDir axis)
	{
		return axis switch
		{
			AxisDir.Xpos => new float3(axisPos, 0f, 0f), 
			AxisDir.Xneg => new float3(0f - axisPos, 0f, 0f), 
			AxisDir.Ypos => new float3(0f, axisPos, 0f), 
			AxisDir.Yneg => new float3(0f, 0f - axisPos, 0f), 
			AxisDir.Zpos => new float3(0f, 0f, axisPos), 
			AxisDir.Zneg => new float3(0f, 0f, 0f - axisPos), 
			_ => float3.Zero, 
		};
	}

	// Gives the centre of the first cell relative to the grid origin. With size 4 and cell 1: Pos
	// gives 0.5, Mid gives -1.5, Neg gives -3.5. An unlisted value throws.
	private float Alignment(Align align, float size, float cellSize)
	{
		return align switch
		{
			Align.Pos => 0f + cellSize * 0.5f, 
			Align.Mid => size * -0.5f + cellSize * 0.5f, 
			Align.Neg => 0f - size + cellSize * 0.5f, 
			_ => throw new Exception("Invalid alignment"), 
		};
	}
}
