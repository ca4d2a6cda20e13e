using Elements.Core;

namespace FenrefenEngine;

public partial class GlueTool
{
	/// <summary>
	/// Width of a new drop of glue.
	/// </summary>
	private const float DROP_SIZE = 0.05f;

	/// <summary>
	/// Puts a drop of glue where the laser hits (at the tip without a hit); it sets on release.
	/// </summary>
	public override void OnPrimaryPress()
	{
		origin = GetHit()?.Point ?? Tip;
		Slot slot = World.AddSlot("Glue");
		slot.GlobalPosition = origin;
		slot.LocalScale = float3.One * DROP_SIZE;
		FresnelMaterial material = slot.AttachComponent<FresnelMaterial>();
		slot.AttachSphere(0.5f, material);
		_activeGlues.Add(slot.AttachComponent<Glue>());
		slot.AttachComponent<GlueVisualizer>();
	}
}
