/*
 * On each common update, copies the referenced probe's ChangesRenderCount to an output.
 */
namespace FenrefenEngine;

[Category(new string[] { "Rendering/Metadata" })]
public class ReflectionProbeMetadata : Component
{
	public readonly SyncRef<ReflectionProbe> Probe;

	public readonly RawOutput<int> OnChangesRenderCount;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		// Outputs -1 when no probe is set.
		OnChangesRenderCount.Value = Probe.Target?.ChangesRenderCount ?? (-1);
	}
}
