/*
 * Each update writes the active handler's controller field dump into the text renderer, or a dash
 * placeholder when there is no handler or controller.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.ControllerDiagnosticTip")]
public class ControllerDiagnosticTool : Tool
{
	protected readonly SyncRef<TextRenderer> _text;
	public override bool UsesLaser => false;

	public override void Update(float primaryStrength, float2 secondaryAxis, Digital primary, Digital secondary)
	{
		IStandardController controller = ActiveHandler?.Controller;
		if (controller == null)
		{
			_text.Target.Text.Value = "----";
		}
		else
		{
			_text.Target.Text.Value = InputInterface.LogDeviceFields(controller);
		}
	}
}
