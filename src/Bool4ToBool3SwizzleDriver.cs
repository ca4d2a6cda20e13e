/*
 * Takes three components out of a bool4 field, chosen by index, and drives a bool3 field with
 * them. OnChanges does the copy, and the extension method sets everything up from the target
 * field.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Bool4ToBool3SwizzleDriver : Component
    {
        public readonly RelayRef<IField<bool4>> Source;

        public readonly FieldDrive<bool3> Target;

        public readonly Sync<int> X;
        public readonly Sync<int> Y;
        public readonly Sync<int> Z;

        protected override void OnAwake()
        {
            // With the defaults 0, 1, 2, the fourth source component is dropped.
            this.X.Value = 0;
            this.Y.Value = 1;
            this.Z.Value = 2;
        }

        protected override void OnChanges()
        {
            if (!Target.IsLinkValid)
                return;
            bool4 input = Source.Target?.Value ?? default;
            bool3 swizzled = new bool3(input[X], input[Y], input[Z]);
            Target.Target.Value = swizzled;
        }
    }

    public static class Bool4ToBool3SwizzleDriverExtensions
    {
        /// <summary>
        /// Puts the driver on the nearest Slot above the target field, then assigns Source, Target
        /// and the three indices from the arguments.
        /// </summary>
        public static Bool4ToBool3SwizzleDriver DriveFromXYZW(this IField<bool3> field, IField<bool4> source, int x = 0, int y = 1, int z = 2)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Bool4ToBool3SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            driver.Z.Value = z;
            return driver;
        }
    }
}
