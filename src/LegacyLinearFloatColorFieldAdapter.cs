/*
 * Adapts a float field by raising it to the power 1/2.2; e.g. 0.25 becomes about 0.53.
 */
using Elements.Core;
using System;

namespace FenrefenEngine
{
    [Category("Hidden")]
    public class LegacyLinearFloatColorFieldAdapter : FieldAdapter<float>
    {
        protected override float Convert(float value) => MathX.Pow(value, 1.0f / 2.2f);
    }
}
