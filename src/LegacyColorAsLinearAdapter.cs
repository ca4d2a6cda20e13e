using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
    /// <summary>
    /// Used to adapt legacy color shaders to new linear color shaders.
    /// </summary>
    [Category("Hidden")]
    public class LegacyColorAsLinearAdapter : FieldAdapter<colorX>
    {
        /// <summary>
        /// The sRGB-encoded numbers are relabelled as linear without converting them.
        /// </summary>
        protected override colorX Convert(colorX value) => new colorX(value.ToProfile(ColorProfile.sRGB), ColorProfile.Linear);
    }
}
