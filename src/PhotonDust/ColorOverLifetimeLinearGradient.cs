/*
 * Feeds a keyed color curve, editable in the inspector, to the native particle module as a
 * linearly interpolated color track. Inspector buttons rebuild the curve as white with black fades
 * at its ends, or empty it. UpdateParameters converts each key to sRGB and inserts it at its time
 * into a fresh track, then replaces the native gradient with it. The three fade buttons all call
 * SetupIntensityFadeInFadeOut, using 0.1 of the lifetime for each fade they enable.
 */
using System;
using Elements.Core;
using Elements.Assets;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class ColorOverLifetimeLinearGradient : ParticleSystemModule<global::PhotonDust.ColorOverLifetimeGradient>, ICustomInspector
{
    public readonly SyncLinear<colorX> ColorOverLifetime;

    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        // The three fade buttons share one horizontal row. NestOut closes the row, so the clear
        // button goes below it.
        ui.HorizontalLayout(4f);

        ui.Button(
            "Inspector.ParticleStyle.IntensityFadeInOut".AsLocaleKey(),
            SetupIntensityFadeInFadeOut);

        ui.Button(
            "Inspector.ParticleStyle.IntensityFadeIn".AsLocaleKey(),
            SetupIntensityFadeIn);

        ui.Button(
            "Inspector.ParticleStyle.IntensityFadeOut".AsLocaleKey(),
            SetupIntensityFadeOut);

        ui.NestOut();

        ui.Button(
            "Inspector.ParticleStyle.ClearFades".AsLocaleKey(),
            ClearFadeEffects);
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ColorOverLifetimeGradient> manager)
    {
        // A new track is built on every call rather than edited, so keys removed from the curve
        // also disappear on the native side.
        var track = new CurveColorAnimationTrack();

        foreach (var key in ColorOverLifetime)
        {
            track.InsertKeyFrame(key.value.ToProfile(ColorProfile.sRGB),
                key.time,
                KeyframeInterpolation.Linear,
                default,
                default);
        }
        manager.NativeModule.Gradient = track;
    }


    [SyncMethod(typeof(Delegate), null)]
    private void SetupIntensityFadeInFadeOut(IButton button, ButtonEventData eventData)
    {
        SetupIntensityFadeInFadeOut(0.1f, 0.1f);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void SetupIntensityFadeOut(IButton button, ButtonEventData eventData)
    {
        SetupIntensityFadeInFadeOut(0, 0.1f);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void SetupIntensityFadeIn(IButton button, ButtonEventData eventData)
    {
        SetupIntensityFadeInFadeOut(0.1f, 0);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void ClearFadeEffects(IButton button, ButtonEventData eventData)
    {
        ColorOverLifetime.Clear();
    }


    public void SetupIntensityFadeInFadeOut(float fadeIn, float fadeOut)
    {
        fadeIn = MathX.Clamp01(fadeIn);
        fadeOut = MathX.Clamp01(fadeOut);

        var leftoverFadeOut = 1 - fadeOut;

        if (fadeIn + fadeOut > 1)
            throw new Exception("FadeIn and FadeOut cross each other");

        ColorOverLifetime.Clear();

        if (fadeIn > 0)
            ColorOverLifetime.InsertKey(0, colorX.Black);

        // This key is always inserted, at time 0 when fadeIn is zero, so the curve never lacks a
        // white key.
        ColorOverLifetime.InsertKey(fadeIn, colorX.White);

        if (leftoverFadeOut < 1)
        {
            ColorOverLifetime.InsertKey(leftoverFadeOut, colorX.White);
            ColorOverLifetime.InsertKey(1, colorX.Black);
        }
    }
}
