/*
 * Generates a flat beveled panel mesh with two corner cuts and a relief option.
 * PrepareAssetUpdateData copies the six synced settings into private fields, and UpdateMeshData
 * later passes only those copies to a BevelPlane generator that writes into the given MeshX. The
 * generator is created on the first update and kept across updates. Once ClearMeshData drops it,
 * the next update builds a fresh one around the mesh it is handed.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.BevelSoliPlaneMesh", null)]
[Category(new string[] { "Assets/Procedural Meshes/Legacy UI" })]
public class BevelPlaneMesh : ProceduralMesh
{
	[DefaultValue(0.5f)]
	public readonly Sync<float> Width_Field;

	[DefaultValue(1f)]
	public readonly Sync<float> Height_Field;

	[DefaultValue(0.05f)]
	public readonly Sync<float> Thickness_Field;

	[DefaultValue(0.1f)]
	public readonly Sync<float> TopLeftCut_Field;

	[DefaultValue(0.1f)]
	public readonly Sync<float> BottomRightCut_Field;

	public readonly Sync<bool> Relief_Field;

	private BevelPlane _generator;

	private float _width;

	private float _height;

	private float _thickness;

	private float _topLeftCut;

	private float _bottomRightCut;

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

	public float TopLeftCut
	{
		get
		{
			return TopLeftCut_Field.Value;
		}
		set
		{
			TopLeftCut_Field.Value = value;
		}
	}

	public float BottomRightCut
	{
		get
		{
			return BottomRightCut_Field.Value;
		}
		set
		{
			BottomRightCut_Field.Value = value;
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

	protected override void PrepareAssetUpdateData()
	{
		// Snapshot of the synced values: UpdateMeshData never reads the Sync fields, so later
		// edits reach the mesh only after the next prepare pass.
		_width = Width;
		_height = Height;
		_thickness = Thickness;
		_topLeftCut = TopLeftCut;
		_bottomRightCut = BottomRightCut;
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
			_generator = new BevelPlane(meshx);
		}
		// Each float goes through MathX.FilterInvalid with 0 as the fallback before it reaches the
		// generator; the relief flag is passed unchanged.
		_generator.Width = MathX.FilterInvalid(_width, 0f);
		_generator.Height = MathX.FilterInvalid(_height, 0f);
		_generator.Thickness = MathX.FilterInvalid(_thickness, 0f);
		_generator.TopLeftCut = MathX.FilterInvalid(_topLeftCut, 0f);
		_generator.BottomRightCut = MathX.FilterInvalid(_bottomRightCut, 0f);
		_generator.Relief = _relief;
		_generator.Update(out var updateBounds);
		// The generator's Update decides, through its out flag, whether geometry is flagged for
		// upload.
		uploadHint[MeshUploadHint.Flag.Geometry] = updateBounds;
	}
}
