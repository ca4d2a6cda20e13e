/*
 * Supplies a template name, version, template switch version and canvas multiplier to the
 * template-based base preset.
 */
#nullable disable
namespace FenrefenEngine;

public class OnlineUserCountFacetPreset : TemplateFacetPreset
{
  public override int Version => 6;

  protected override string TemplateName => "OnlineUserCount";

  protected override int? TemplateSwitchVersion => new int?(5);

  protected override float TemplateSwitchCanvasMultiplier => 1.5f;
}
