using Elements.Core;

namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// Draws a wire from its slot to ConnectPoint: a strip along a curve that leaves its slot sideways
/// (an output's wire to the right, an input's to the left) and enters ConnectPoint from the other
/// side, textured with the wire atlas row of its kind and coloured from its start color to
/// EndColor. The wire follows both ends as they move.
/// </summary>
[Category("Hidden")]
public class ProtoFluxWireManager : Component
{
	/// <summary>Rows of the wire atlas: one per vector size of the values, one for impulses.</summary>
	public const int ATLAS_ROWS = 5;

	public readonly SyncRef<Slot> ConnectPoint;

	public readonly Sync<WireType> Type;

	public readonly Sync<float> Width;

	public readonly Sync<colorX> StartColor;

	public readonly Sync<colorX> EndColor;

	public readonly Sync<int> AtlasIndex;

	public readonly Sync<bool> ReverseTexture;

	/// <summary>Whether tools may hit the wire (the temporary wire of a drag is not).</summary>
	public readonly Sync<bool> Collidable;

	protected readonly SyncRef<StripeWireMesh> _mesh;

	protected readonly SyncRef<UnlitMaterial> _material;

	/// <summary>
	/// Sets the wire's kind, width (in the units of the node canvas), color and atlas row, making
	/// its mesh, material and renderer the first time.
	/// </summary>
	public void Setup(WireType type, float width, colorX color, int atlasIndex, bool collidable = true, bool reverseTexture = false)
	{
		Type.Value = type;
		Width.Value = width;
		StartColor.Value = color;
		AtlasIndex.Value = atlasIndex;
		Collidable.Value = collidable;
		ReverseTexture.Value = reverseTexture;
		if (_mesh.Target == null)
		{
			_mesh.Target = Slot.AttachComponent<StripeWireMesh>();
			UnlitMaterial material = Slot.AttachComponent<UnlitMaterial>();
			material.UseVertexColors.Value = true;
			material.Texture.Target = Slot.AttachTexture(OfficialAssets.Graphics.ProtoFlux.Wire_Atlas);
			_material.Target = material;
			MeshRenderer renderer = Slot.AttachComponent<MeshRenderer>();
			renderer.Mesh.Target = _mesh.Target;
			renderer.Material.Target = material;
		}
		UpdateWire();
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		UpdateWire();
	}

	/// <summary>
	/// Puts the wire's ends on this slot and the connect point, in this slot's space, with tangents
	/// as long as half the distance between them.
	/// </summary>
	private void UpdateWire()
	{
		StripeWireMesh mesh = _mesh.Target;
		Slot end = ConnectPoint.Target;
		if (mesh == null || end == null)
		{
			return;
		}
		float3 endPoint = Slot.GlobalPointToLocal(end.GlobalPosition);
		float reach = MathX.Max(endPoint.Magnitude * 0.5f, Width.Value);
		float3 side = Type.Value == WireType.Input ? float3.Left : float3.Right;
		mesh.Point0.Value = float3.Zero;
		mesh.Point1.Value = endPoint;
		mesh.Tangent0.Value = side * reach;
		mesh.Tangent1.Value = Slot.GlobalDirectionToLocal(end.LocalDirectionToGlobal(-side)).Normalized * reach;
		mesh.Color0.Value = StartColor.Value;
		mesh.Color1.Value = EndColor.Value;
		mesh.Width0.Value = Width.Value;
		mesh.Width1.Value = Width.Value;
		float row = 1f / ATLAS_ROWS;
		mesh.UVScale.Value = new float2(ReverseTexture.Value ? -1f : 1f, row);
		mesh.UVOffset.Value = new float2(0f, AtlasIndex.Value * row);
	}
}
