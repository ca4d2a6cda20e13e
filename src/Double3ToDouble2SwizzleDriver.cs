/*
 * Projects a double3 field onto a double2 field by selecting two components by index, and
 * refreshes the target whenever the component changes. DriveFromXYZ creates and links the driver
 * from the target side.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Double3ToDouble2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<double3>> Source;

        public readonly FieldDrive<double2> Target;

        public readonly Sync<int> X;
        public readonly Sync<int> Y;

        protected override void OnAwake()
        {
            // These defaults take input[0] and input[1] and drop the third component.
            this.X.Value = 0;
            this.Y.Value = 1;
        }

        protected override void OnChanges()
        {
            if (!Target.IsLinkValid)
                return;
            // When Source is empty, the read falls back to default(double3), so the target gets
            // the default value.
            double3 input = Source.Target?.Value ?? default;
            double2 swizzled = new double2(input[X], input[Y]);
            Target.Target.Value = swizzled;
        }
    }

    public static class Double3ToDouble2SwizzleDriverExtensions
    {
        public static Double3ToDouble2SwizzleDriver DriveFromXYZ(this IField<double2> field, IField<double3> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Double3ToDouble2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
