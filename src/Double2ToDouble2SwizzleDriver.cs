/*
 * Drives a double2 field from another double2 field, with X and Y choosing which source component
 * lands in each output slot. The extension attaches the driver to the target's slot and wires it
 * up.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Double2ToDouble2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<double2>> Source;

        public readonly FieldDrive<double2> Target;

        /// <summary>
        /// Equal values are allowed: X=Y=1 puts input[1] in both outputs.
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
            // With no valid drive link there is nothing to write, so the update is skipped.
            if (!Target.IsLinkValid)
                return;
            double2 input = Source.Target?.Value ?? default;
            double2 swizzled = new double2(input[X], input[Y]);
            Target.Target.Value = swizzled;
        }
    }

    public static class Double2ToDouble2SwizzleDriverExtensions
    {
        public static Double2ToDouble2SwizzleDriver DriveFromXY(this IField<double2> field, IField<double2> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Double2ToDouble2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
