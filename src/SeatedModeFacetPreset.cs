/*
 * Supplies a template name and version to the template-based base preset.
 */
#nullable disable
namespace FenrefenEngine;

public class SeatedModeFacetPreset : TemplateFacetPreset
{
  public override int Version => 5;

  protected override string TemplateName => "SeatedMode";
}
