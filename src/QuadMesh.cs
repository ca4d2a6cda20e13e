using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class QuadMesh : ProceduralMesh
{
	public readonly Sync<floatQ> Rotation;

	public readonly Sync<float2> Size;

	public readonly Sync<float2> UVScale;

	public readonly Sync<float2> UVOffset;

	/// <summary>Multiplies the UV scale by the size, so the texture keeps its scale on any quad.</summary>
	public readonly Sync<bool> ScaleUVWithSize;

	/// <summary>Adds a back face, so the quad shows from both sides.</summary>
	public readonly Sync<bool> DualSided;

	/// <summary>The vertex color of the quad.</summary>
	public readonly Sync<colorX> Color;

	private Quad front;

	private Quad back;

	private floatQ _rotation;

	private float2 _size;

	private float2 _uvScale;

	private float2 _uvOffset;

	private bool _dualSided;

	private colorX _color;

	protected override void OnAwake()
	{
		base.OnAwake();
		Rotation.Value = floatQ.Identity;
		Size.Value = float2.One;
		UVScale.Value = float2.One;
		Color.Value = colorX.White;
	}

	protected override void PrepareAssetUpdateData()
	{
		_rotation = Rotation.Value;
		_size = Size.Value;
		_uvScale = ScaleUVWithSize.Value ? UVScale.Value * _size : UVScale.Value;
		_uvOffset = UVOffset.Value;
		_dualSided = DualSided.Value;
		_color = Color.Value;
	}

	protected override void ClearMeshData()
	{
		front = null;
		back = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool created = front == null;
		if (created)
		{
			front = new Quad(meshx);
		}
		if (_dualSided != (back != null))
		{
			created = true;
			if (_dualSided)
			{
				back = new Quad(meshx);
			}
			else
			{
				back.Remove();
				back = null;
			}
		}
		SetupQuad(front, _rotation);
		if (back != null)
		{
			// The back face is the front turned half around the vertical axis.
			SetupQuad(back, _rotation * floatQ.AxisAngle(float3.Up, 180f));
		}
		uploadHint[MeshUploadHint.Flag.Geometry] = created;
	}

	private void SetupQuad(Quad quad, floatQ rotation)
	{
		quad.Rotation = rotation;
		quad.Size = _size;
		quad.UVScale = _uvScale;
		quad.UVOffset = _uvOffset;
		quad.Color = _color;
		quad.Update();
	}

	public override void CreateCollider()
	{
		BoxCollider collider = Slot.AttachComponent<BoxCollider>();
		collider.Size.DriveFromXY(Size);
	}
}
