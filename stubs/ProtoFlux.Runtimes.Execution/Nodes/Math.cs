// Replacement for ProtoFlux.Runtimes.Execution.Nodes.Math: min/max, clamping and interpolation,
// over any type MathX has them for.
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
public class ValueMin<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("Min");

	protected override T Compute(ExecutionContext context) => Ops<T>.Min(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Math")]
public class ValueMax<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("Max");

	protected override T Compute(ExecutionContext context) => Ops<T>.Max(A.Evaluate(context), B.Evaluate(context));
}

/// <summary>The smallest of the inputs; no inputs give default.</summary>
[NodeCategory("Math")]
public class ValueMinMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

	public static bool IsValidGenericType => Ops<T>.Supports("Min");

	protected override T Compute(ExecutionContext context)
	{
		T result = Inputs.Count > 0 ? Inputs.Evaluate(0, context) : default;
		for (int i = 1; i < Inputs.Count; i++)
		{
			result = Ops<T>.Min(result, Inputs.Evaluate(i, context));
		}
		return result;
	}
}

/// <summary>The largest of the inputs; no inputs give default.</summary>
[NodeCategory("Math")]
public class ValueMaxMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

	public static bool IsValidGenericType => Ops<T>.Supports("Max");

	protected override T Compute(ExecutionContext context)
	{
		T result = Inputs.Count > 0 ? Inputs.Evaluate(0, context) : default;
		for (int i = 1; i < Inputs.Count; i++)
		{
			result = Ops<T>.Max(result, Inputs.Evaluate(i, context));
		}
		return result;
	}
}

/// <summary>Replaces NaN and infinite components with those of Fallback.</summary>
[NodeCategory("Math")]
public class ValueFilterInvalid<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> Value;

	public ValueInput<T> Fallback;

	public static bool IsValidGenericType => Ops<T>.Supports("FilterInvalid");

	protected override T Compute(ExecutionContext context) => Ops<T>.FilterInvalid(Value.Evaluate(context), Fallback.Evaluate(context));
}

[NodeCategory("Math")]
public class ValueAbs<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> N;

	public static bool IsValidGenericType => Ops<T>.Supports("Abs");

	protected override T Compute(ExecutionContext context) => Ops<T>.Abs(N.Evaluate(context));
}

[NodeCategory("Math")]
public class ValueLerp<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public ValueInput<float> Lerp;

	public static bool IsValidGenericType => Ops<T>.Supports("Lerp");

	protected override T Compute(ExecutionContext context) => Ops<T>.Lerp(A.Evaluate(context), B.Evaluate(context), Lerp.Evaluate(context));
}

/// <summary>Where Value lies between A and B, 0 at A and 1 at B.</summary>
[NodeCategory("Math")]
public class ValueInverseLerp<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public ValueInput<T> Value;

	public static bool IsValidGenericType => Ops<T>.Supports("InverseLerp");

	protected override T Compute(ExecutionContext context) => Ops<T>.InverseLerp(A.Evaluate(context), B.Evaluate(context), Value.Evaluate(context));
}

/// <summary>Interpolates along the inputs: Lerp 0 gives the first and 1 the last.</summary>
[NodeCategory("Math")]
public class ValueMultiLerp<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<float> Lerp;

	public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

	public static bool IsValidGenericType => Ops<T>.Supports("Lerp");

	protected override T Compute(ExecutionContext context)
	{
		if (Inputs.Count == 0)
		{
			return default;
		}
		float position = MathX.Clamp01(Lerp.Evaluate(context)) * (Inputs.Count - 1);
		int index = MathX.Min((int)position, Inputs.Count - 1);
		if (index == Inputs.Count - 1)
		{
			return Inputs.Evaluate(index, context);
		}
		return Ops<T>.Lerp(Inputs.Evaluate(index, context), Inputs.Evaluate(index + 1, context), position - index);
	}
}

[NodeCategory("Math")]
public class ValueClamp<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> Value;

	public ValueInput<T> Min;

	public ValueInput<T> Max;

	public static bool IsValidGenericType => Ops<T>.Supports("Clamp");

	protected override T Compute(ExecutionContext context) => Ops<T>.Clamp(Value.Evaluate(context), Min.Evaluate(context), Max.Evaluate(context));
}

/// <summary>Wraps Value into the range from zero to Range.</summary>
[NodeCategory("Math")]
public class ValueRepeat<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> Value;

	public ValueInput<T> Range;

	public static bool IsValidGenericType => Ops<T>.Supports("Repeat");

	protected override T Compute(ExecutionContext context) => Ops<T>.Repeat(Value.Evaluate(context), Range.Evaluate(context));
}

/// <summary>Limits the value to the range from zero to one.</summary>
[NodeCategory("Math")]
public class ZeroOneFloat : ValueFunctionNode<ExecutionContext, float>
{
	public ValueInput<float> Value;

	protected override float Compute(ExecutionContext context) => MathX.Clamp01(Value.Evaluate(context));
}

/// <summary>The logistic function 1 / (1 + e^-x).</summary>
[NodeCategory("Math")]
public class SigmoidFloat : ValueFunctionNode<ExecutionContext, float>
{
	public ValueInput<float> X;

	protected override float Compute(ExecutionContext context) => 1f / (1f + (float)System.Math.Exp(-X.Evaluate(context)));
}

/// <summary>Whether two rotations are within Epsilon of each other (q and -q are the same rotation).</summary>
