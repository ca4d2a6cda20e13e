/*
 * Supplies a template name, version, template switch version and canvas multiplier to the
 * template-based base preset.
 */
#nullable disable
namespace FenrefenEngine;

public class ServerStatusFacetPreset : TemplateFacetPreset
{
  public override int Version => 3;

  protected override string TemplateName => "ServerStatus";

  protected override int? TemplateSwitchVersion => new int?(3);

  protected override float TemplateSwitchCanvasMultiplier => 1.25f;
}
