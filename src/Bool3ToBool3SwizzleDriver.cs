/*
 * Reorders or repeats the components of one bool3 field into another bool3 field through three
 * source indices. OnChanges rebuilds the result, and DriveFromXYZ attaches and configures the
 * component on the target's slot.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Bool3ToBool3SwizzleDriver : Component
    {
        public readonly RelayRef<IField<bool3>> Source;

        public readonly FieldDrive<bool3> Target;

        public readonly Sync<int> X;
        public readonly Sync<int> Y;
        public readonly Sync<int> Z;

        protected override void OnAwake()
        {
            // Defaults 0, 1, 2 make a fresh driver copy the source unchanged.
            this.X.Value = 0;
            this.Y.Value = 1;
            this.Z.Value = 2;
        }

        protected override void OnChanges()
        {
            // Without a valid drive link there is no field to write, so the update stops here.
            if (!Target.IsLinkValid)
                return;
            bool3 input = Source.Target?.Value ?? default;
            // For example, X=2, Y=1, Z=0 yields (input[2], input[1], input[0]), which reverses the
            // order.
            bool3 swizzled = new bool3(input[X], input[Y], input[Z]);
            Target.Target.Value = swizzled;
        }
    }

    public static class Bool3ToBool3SwizzleDriverExtensions
    {
        public static Bool3ToBool3SwizzleDriver DriveFromXYZ(this IField<bool3> field, IField<bool3> source, int x = 0, int y = 1, int z = 2)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Bool3ToBool3SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            driver.Z.Value = z;
            return driver;
        }
    }
}
