/*
 * Drives a float field along a sine wave over world time, mapping the wave from -1..1 to 0..1 and
 * then interpolating between Min and Max.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category(new string[] { "Transform/Function Drivers" })]
    public class TimeSineDriver : Component
    {
        public readonly FieldDrive<float> Target;
        public readonly Sync<float> Speed;
        public readonly Sync<float> Min;
        public readonly Sync<float> Max;

        protected override void OnAwake()
        {
            base.OnAwake();
            Speed.Value = 1f;
            Min.Value = -1f;
            Max.Value = 1f;
        }

        protected override void OnCommonUpdate()
        {
            if (!Target.IsLinkValid)
                return;
            // With the defaults of -1 and 1, a sine of 0 gives factor 0.5 and output 0. Higher
            // Speed makes the oscillation faster.
            Target.Target.Value = MathX.LerpUnclamped((float)Min, (float)Max, MathX.Sin((float)Time.WorldTime * Speed.Value) * 0.5f + 0.5f);
        }
    }
}
