/*
 * Supplies the template name "FullBodyCalibrator" and version 2 to TemplateFacetPreset.
 */
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class FullBodyCalibratorFacetPreset : TemplateFacetPreset
{
	public override int Version => 2;

	protected override string TemplateName => "FullBodyCalibrator";
}
