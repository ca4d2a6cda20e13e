/*
 * Input nodes that reorder the components of their source vector, or move them into a
 * three-component vector. Each class returns its source's swizzle property, and the class name
 * spells out that order.
 */
using Elements.Core;

namespace FenrefenEngine;

public class Swizzle_YX : ConversionInputNode<float2, float2>
{
    public Swizzle_YX(IInputNode<float2> source) : base(source) { }
    /// <summary>
    /// Swaps the two components: (1, 2) becomes (2, 1).
    /// </summary>
    protected override float2 Convert(float2 input, in InputEvaluationContext context) => input.yx;
}

public class Swizzle_XY0 : ConversionInputNode<float2, float3>
{
    public Swizzle_XY0(IInputNode<float2> source) : base(source) { }
    /// <summary>
    /// Widens two components to three, keeping x and y in the first two slots.
    /// </summary>
    protected override float3 Convert(float2 input, in InputEvaluationContext context) => input.xy_;
}

public class Swizzle_X0Y : ConversionInputNode<float2, float3>
{
    public Swizzle_X0Y(IInputNode<float2> source) : base(source) { }
    /// <summary>
    /// Widens to three components, with x in the first slot and y in the third.
    /// </summary>
    protected override float3 Convert(float2 input, in InputEvaluationContext context) => input.x_y;
}

public class Swizzle_0XY : ConversionInputNode<float2, float3>
{
    public Swizzle_0XY(IInputNode<float2> source) : base(source) { }
    /// <summary>
    /// Widens to three components, with x in the second slot and y in the third.
    /// </summary>
    protected override float3 Convert(float2 input, in InputEvaluationContext context) => input._xy;
}

public class Swizzle_XZY : ConversionInputNode<float3, float3>
{
    public Swizzle_XZY(IInputNode<float3> source) : base(source) { }
    /// <summary>
    /// Swaps y and z: (1, 2, 3) becomes (1, 3, 2).
    /// </summary>
    protected override float3 Convert(float3 input, in InputEvaluationContext context) => input.xzy;
}

public class Swizzle_YXZ : ConversionInputNode<float3, float3>
{
    public Swizzle_YXZ(IInputNode<float3> source) : base(source) { }
    /// <summary>
    /// Swaps x and y: (1, 2, 3) becomes (2, 1, 3).
    /// </summary>
    protected override float3 Convert(float3 input, in InputEvaluationContext context) => input.yxz;
}

public class Swizzle_ZYX : ConversionInputNode<float3, float3>
{
    public Swizzle_ZYX(IInputNode<float3> source) : base(source) { }
    /// <summary>
    /// Reverses the order: (1, 2, 3) becomes (3, 2, 1).
    /// </summary>
    protected override float3 Convert(float3 input, in InputEvaluationContext context) => input.zyx;
}

public class Swizzle_ZXY : ConversionInputNode<float3, float3>
{
    public Swizzle_ZXY(IInputNode<float3> source) : base(source) { }
    /// <summary>
    /// Rotates the components: (1, 2, 3) becomes (3, 1, 2).
    /// </summary>
    protected override float3 Convert(float3 input, in InputEvaluationContext context) => input.zxy;
}
