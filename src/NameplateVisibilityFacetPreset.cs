/*
 * Supplies a template name and version to the template-based base preset.
 */
#nullable disable
namespace FenrefenEngine;

public class NameplateVisibilityFacetPreset : TemplateFacetPreset
{
  public override int Version => 7;

  protected override string TemplateName => "NameplateVisibilityV2";
}
