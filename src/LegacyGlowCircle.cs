using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A glowing ring on the ground: an open cylinder here of the radius and height, drawn in the
/// color with an additive unlit material.
/// </summary>
[Category(new string[] { "Rendering" })]
public class LegacyGlowCircle : Component
{
	public readonly Sync<float> Radius;

	public readonly Sync<float> Height;

	public readonly Sync<colorX> Color;

	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = 1f;
		Height.Value = 0.1f;
		Color.Value = colorX.White;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		CylinderMesh mesh = Slot.AttachComponent<CylinderMesh>();
		mesh.Caps.Value = false;
		mesh.Radius.DriveFrom(Radius);
		mesh.Height.DriveFrom(Height);
		UnlitMaterial material = Slot.AttachComponent<UnlitMaterial>();
		material.BlendMode.Value = BlendMode.Additive;
		material.Sidedness.Value = Sidedness.Double;
		material.TintColor.DriveFrom(Color);
		MeshRenderer renderer = Slot.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = mesh;
		renderer.Materials.Add(material);
	}
}
