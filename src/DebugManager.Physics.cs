namespace FenrefenEngine;

public partial class DebugManager
{
	/// <summary>
	/// Makes a material a debug overlay, as highlights are: added onto what is behind it and drawn
	/// in front of the surface it covers. Its colors are set by whoever shows it.
	/// </summary>
	public static void SetupDebugMaterial(OverlayFresnelMaterial material)
	{
		material.BlendMode.Value = BlendMode.Additive;
		material.OffsetFactor.Value = -1f;
		material.OffsetUnits.Value = -1f;
	}
}
