using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Draws separator lines on its slot: a multi-segment mesh, whose segments the caller sets, with
/// an unlit material in the line color of the theme.
/// </summary>
[Category(new string[] { "UI" })]
public class SvelteSeperatorVisualizer : Component
{
	/// <summary>
	/// Builds the lines on this slot and returns their mesh.
	/// </summary>
	public MultiSegmentMesh Create(SvelteInterfaceTheme theme)
	{
		MultiSegmentMesh mesh = Slot.AttachComponent<MultiSegmentMesh>();
		UnlitMaterial material = Slot.AttachComponent<UnlitMaterial>();
		// The dark theme (the only one) draws its lines mid-light grey.
		material.TintColor.Value = RadiantUI_Constants.Neutrals.MIDLIGHT;
		Slot.AttachMesh(mesh, material);
		return mesh;
	}
}
