/*
 * Drives a colorX field from a float4 field: the four components are read from the source at the
 * indices in X, Y, Z and W, then wrapped as an sRGB colorX.
 */
using Elements.Core;
using Renderite.Shared;
namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Float4ToColorXSwizzleDriver : Component
{
    public readonly RelayRef<IField<float4>> Source;

    public readonly FieldDrive<colorX> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    protected override void OnAwake()
    {
        X.Value = 0;
        Y.Value = 1;
        Z.Value = 2;
        W.Value = 3;
    }

    protected override void OnChanges()
    {
        if (!Target.IsLinkValid)
        {
            return;
        }
        // An unlinked source is read as the zero vector, so with in-range indices the target is
        // still written with all-zero components.
        float4 value = Source.Target?.Value ?? default(float4);
        colorX swizzled = new colorX(value[(int)X], value[(int)Y], value[(int)Z], value[(int)W], ColorProfile.sRGB);
        Target.Target.Value = swizzled;
    }

    public static Float4ToColorXSwizzleDriver __New()
    {
        return new Float4ToColorXSwizzleDriver();
    }
}
