/*
 * Converts a colorX to the linear profile, then sets the sRGB profile on the resulting values.
 */
using Elements.Core;
using Renderite.Shared;
using System;

namespace FenrefenEngine
{
    [Category("Hidden")]
    public class LegacyColorToLinearReinterpret_sRGB_Adapter : FieldAdapter<colorX>
    {
        protected override colorX Convert(colorX value) => value.ConvertProfile(ColorProfile.Linear).SetProfile(ColorProfile.sRGB);
    }
}
