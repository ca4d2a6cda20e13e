/*
 * Drives a doubleQ field from a double2 field by picking, for each of the four output components,
 * the source component whose index is held in X, Y, Z or W.
 */
using Elements.Core;
namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Double2ToDoubleQSwizzleDriver : Component
{
    public readonly RelayRef<IField<double2>> Source;

    public readonly FieldDrive<doubleQ> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    protected override void OnAwake()
    {
        X.Value = 0;
        Y.Value = 1;
        Z.Value = -1;
        W.Value = -1;
    }

    protected override void OnChanges()
    {
        if (!Target.IsLinkValid)
        {
            return;
        }
        // An unlinked source is read as the zero vector, so the target is still written.
        double2 value = Source.Target?.Value ?? default(double2);
        doubleQ swizzled = new doubleQ(value[(int)X], value[(int)Y], value[(int)Z], value[(int)W]);
        Target.Target.Value = swizzled;
    }

    public static Double2ToDoubleQSwizzleDriver __New()
    {
        return new Double2ToDoubleQSwizzleDriver();
    }
}
