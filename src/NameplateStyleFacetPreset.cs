/*
 * Supplies a template name and version to the template-based base preset.
 */
#nullable disable
namespace FenrefenEngine;

public class NameplateStyleFacetPreset : TemplateFacetPreset
{
  public override int Version => 3;

  protected override string TemplateName => "CustomNameplateVisibilityV2";
}
