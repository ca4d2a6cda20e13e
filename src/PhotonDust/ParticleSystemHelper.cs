namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Sets up a ready particle system on a slot: its style with the common initializers, a
/// billboard renderer with a new material, and optionally gravity, a point emitter and alpha
/// fades at the start and end of the particles' life.
/// </summary>
public static class ParticleSystemHelper
{
	public struct ParticleSystemComponents<M> where M : MaterialProvider, new()
	{
		public ParticleSystem System;

		public ParticleStyle Style;

		public M Material;

		public LifetimeRangeInitializer Lifetime;

		public UniformSizeRangeInitializer Size;

		public SpeedRangeInitializer Speed;

		public ColorRangeInitializer Colors;

		/// <summary>Null unless gravity was asked for.</summary>
		public GravityForce Gravity;
	}

	public static ParticleSystemComponents<M> SetupParticleSystem<M>(this Slot slot, bool gravity = true, bool emitter = true, bool fadeIn = false, bool fadeOut = false) where M : MaterialProvider, new()
	{
		ParticleSystemComponents<M> components = default;
		components.Style = slot.AttachComponent<ParticleStyle>();
		components.System = slot.AttachComponent<ParticleSystem>();
		components.System.Style.Target = components.Style;
		components.Material = slot.AttachComponent<M>();
		BillboardParticleRenderer renderer = slot.AttachComponent<BillboardParticleRenderer>();
		renderer.Material.Target = components.Material;
		components.Style.Renderer.Target = renderer;
		components.Lifetime = components.Style.AddModule<LifetimeRangeInitializer>();
		components.Size = components.Style.AddModule<UniformSizeRangeInitializer>();
		components.Speed = components.Style.AddModule<SpeedRangeInitializer>();
		components.Colors = components.Style.AddModule<ColorRangeInitializer>();
		components.Style.AddModule<PositionSimulatorModule>();
		if (gravity)
		{
			components.Gravity = components.Style.AddModule<GravityForce>();
		}
		if (emitter)
		{
			components.System.AddEmitter<PointEmitter>();
		}
		if (fadeIn || fadeOut)
		{
			components.Style.AddModule<AlphaOverLifetimeLinearGradient>().SetupAlphaFadeInFadeOut(fadeIn ? 0.1f : 0f, fadeOut ? 0.1f : 0f);
		}
		return components;
	}
}
