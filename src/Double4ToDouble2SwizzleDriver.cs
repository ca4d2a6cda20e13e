/*
 * Picks two components of a double4 field by index and drives a double2 field with the pair.
 * OnChanges recomputes it, and DriveFromXYZW sets up a driver for a given target.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Double4ToDouble2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<double4>> Source;

        public readonly FieldDrive<double2> Target;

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
            double4 input = Source.Target?.Value ?? default;
            // For X=3 and Y=2, the result is (input[3], input[2]).
            double2 swizzled = new double2(input[X], input[Y]);
            Target.Target.Value = swizzled;
        }
    }

    public static class Double4ToDouble2SwizzleDriverExtensions
    {
        /// <summary>
        /// Attaches to the nearest Slot above the target field and returns the driver, whose X and
        /// Y can still be changed afterwards.
        /// </summary>
        public static Double4ToDouble2SwizzleDriver DriveFromXYZW(this IField<double2> field, IField<double4> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Double4ToDouble2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
