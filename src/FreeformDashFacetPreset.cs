/*
 * Supplies the template name "FreeformDash" and version 4 to TemplateFacetPreset.
 */
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class FreeformDashFacetPreset : TemplateFacetPreset
{
	public override int Version => 4;

	protected override string TemplateName => "FreeformDash";
}
