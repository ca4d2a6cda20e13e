using System.Collections.Generic;
using System.ComponentModel;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Procedural 2D texture that composites one or more parameterized grid overlays (spacing, per-axis offset, per-axis line width, and line color) onto a background color.
/// </summary>
[Category(new string[] { "Assets/Procedural Textures" })]
public class GridTexture : ProceduralTexture
{
	/// <summary>One entry of the grid overlay stack; multiple entries produce a stack of grids layered from bottom to top.</summary>
	public class Grid : SyncObject
	{
		/// <summary>Pixel spacing between consecutive grid lines on each axis; values below 1 are treated as 1.</summary>
		public readonly Sync<int2> Spacing;

		/// <summary>Pixel offset of the grid origin; the grid is shifted by this offset and repeats every <see cref="Spacing" />.</summary>
		public readonly Sync<int2> Offset;

		/// <summary>Line thickness around each line on both axes; ±half this value straddles the ideal line position, so an odd width produces a symmetric band.</summary>
		public readonly Sync<int2> Width;

		/// <summary>Color painted in pixels that lie within the grid's line bands.</summary>
		public readonly Sync<colorX> LineColor;
	}

	/// <summary>Color filled first across the entire texture; grids are drawn on top of this base layer.</summary>
	public readonly Sync<colorX> BackgroundColor;

	/// <summary>Stack of grid definitions; each grid is rasterized over the previous layer so later entries paint on top.</summary>
	public readonly SyncList<Grid> Grids;

	private List<Grid> _grids = new List<Grid>();

	/// <summary>Set defaults: white background and mipmap generation enabled so distance filtering preserves the grid lines.</summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		BackgroundColor.Value = colorX.White;
		Mipmaps.Value = true;
	}

	/// <summary>Add one initial grid to the stack when the component is attached to a slot.</summary>
	protected override void OnAttach()
	{
		base.OnAttach();
		Grids.Add();
	}

	/// <summary>Snapshot current grid descriptors into the working list used during texture fill.</summary>
	protected override void PrepareAssetUpdateData()
	{
		// Appends to the snapshot; it relies on the list being cleared after each fill or clear,
		// otherwise grids would repeat.
		_grids.AddRange(Grids);
	}

	/// <summary>Clear the cached grid snapshot between updates.</summary>
	protected override void ClearTextureData()
	{
		_grids.Clear();
	}

	/// <summary>Fill the entire bitmap with the background color and then stamp each grid's lines on top, using profile colors for background and each grid's <see cref="Grid.LineColor" />.</summary>
	protected override void UpdateTextureData(Bitmap2D tex2D)
	{
		tex2D.Clear(BackgroundColor.Value.ToProfile(tex2D.Profile));
		foreach (Grid grid in _grids)
		{
			// Absolute spacing with a minimum of 1, so zero or negative spacing cannot loop
			// forever.
			int2 spacing = MathX.Max(1, MathX.Abs(grid.Spacing.Value));
			int2 lineWidth = MathX.Abs(grid.Width.Value);
			int2 value = grid.Offset.Value;
			color color = grid.LineColor.Value.ToProfile(tex2D.Profile);
			// Starts one spacing before the first line so lines whose band reaches into the
			// texture from the left still draw; for example offset 3 with spacing 10 starts at -7.
			int lineX = MathX.Repeat(value.x, spacing.x) - spacing.x;
			int lineY = MathX.Repeat(value.y, spacing.y) - spacing.y;
			if (lineWidth.x != 0)
			{
				// Continues past the right edge by the width so bands straddling it are drawn;
				// out-of-range pixels are skipped below.
				for (; lineX < tex2D.Size.x + lineWidth.x; lineX += spacing.x)
				{
					for (int i = 0; i < lineWidth.x; i++)
					{
						// Band offsets alternate 0, -1, +1, -2, +2, so width 3 covers the line and
						// one pixel on each side.
						int bandOffset = (i + 1) / 2 * ((i % 2 == 0) ? 1 : (-1));
						int pixelX = lineX + bandOffset;
						if (pixelX >= 0 && pixelX < tex2D.Size.x)
						{
							for (int j = 0; j < tex2D.Size.y; j++)
							{
								tex2D.SetPixel(pixelX, j, color);
							}
						}
					}
				}
			}
			// A zero height width skips horizontal lines while keeping any vertical lines already
			// drawn.
			if (lineWidth.y == 0)
			{
				continue;
			}
			while (lineY < tex2D.Size.y + lineWidth.y)
			{
				for (int k = 0; k < lineWidth.y; k++)
				{
					int bandOffset = (k + 1) / 2 * ((k % 2 == 0) ? 1 : (-1));
					int pixelY = lineY + bandOffset;
					if (pixelY >= 0 && pixelY < tex2D.Size.y)
					{
						for (int l = 0; l < tex2D.Size.x; l++)
						{
							tex2D.SetPixel(l, pixelY, color);
						}
					}
				}
				lineY += spacing.y;
			}
		}
		// The snapshot is cleared after the fill so the next preparation starts empty.
		_grids.Clear();
	}
}
