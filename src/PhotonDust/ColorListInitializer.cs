/*
 * Rebuilds the native module's weighted color list from a synced list of color and weight entries
 * on every parameter update.
 */
using System;
using Elements.Core;
using PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class ColorListInitializer : ParticleSystemModule<global::PhotonDust.ColorListInitializer>
{
    /// <summary>
    /// One list item is a color with a weight in the 0 to 1 range; they default to white and 1.
    /// </summary>
    public class ColorEntry : SyncObject
    {
        public readonly Sync<colorX> Color;

        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> Weight;

        protected override void OnAwake()
        {
            base.OnAwake();
            Color.Value = colorX.White;
            Weight.Value = 1f;
        }
    }

    public readonly SyncList<ColorEntry> Colors;

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ColorListInitializer> manager)
    {
        // The native list is created on the first update and cleared on later ones, so entries
        // never build up across calls.
        if (manager.NativeModule.Colors == null)
        {
            manager.NativeModule.Colors = new WeightedList<color>();
        }
        else
        {
            manager.NativeModule.Colors.Clear();
        }

        foreach (ColorEntry color in Colors)
        {
            float valueOrDefault = color.Weight;
            // Zero, negative and MathX.IsValid-failing weights are skipped, so weights 1, 0 and
            // 0.5 add only the first and third colors.
            if (!(valueOrDefault <= 0f) && MathX.IsValid(valueOrDefault))
            {
                // Each color is converted to sRGB before it is added.
                manager.NativeModule.Colors.Add(color.Color.Value.ToProfile(ColorProfile.sRGB), valueOrDefault);
            }
        }
    }
}
