/*
 * Drives a bool3 field from a bool2 field, picking each output component out of the source by
 * index, and recomputes whenever the component changes. The extension method wires source, target
 * and indices in one call.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Bool2ToBool3SwizzleDriver : Component
    {
        public readonly RelayRef<IField<bool2>> Source;

        public readonly FieldDrive<bool3> Target;

        /// <summary>
        /// Indices into the source: output component one is input[X], two is input[Y], three is
        /// input[Z], and repeats are allowed.
        /// </summary>
        public readonly Sync<int> X;
        public readonly Sync<int> Y;
        public readonly Sync<int> Z;

        protected override void OnAwake()
        {
            this.X.Value = 0;
            this.Y.Value = 1;
            this.Z.Value = -1;
        }

        protected override void OnChanges()
        {
            if (!Target.IsLinkValid)
                return;
            // With no source, the null-conditional read falls back to the default bool2.
            bool2 input = Source.Target?.Value ?? default;
            bool3 swizzled = new bool3(input[X], input[Y], input[Z]);
            Target.Target.Value = swizzled;
        }
    }

    public static class Bool2ToBool3SwizzleDriverExtensions
    {
        public static Bool2ToBool3SwizzleDriver DriveFromXY(this IField<bool3> field, IField<bool2> source, int x = 0, int y = 1, int z = -1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Bool2ToBool3SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            driver.Z.Value = z;
            return driver;
        }
    }
}
