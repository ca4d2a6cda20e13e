/*
 * Drives a float2 field with two index-chosen components of a float4 field, recomputed in
 * OnChanges. DriveFromXYZW attaches and configures the driver on the target's slot.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Float4ToFloat2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<float4>> Source;

        public readonly FieldDrive<float2> Target;

        /// <summary>
        /// Index into the source for the output's first and second component respectively.
        /// </summary>
        public readonly Sync<int> X;
        public readonly Sync<int> Y;

        protected override void OnAwake()
        {
            this.X.Value = 0;
            this.Y.Value = 1;
        }

        protected override void OnChanges()
        {
            if (!Target.IsLinkValid)
                return;
            // Without a source, default(float4) is read and its components are copied instead.
            float4 input = Source.Target?.Value ?? default;
            float2 val = new float2(input[X], input[Y]);
            Target.Target.Value = val;
        }
    }

    public static class Float4ToFloat2SwizzleDriverExtensions
    {
        public static Float4ToFloat2SwizzleDriver DriveFromXYZW(this IField<float2> field, IField<float4> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Float4ToFloat2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
