/*
 * Builds a byte3 from chosen components of a byte2 field and writes it to a driven byte3 field
 * each time the component changes. DriveFromXY creates and configures one in a single call.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Relations/Swizzle Drivers")]
    public class Byte2ToByte3SwizzleDriver : Component
    {
        public readonly RelayRef<IField<byte2>> Source;

        public readonly FieldDrive<byte3> Target;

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
            // A missing source gives default(byte2), so the target is still written rather than
            // left as it was.
            byte2 input = Source.Target?.Value ?? default;
            // With X=1 and Y=0, the first two outputs are input[1] then input[0], which swaps the
            // pair.
            byte3 swizzled = new byte3(input[X], input[Y], input[Z]);
            Target.Target.Value = swizzled;
        }
    }

    public static class Byte2ToByte3SwizzleDriverExtensions
    {
        public static Byte2ToByte3SwizzleDriver DriveFromXY(this IField<byte3> field, IField<byte2> source, int x = 0, int y = 1, int z = -1)
        {
            var driver = field.FindNearestParent<Slot>().AttachComponent<Byte2ToByte3SwizzleDriver>();
            driver.Source.Target = source;
            driver.Target.Target = field;
            driver.X.Value = x;
            driver.Y.Value = y;
            driver.Z.Value = z;
            return driver;
        }
    }
}
