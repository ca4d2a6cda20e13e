/*
 * Builds a grid of child slots under the scroller and records each line slot as an Item. Each Item
 * holds a position, a size and drives on the slot's position, scale and active flag.
 * GridLineBuilder fills a line left to right and starts a new line slot once LineCapacity items
 * are placed. Each new line sits one ItemSize below the previous one.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class ObjectScroller : Component
{
	public class Item : SyncObject
	{
		public readonly Sync<float3> Position;

		public readonly Sync<float3> Size;

		public readonly FieldDrive<float3> PositionDrive;

		public readonly FieldDrive<float3> ScaleDrive;

		public readonly FieldDrive<bool> ActiveDrive;

		public void Setup(Slot slot, float3? position, float3? size)
		{
			Slot scrollingSlot = this.FindNearestParent<Slot>();
			// Without a given position, the slot's global position is taken into the local space
			// of the nearest parent slot of this item.
			Position.Value = position ?? scrollingSlot.GlobalPointToLocal(slot.GlobalPosition);
			// Without a given size, the size of the slot's computed bounding box is used.
			Size.Value = size ?? BoundsHelper.ComputeBoundingBox(slot, false, slot, null, null).Size;
			PositionDrive.Target = slot.Position_Field;
			ScaleDrive.Target = slot.Scale_Field;
			ActiveDrive.Target = slot.ActiveSelf_Field;
		}
	}

	public class GridLineBuilder
	{
		public readonly ObjectScroller Scroller;

		public readonly int LineCapacity;

		public readonly float ItemSize;

		public int LineCount { get; private set; }

		public int LineItemCount { get; private set; }

		public Slot CurrentLine { get; private set; }

		/// <summary>
		/// Example: 5 lines of size 2 in a region 6 high give 4 * 2 - 6 = 2.
		/// </summary>
		public float MaxScrollOffset => (float)(LineCount - 1) * ItemSize - Scroller.RegionSize.Value.y;

		public GridLineBuilder(ObjectScroller scroller, int lineCapacity, float itemSize)
		{
			Scroller = scroller;
			LineCapacity = lineCapacity;
			ItemSize = itemSize;
		}

		public Slot AddItem()
		{
			// CurrentLine is null before the first item, so the first call always opens a line.
			if (LineItemCount == LineCapacity || CurrentLine == null)
			{
				AddLine();
			}
			Slot slot = CurrentLine.AddSlot("Item " + LineItemCount);
			// Items are centred on the line; with capacity 4 and size 1 they land at x = -1.5,
			// -0.5, 0.5 and 1.5.
			slot.LocalPosition = new float3((float)(-LineCapacity) * ItemSize * 0.5f + ((float)LineItemCount + 0.5f) * ItemSize, 0f, 0f);
			LineItemCount++;
			return slot;
		}

		public Slot AddLine()
		{
			CurrentLine = Scroller.Slot.AddSlot("Line " + LineCount);
			Scroller.Items.Add().Setup(CurrentLine, new float3(0f, (0f - ItemSize) * ((float)LineCount - 0.5f) + Scroller.RegionSize.Value.y * 0.5f, 0f), new float3((float)LineCapacity * ItemSize, ItemSize, 0f));
			LineCount++;
			LineItemCount = 0;
			return CurrentLine;
		}
	}

	public readonly SyncList<Item> Items;

	public readonly Sync<float3> Offset;

	public readonly Sync<float3> RegionSize;

	private float Excess(float size, float min, float max)
	{
		float halfSize = size * 0.5f;
		// Returns how far min lies below -halfSize or max lies above halfSize, whichever is
		// larger, or 0 if neither does. Example: size 4, min -3, max 1 gives max(0, 1, -1) = 1.
		return MathX.Max(0f, -halfSize - min, max - halfSize);
	}
}
