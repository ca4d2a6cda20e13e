using PhotonDust;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Turns the legacy trail settings into the trails and ribbons modules: the trail mode enables
/// one of them, world space trails simulate in the world root, and the particle size and color
/// options become the modules' inheritance settings.
/// </summary>
[Category(new string[] { "Rendering/Particle System/Legacy Adapters" })]
public class LegacyTrailsRibbonAdapter : Component
{
	public readonly Sync<LegacyParticleTrailMode> TrailsMode;

	public readonly Sync<bool> TrailWorldSpace;

	public readonly Sync<bool> ParticleSizeAffectsTrailWidth;

	public readonly Sync<bool> InheritTrailColorFromParticle;

	public readonly FieldDrive<bool> TrailsModule;

	public readonly FieldDrive<bool> RibbonModule;

	public readonly RelayRef<RootSpace> TrailsSpace;

	public readonly FieldDrive<TrailParticleInheritance> TrailSizeInheritance;

	public readonly FieldDrive<TrailParticleInheritance> TrailColorInheritance;

	public readonly FieldDrive<bool> RibbonUseParticleSize;

	public readonly FieldDrive<bool> RibbonUseParticleColor;

	protected override void OnChanges()
	{
		base.OnChanges();
		if (TrailsModule.IsLinkValid)
		{
			TrailsModule.Target.Value = TrailsMode.Value == LegacyParticleTrailMode.PerParticle;
		}
		if (RibbonModule.IsLinkValid)
		{
			RibbonModule.Target.Value = TrailsMode.Value == LegacyParticleTrailMode.Ribbon;
		}
		RootSpace space = TrailsSpace.Target;
		if (space != null)
		{
			space.Default.Value = TrailWorldSpace.Value ? RootSpace.DefaultSpace.WorldRoot : RootSpace.DefaultSpace.Null;
		}
		// Legacy trails followed the particle's current size and color along their whole length.
		if (TrailSizeInheritance.IsLinkValid)
		{
			TrailSizeInheritance.Target.Value = ParticleSizeAffectsTrailWidth.Value ? TrailParticleInheritance.Current : TrailParticleInheritance.None;
		}
		if (TrailColorInheritance.IsLinkValid)
		{
			TrailColorInheritance.Target.Value = InheritTrailColorFromParticle.Value ? TrailParticleInheritance.Current : TrailParticleInheritance.None;
		}
		if (RibbonUseParticleSize.IsLinkValid)
		{
			RibbonUseParticleSize.Target.Value = ParticleSizeAffectsTrailWidth.Value;
		}
		if (RibbonUseParticleColor.IsLinkValid)
		{
			RibbonUseParticleColor.Target.Value = InheritTrailColorFromParticle.Value;
		}
	}
}
