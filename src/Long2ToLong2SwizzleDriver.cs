/*
 * Mirrors a long2 field into another long2 field with a selectable component order, X and Y being
 * the source indices for each output. DriveFromXY attaches and wires the driver in one call.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Long2ToLong2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<long2>> Source;

        public readonly FieldDrive<long2> Target;

        public readonly Sync<int> X;
        public readonly Sync<int> Y;

        protected override void OnAwake()
        {
            this.X.Value = 0;
            this.Y.Value = 1;
        }

        protected override void OnChanges()
        {
            // Stops without writing when the drive link is not valid.
            if (!Target.IsLinkValid)
                return;
            // An unassigned source reads as default(long2).
            long2 input = Source.Target?.Value ?? default;
            // X=1 and Y=0 write (input[1], input[0]).
            long2 val = new long2(input[X], input[Y]);
            Target.Target.Value = val;
        }
    }

    public static class Long2ToLong2SwizzleDriverExtensions
    {
        public static Long2ToLong2SwizzleDriver DriveFromXY(this IField<long2> field, IField<long2> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Long2ToLong2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
