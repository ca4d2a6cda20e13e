/*
 * Generates a beveled stripe mesh whose left and right ends are slanted by angles, and exposes
 * layout figures derived from its settings. PrepareAssetUpdateData snapshots the synced values,
 * and UpdateMeshData hands filtered copies of them to a BevelStripe generator. The generator is
 * created on first use and discarded by ClearMeshData. The derived properties at the end read the
 * live synced values rather than the snapshot, so they reflect edits before the mesh is
 * regenerated.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.BevelSoliStripeMesh", null)]
[Category(new string[] { "Assets/Procedural Meshes/Legacy UI" })]
public class BevelStripeMesh : ProceduralMesh
{
	[DefaultValue(1f)]
	public readonly Sync<float> Width_Field;

	[DefaultValue(0.2f)]
	public readonly Sync<float> Height_Field;

	[DefaultValue(0.05f)]
	public readonly Sync<float> Thickness_Field;

	[DefaultValue(45f)]
	public readonly Sync<float> SlantLeft_Field;

	[DefaultValue(45f)]
	public readonly Sync<float> SlantRight_Field;

	public readonly Sync<bool> Relief_Field;

	private BevelStripe _generator;

	private float _width;

	private float _height;

	private float _thickness;

	private float _leftSlantAngle;

	private float _rightSlantAngle;

	private bool _relief;

	public float Width
	{
		get
		{
			return Width_Field.Value;
		}
		set
		{
			Width_Field.Value = value;
		}
	}

	public float Height
	{
		get
		{
			return Height_Field.Value;
		}
		set
		{
			Height_Field.Value = value;
		}
	}

	public float Thickness
	{
		get
		{
			return Thickness_Field.Value;
		}
		set
		{
			Thickness_Field.Value = value;
		}
	}

	public float SlantLeft
	{
		get
		{
			return SlantLeft_Field.Value;
		}
		set
		{
			SlantLeft_Field.Value = value;
		}
	}

	public float SlantRight
	{
		get
		{
			return SlantRight_Field.Value;
		}
		set
		{
			SlantRight_Field.Value = value;
		}
	}

	public bool Relief
	{
		get
		{
			return Relief_Field.Value;
		}
		set
		{
			Relief_Field.Value = value;
		}
	}

	// Write-only shortcut that gives both ends the same slant angle.
	public float Slant
	{
		set
		{
			SlantLeft = (SlantRight = value);
		}
	}

	protected override void PrepareAssetUpdateData()
	{
		_width = Width;
		_height = Height;
		_thickness = Thickness;
		_leftSlantAngle = SlantLeft;
		_rightSlantAngle = SlantRight;
		_relief = Relief;
	}

	protected override void ClearMeshData()
	{
		_generator = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		if (_generator == null)
		{
			_generator = new BevelStripe(meshx);
		}
		_generator.Width = MathX.FilterInvalid(_width, 0f);
		_generator.Height = MathX.FilterInvalid(_height, 0f);
		_generator.Thickness = MathX.FilterInvalid(_thickness, 0f);
		_generator.LeftSlantAngle = MathX.FilterInvalid(_leftSlantAngle, 0f);
		_generator.RightSlantAngle = MathX.FilterInvalid(_rightSlantAngle, 0f);
		_generator.Relief = _relief;
		_generator.Update(out var updateBounds);
		uploadHint[MeshUploadHint.Flag.Geometry] = updateBounds;
	}

	// Width left for content once both slanted ends and their borders are taken off.
	public float UsefulWidth => Width - LeftOffset - RightOffset;

	// With the defaults (Height 0.2, Thickness 0.05, Relief off) the border is 0.025, so this
	// gives 0.2 - 0.05 = 0.15; with Relief on it would be 0.2 - 0.1 = 0.1.
	public float UsefulHeight => Height - BorderThickness * 2f;

	public float BorderThickness => Relief ? Thickness : (Thickness / 2f);

	public float LeftSlantOffset => BevelStripe.CalculateSlantOffset(SlantLeft, Height);

	public float RightSlantOffset => BevelStripe.CalculateSlantOffset(SlantRight, Height);

	// Each side's offset is its slant offset, which BevelStripe computes from that side's angle
	// and Height, plus the border.
	public float LeftOffset => LeftSlantOffset + BorderThickness;

	public float RightOffset => RightSlantOffset + BorderThickness;
}
