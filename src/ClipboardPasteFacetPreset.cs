/*
 * Supplies the template name "PasteFromClipboard" and version 6 to TemplateFacetPreset.
 */
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class ClipboardPasteFacetPreset : TemplateFacetPreset
{
	public override int Version => 6;

	protected override string TemplateName => "PasteFromClipboard";
}
