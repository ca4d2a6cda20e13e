/*
 * Selects two components from a float3 field by index and writes them as a float2 to a driven
 * field whenever the component changes. DriveFromXYZ builds the driver from the target field.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Float3ToFloat2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<float3>> Source;

        public readonly FieldDrive<float2> Target;

        public readonly Sync<int> X;
        public readonly Sync<int> Y;

        protected override void OnAwake()
        {
            this.X.Value = 0;
            this.Y.Value = 1;
        }

        protected override void OnChanges()
        {
            // The target is written only while the drive link is valid.
            if (!Target.IsLinkValid)
                return;
            float3 input = Source.Target?.Value ?? default;
            // With X=0 and Y=2, the output is (input[0], input[2]), which skips the middle
            // component.
            float2 val = new float2(input[X], input[Y]);
            Target.Target.Value = val;
        }
    }

    public static class Float3ToFloat2SwizzleDriverExtensions
    {
        public static Float3ToFloat2SwizzleDriver DriveFromXYZ(this IField<float2> field, IField<float3> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Float3ToFloat2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
