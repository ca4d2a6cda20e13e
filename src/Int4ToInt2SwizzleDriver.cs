/*
 * Extracts two components of an int4 field, chosen by index, into a driven int2 field whenever the
 * component changes. The extension creates the driver from the target field and sets its indices.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Int4ToInt2SwizzleDriver : Component
    {
        public readonly RelayRef<IField<int4>> Source;

        public readonly FieldDrive<int2> Target;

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
            int4 input = Source.Target?.Value ?? default;
            // X=2 and Y=3 give (input[2], input[3]), the last two components.
            int2 val = new int2(input[X], input[Y]);
            Target.Target.Value = val;
        }
    }

    public static class Int4ToInt2SwizzleDriverExtensions
    {
        /// <summary>
        /// Attaches the driver to the target field's nearest parent Slot, and the returned instance
        /// holds the given indices.
        /// </summary>
        public static Int4ToInt2SwizzleDriver DriveFromXYZW(this IField<int2> field, IField<int4> source, int x = 0, int y = 1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Int4ToInt2SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            return driver;
        }
    }
}
