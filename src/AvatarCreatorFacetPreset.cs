/*
 * Supplies the template name "AvatarCreator" and version 2 to TemplateFacetPreset.
 */
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class AvatarCreatorFacetPreset : TemplateFacetPreset
{
	public override int Version => 2;

	protected override string TemplateName => "AvatarCreator";
}
