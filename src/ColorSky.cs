using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A color-based 3D sky usually backed by a GradientSkyMaterial
/// </summary>
[Category("Hidden")]
[Obsolete]
public class ColorSky : Component
{
    /// <summary>
    /// Describes a color gradient
    /// </summary>
    public class Gradient : SyncObject
    {
        /// <summary>
        /// The direction of the gradient in world space
        /// </summary>
        public readonly Sync<float3> Direction;

        /// <summary>
        /// The color at the start of the gradient
        /// </summary>
        public readonly Sync<colorX> FromColor;

        /// <summary>
        /// The color at the end of the gradient
        /// </summary>
        public readonly Sync<colorX> ToColor;

        /// <summary>
        /// How tightly the gradient around the specified direction
        /// </summary>
        [DefaultValue(0.5f, false)]
        public readonly Sync<float> Spread;

        /// <summary>
        /// Where (in <0,1> range) along the gradient should the gradient start
        /// </summary>
        [DefaultValue(0f, false)]
        public readonly Sync<float> From;

        /// <summary>
        /// Where (in <0,1> range) along the gradient should the gradient end
        /// </summary>
        [DefaultValue(1f, false)]
        public readonly Sync<float> To;

        /// <summary>
        /// Exponent of the gradient (shifts the gradient stops around)
        /// </summary>
        [DefaultValue(1f, false)]
        public readonly Sync<float> Exp;
    }

    /// <summary>
    /// Maximum number of gradients that a color sky can have
    /// </summary>
    public const int MAX_GRADIENTS = 16;

    /// <summary>
    /// The flat base color of the sky
    /// </summary>
    public readonly Sync<colorX> BaseColor;

    protected readonly SyncList<Gradient> _gradients;

    public int GradientCount => _gradients.Count;

    /// <summary>
    /// Reuses OnLoading with null arguments, so a newly attached ColorSky converts immediately,
    /// just as loaded data does.
    /// </summary>
    protected override void OnAttach()
    {
        OnLoading(null, null);
        UniLog.Warning("ColorSky component is deprecated. Use Skybox with a material instead");
    }

    /// <summary>
    /// Neither node nor control is read, so nulls are accepted. The conversion builds a Skybox and
    /// a GradientSkyMaterial on the same slot, then removes this component.
    /// </summary>
    protected override void OnLoading(Elements.Core.DataTreeNode? node, LoadControl control)
    {
        RunSynchronously(delegate
        {
            var skybox = Slot.AttachComponent<Skybox>();
            var gradientMaterial = Slot.AttachComponent<GradientSkyMaterial>();
            skybox.Material.Target = gradientMaterial;
            // The converted skybox is forced active even if another skybox in the world already
            // holds the key.
            skybox.ActiveSkybox = true;
            skybox.SetupAmbientLight();

            gradientMaterial.BaseColor.Value = BaseColor;

            // Each gradient is copied field by field in list order. With an empty list, the
            // material gets only the base color.
            foreach (var gradient in _gradients)
            {
                var newGrad = gradientMaterial.AddGradient();

                newGrad.Direction.Value = gradient.Direction.Value;
                newGrad.FromColor.Value = gradient.FromColor.Value;
                newGrad.ToColor.Value = gradient.ToColor.Value;
                newGrad.Spread.Value = gradient.Spread.Value;
                newGrad.From.Value = gradient.From.Value;
                newGrad.To.Value = gradient.To.Value;
                newGrad.Exp.Value = gradient.Exp.Value;
            }

            // Runs last, after every value has been copied. The ColorSky never remains, and its
            // data survives only on the new components.
            Destroy();
        });
    }
}
