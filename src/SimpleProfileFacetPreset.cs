/*
 * Supplies a template name, version, template switch version and canvas multiplier to the
 * template-based base preset.
 */
#nullable disable
namespace FenrefenEngine;

public class SimpleProfileFacetPreset : TemplateFacetPreset
{
  public override int Version => 5;

  protected override string TemplateName => "UserProfile";

  protected override int? TemplateSwitchVersion => new int?(4);

  protected override float TemplateSwitchCanvasMultiplier => 1.5f;
}
