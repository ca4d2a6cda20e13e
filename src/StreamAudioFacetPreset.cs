/*
 * Supplies a template name and version to the template-based base preset.
 */
#nullable disable
namespace FenrefenEngine;

public class StreamAudioFacetPreset : TemplateFacetPreset
{
  public override int Version => 2;

  protected override string TemplateName => "StreamAudio";
}
