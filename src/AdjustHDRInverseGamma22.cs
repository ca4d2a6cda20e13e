/*
 * Adapts a colorX field by applying HDR gamma with exponent 1/2.2 (about 0.4545).
 */
using Elements.Core;
using System;

namespace FenrefenEngine
{
    [Category("Hidden")]
    public class AdjustHDRInverseGamma22 : FieldAdapter<colorX>
    {
        protected override colorX Convert(colorX value) => value.ApplyHDRGamma(1.0f / 2.2f);
    }
}
