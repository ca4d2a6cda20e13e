/*
 * Supplies the template name "FPS" and version 2 to TemplateFacetPreset.
 */
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class FPS_FacetPreset : TemplateFacetPreset
{
	public override int Version => 2;

	protected override string TemplateName => "FPS";
}
