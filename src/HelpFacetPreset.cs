/*
 * Supplies the template name "Help" and version 4 to TemplateFacetPreset.
 */
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class HelpFacetPreset : TemplateFacetPreset
{
	public override int Version => 4;

	protected override string TemplateName => "Help";
}
