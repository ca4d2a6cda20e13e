/*
 * Supplies a template name and version to the template-based base preset.
 */
#nullable disable
namespace FenrefenEngine;

public class NewWorldFacetPreset : TemplateFacetPreset
{
  public override int Version => 6;

  protected override string TemplateName => "NewWorld";
}
