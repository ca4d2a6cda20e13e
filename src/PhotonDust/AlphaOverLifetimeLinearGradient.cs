/*
 * Keeps an alpha-over-lifetime curve as linear keys and rebuilds a native gradient track from them
 * whenever parameters are updated. The inspector buttons fill the keys with preset fades through
 * SetupAlphaFadeInFadeOut, or clear them.
 */
using System;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using Native = PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class AlphaOverLifetimeLinearGradient : ParticleSystemModule<Native.AlphaOverLifetimeGradient>, ICustomInspector, IWorker, IWorldElement
{
	public readonly SyncLinear<float> AlphaOverLifetime;

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui, null);
		ui.HorizontalLayout(4f, 0f, null);
		// The three preset buttons use fade lengths of 0.1 of the lifetime: both ends, start only,
		// or end only.
		ui.Button("Inspector.ParticleStyle.AlphaFadeInOut".AsLocaleKey(), SetupAlphaFadeInFadeOut);
		ui.Button("Inspector.ParticleStyle.AlphaFadeIn".AsLocaleKey(), SetupAlphaFadeIn);
		ui.Button("Inspector.ParticleStyle.AlphaFadeOut".AsLocaleKey(), SetupAlphaFadeOut);
		// Closing the horizontal row puts the clear button on its own line below the presets.
		ui.NestOut();
		ui.Button("Inspector.ParticleStyle.ClearFades".AsLocaleKey(), ClearFadeEffects);
	}

	public override void UpdateParameters(ParticleModuleBindingManager<Native.AlphaOverLifetimeGradient> manager)
	{
		// A new track is built on each call, so the native module always gets the full current key
		// set; with no keys it gets an empty track.
		CurveFloatAnimationTrack gradient = new CurveFloatAnimationTrack();
		foreach (LinearKey<float> key in AlphaOverLifetime)
		{
			gradient.InsertKeyFrame(key.value, key.time, KeyframeInterpolation.Linear, 0f, 0f);
		}
		manager.NativeModule.Gradient = gradient;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetupAlphaFadeInFadeOut(IButton button, ButtonEventData eventData)
	{
		SetupAlphaFadeInFadeOut(0.1f, 0.1f);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetupAlphaFadeOut(IButton button, ButtonEventData eventData)
	{
		SetupAlphaFadeInFadeOut(0f, 0.1f);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetupAlphaFadeIn(IButton button, ButtonEventData eventData)
	{
		SetupAlphaFadeInFadeOut(0.1f, 0f);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void ClearFadeEffects(IButton button, ButtonEventData eventData)
	{
		AlphaOverLifetime.Clear();
	}

	/// <summary>
	/// Example with 0.1, 0.1 and alpha 1: fadeOutStart is 0.9, giving keys (0,0), (0.1,1), (0.9,1),
	/// (1,0). A zero fadeIn skips the starting zero key, so the curve begins at full alpha. A zero
	/// fadeOut makes fadeOutStart 1, so no closing keys are added.
	/// </summary>
	public void SetupAlphaFadeInFadeOut(float fadeIn, float fadeOut, float alpha = 1f)
	{
		fadeIn = MathX.Clamp01(fadeIn);
		fadeOut = MathX.Clamp01(fadeOut);
		float fadeOutStart = 1f - fadeOut;
		// The check runs after clamping, so an input of 2 counts as 1. It also runs before Clear,
		// so a throw leaves the existing keys unchanged.
		if (fadeIn + fadeOut > 1f)
		{
			throw new Exception("FadeIn and FadeOut cross each other");
		}
		AlphaOverLifetime.Clear();
		if (fadeIn > 0f)
		{
			AlphaOverLifetime.InsertKey(0f, 0f);
		}
		AlphaOverLifetime.InsertKey(fadeIn, alpha);
		if (fadeOutStart < 1f)
		{
			AlphaOverLifetime.InsertKey(fadeOutStart, alpha);
			AlphaOverLifetime.InsertKey(1f, 0f);
		}
	}
}
