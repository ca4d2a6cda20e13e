/*
 * Narrows a long3 field to a long2 by picking two components by index, and rewrites the driven
 * target each time the component changes. DriveFromXYZ sets up the driver from the target field.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Long3ToLong2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<long3>> Source;

        public readonly FieldDrive<long2> Target;

        public readonly Sync<int> X;
        public readonly Sync<int> Y;

        protected override void OnAwake()
        {
            // These defaults keep the first two components and drop the third.
            this.X.Value = 0;
            this.Y.Value = 1;
        }

        protected override void OnChanges()
        {
            if (!Target.IsLinkValid)
                return;
            long3 input = Source.Target?.Value ?? default;
            // With X=2 and Y=2, both outputs are input[2].
            long2 val = new long2(input[X], input[Y]);
            Target.Target.Value = val;
        }
    }

    public static class Long3ToLong2SwizzleDriverExtensions
    {
        /// <summary>
        /// The x and y arguments overwrite whatever X and Y held after attachment.
        /// </summary>
        public static Long3ToLong2SwizzleDriver DriveFromXYZ(this IField<long2> field, IField<long3> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Long3ToLong2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
