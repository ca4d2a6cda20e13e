using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Has the renderer compute the order 2 spherical harmonics of a reflection probe's cubemap, e.g.
/// to light the world ambiently from it. Computed when it gets its render index and when it is
/// pointed at another probe.
/// </summary>
[Category(new string[] { "Rendering" })]
public class ReflectionProbeSH2 : RenderableComponent
{
	public readonly SyncRef<ReflectionProbe> Probe;

	/// <summary>The last computed harmonics, in linear color; zero when the renderer dropped the task.</summary>
	public readonly Sync<SphericalHarmonicsL2<colorX>> ComputedSH;

	/// <summary>True while queued for the next batch of tasks.</summary>
	internal bool RenderRegistered { get; set; }

	private ReflectionProbe _computedProbe;

	/// <summary>
	/// Computes anew when pointed at another probe (not when its own result changes).
	/// </summary>
	protected override void OnChanges()
	{
		base.OnChanges();
		if (IsRenderingSupported && IsRenderableAllocated && Probe.Target != _computedProbe)
		{
			_computedProbe = Probe.Target;
			Render.ReflectionProbeSH2s.ScheduleRender(this);
		}
	}

	internal void UpdateValue(RenderSH2 sh)
	{
		ComputedSH.Value = new SphericalHarmonicsL2<colorX>
		{
			sh0 = new colorX(in sh.sh0, 1f, ColorProfile.Linear),
			sh1 = new colorX(in sh.sh1, 1f, ColorProfile.Linear),
			sh2 = new colorX(in sh.sh2, 1f, ColorProfile.Linear),
			sh3 = new colorX(in sh.sh3, 1f, ColorProfile.Linear),
			sh4 = new colorX(in sh.sh4, 1f, ColorProfile.Linear),
			sh5 = new colorX(in sh.sh5, 1f, ColorProfile.Linear),
			sh6 = new colorX(in sh.sh6, 1f, ColorProfile.Linear),
			sh7 = new colorX(in sh.sh7, 1f, ColorProfile.Linear),
			sh8 = new colorX(in sh.sh8, 1f, ColorProfile.Linear)
		};
	}

	public override void InitRenderableState()
	{
	}

	protected override void RegisterAddedOrRemoved()
	{
		Render.ReflectionProbeSH2s.RenderableAddedOrRemoved(this);
	}
}
