/*
 * Drives a float2 field with a rearranged copy of another float2 field, where X and Y name the
 * source index for each output component. The extension wires source, target and indices together.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Float2ToFloat2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<float2>> Source;

        public readonly FieldDrive<float2> Target;

        public readonly Sync<int> X;
        public readonly Sync<int> Y;

        protected override void OnAwake()
        {
            // Defaults 0 and 1 copy the source as is, while 1 and 0 would swap it.
            this.X.Value = 0;
            this.Y.Value = 1;
        }

        protected override void OnChanges()
        {
            if (!Target.IsLinkValid)
                return;
            // A null Source target yields default(float2) through the ?? fallback.
            float2 input = Source.Target?.Value ?? default;
            float2 val = new float2(input[X], input[Y]);
            Target.Target.Value = val;
        }
    }

    public static class Float2ToFloat2SwizzleDriverExtensions
    {
        public static Float2ToFloat2SwizzleDriver DriveFromXY(this IField<float2> field, IField<float2> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Float2ToFloat2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
