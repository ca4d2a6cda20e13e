/*
 * Drives a long2 field from two index-selected components of a long4 field, recomputed in
 * OnChanges. DriveFromXYZW attaches the driver on the nearest Slot above the target field and
 * links it.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Long4ToLong2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<long4>> Source;

        public readonly FieldDrive<long2> Target;

        /// <summary>
        /// Source indices for the first and second output components; repeats are allowed.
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
            // A missing source gives default(long4), whose components are then copied.
            long4 input = Source.Target?.Value ?? default;
            // For X=3 and Y=0, the output is (input[3], input[0]).
            long2 val = new long2(input[X], input[Y]);
            Target.Target.Value = val;
        }
    }

    public static class Long4ToLong2SwizzleDriverExtensions
    {
        public static Long4ToLong2SwizzleDriver DriveFromXYZW(this IField<long2> field, IField<long4> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Long4ToLong2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
