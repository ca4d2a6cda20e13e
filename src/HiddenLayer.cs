using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Puts the slot and its children on the hidden render layer: they are not drawn by the world's
/// main view (a badge model loaded into a user's nameplate, for instance).
/// </summary>
[Category(new string[] { "Rendering" })]
public class HiddenLayer : LayerComponent
{
	public override LayerType LayerType => LayerType.HiddenLayer;
}
