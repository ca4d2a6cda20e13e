// Replacement for ProtoFlux.Runtimes.Execution.Nodes.Operators: arithmetic, comparison,
// conditional and null-check nodes over any type that has the operation, and approximate
// comparisons of rotations.
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
public class ValueAdd<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("Add");

	protected override T Compute(ExecutionContext context) => Ops<T>.Add(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ValueSub<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("Sub");

	protected override T Compute(ExecutionContext context) => Ops<T>.Sub(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ValueMul<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("Mul");

	protected override T Compute(ExecutionContext context) => Ops<T>.Mul(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ValueDiv<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("Div");

	protected override T Compute(ExecutionContext context) => Ops<T>.Div(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ValueMod<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("Mod");

	protected override T Compute(ExecutionContext context) => Ops<T>.Mod(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ValueNegate<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public static bool IsValidGenericType => Ops<T>.Supports("Negate");

	protected override T Compute(ExecutionContext context)
	{
		T a = A.Evaluate(context);
		return Ops<T>.Negate(a);
	}
}

[NodeCategory("Operators")]
public class ValueInc<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public static bool IsValidGenericType => Ops<T>.Supports("One") && Ops<T>.Supports("Add");

	protected override T Compute(ExecutionContext context)
	{
		T a = A.Evaluate(context);
		return Ops<T>.Add(a, Ops<T>.One);
	}
}

[NodeCategory("Operators")]
public class ValueDec<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public static bool IsValidGenericType => Ops<T>.Supports("One") && Ops<T>.Supports("Sub");

	protected override T Compute(ExecutionContext context)
	{
		T a = A.Evaluate(context);
		return Ops<T>.Sub(a, Ops<T>.One);
	}
}

[NodeCategory("Operators")]
public class ValueSquare<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public static bool IsValidGenericType => Ops<T>.Supports("Mul");

	protected override T Compute(ExecutionContext context)
	{
		T a = A.Evaluate(context);
		return Ops<T>.Mul(a, a);
	}
}

[NodeCategory("Operators")]
public class ValueCube<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public static bool IsValidGenericType => Ops<T>.Supports("Mul");

	protected override T Compute(ExecutionContext context)
	{
		T a = A.Evaluate(context);
		return Ops<T>.Mul(Ops<T>.Mul(a, a), a);
	}
}

[NodeCategory("Operators")]
public class ValueOneMinus<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public static bool IsValidGenericType => Ops<T>.Supports("One") && Ops<T>.Supports("Sub");

	protected override T Compute(ExecutionContext context)
	{
		T a = A.Evaluate(context);
		return Ops<T>.Sub(Ops<T>.One, a);
	}
}

[NodeCategory("Operators")]
public class ValueReciprocal<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> A;

	public static bool IsValidGenericType => Ops<T>.Supports("One") && Ops<T>.Supports("Div");

	protected override T Compute(ExecutionContext context)
	{
		T a = A.Evaluate(context);
		return Ops<T>.Div(Ops<T>.One, a);
	}
}

/// <summary>Gives both A + B and A - B.</summary>
[NodeCategory("Operators")]
public class ValuePlusMinus<T> : VoidNode<ExecutionContext> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public readonly ValueOutput<T> Plus;

	public readonly ValueOutput<T> Minus;

	public static bool IsValidGenericType => Ops<T>.Supports("Add") && Ops<T>.Supports("Sub");

	public ValuePlusMinus()
	{
		Plus = new ValueOutput<T>(this);
		Minus = new ValueOutput<T>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		T a = A.Evaluate(context);
		T b = B.Evaluate(context);
		Plus.Write(Ops<T>.Add(a, b), context);
		Minus.Write(Ops<T>.Sub(a, b), context);
	}
}

[NodeCategory("Operators")]
public class ValueLessThan<T> : ValueFunctionNode<ExecutionContext, bool> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("LessThan");

	protected override bool Compute(ExecutionContext context) => Ops<T>.LessThan(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ValueLessOrEqual<T> : ValueFunctionNode<ExecutionContext, bool> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("LessOrEqual");

	protected override bool Compute(ExecutionContext context) => Ops<T>.LessOrEqual(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ValueGreaterThan<T> : ValueFunctionNode<ExecutionContext, bool> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("GreaterThan");

	protected override bool Compute(ExecutionContext context) => Ops<T>.GreaterThan(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ValueGreaterOrEqual<T> : ValueFunctionNode<ExecutionContext, bool> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	public static bool IsValidGenericType => Ops<T>.Supports("GreaterOrEqual");

	protected override bool Compute(ExecutionContext context) => Ops<T>.GreaterOrEqual(A.Evaluate(context), B.Evaluate(context));
}

/// <summary>Folds the operation over the inputs from the first one on; no inputs give default.</summary>
[NodeCategory("Operators")]
public class ValueAddMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

	public static bool IsValidGenericType => Ops<T>.Supports("Add");

	protected override T Compute(ExecutionContext context)
	{
		if (Inputs.Count == 0)
		{
			return default;
		}
		T result = Inputs.Evaluate(0, context);
		for (int i = 1; i < Inputs.Count; i++)
		{
			result = Ops<T>.Add(result, Inputs.Evaluate(i, context));
		}
		return result;
	}
}

/// <summary>Folds the operation over the inputs from the first one on; no inputs give default.</summary>
[NodeCategory("Operators")]
public class ValueSubMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

	public static bool IsValidGenericType => Ops<T>.Supports("Sub");

	protected override T Compute(ExecutionContext context)
	{
		if (Inputs.Count == 0)
		{
			return default;
		}
		T result = Inputs.Evaluate(0, context);
		for (int i = 1; i < Inputs.Count; i++)
		{
			result = Ops<T>.Sub(result, Inputs.Evaluate(i, context));
		}
		return result;
	}
}

/// <summary>Folds the operation over the inputs from the first one on; no inputs give default.</summary>
[NodeCategory("Operators")]
public class ValueMulMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

	public static bool IsValidGenericType => Ops<T>.Supports("Mul");

	protected override T Compute(ExecutionContext context)
	{
		if (Inputs.Count == 0)
		{
			return default;
		}
		T result = Inputs.Evaluate(0, context);
		for (int i = 1; i < Inputs.Count; i++)
		{
			result = Ops<T>.Mul(result, Inputs.Evaluate(i, context));
		}
		return result;
	}
}

/// <summary>Folds the operation over the inputs from the first one on; no inputs give default.</summary>
[NodeCategory("Operators")]
public class ValueDivMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

	public static bool IsValidGenericType => Ops<T>.Supports("Div");

	protected override T Compute(ExecutionContext context)
	{
		if (Inputs.Count == 0)
		{
			return default;
		}
		T result = Inputs.Evaluate(0, context);
		for (int i = 1; i < Inputs.Count; i++)
		{
			result = Ops<T>.Div(result, Inputs.Evaluate(i, context));
		}
		return result;
	}
}

[NodeCategory("Operators")]
public class ValueConditional<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<bool> Condition;

	public ValueInput<T> OnTrue;

	public ValueInput<T> OnFalse;

	protected override T Compute(ExecutionContext context) => Condition.Evaluate(context) ? OnTrue.Evaluate(context) : OnFalse.Evaluate(context);
}

[NodeCategory("Operators")]
public class ObjectConditional<T> : ObjectFunctionNode<ExecutionContext, T>
{
	public ValueInput<bool> Condition;

	public ObjectInput<T> OnTrue;

	public ObjectInput<T> OnFalse;

	protected override T Compute(ExecutionContext context) => Condition.Evaluate(context) ? OnTrue.Evaluate(context) : OnFalse.Evaluate(context);
}

[NodeCategory("Operators")]
public class IsNull<T> : ValueFunctionNode<ExecutionContext, bool>
{
	public ObjectInput<T> Instance;

	protected override bool Compute(ExecutionContext context) => Instance.Evaluate(context) == null;
}

[NodeCategory("Operators")]
public class NotNull<T> : ValueFunctionNode<ExecutionContext, bool>
{
	public ObjectInput<T> Instance;

	protected override bool Compute(ExecutionContext context) => Instance.Evaluate(context) != null;
}

[NodeCategory("Operators")]
public class Approximately_FloatQ : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueInput<floatQ> A;

	public ValueInput<floatQ> B;

	public ValueInput<float> Epsilon;

	internal static bool Same(floatQ a, floatQ b, float epsilon)
	{
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		return 1f - System.Math.Abs(dot) <= epsilon;
	}

	protected override bool Compute(ExecutionContext context) => Same(A.Evaluate(context), B.Evaluate(context), Epsilon.Evaluate(context, 1e-6f));
}

[NodeCategory("Operators")]
public class ApproximatelyNot_FloatQ : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueInput<floatQ> A;

	public ValueInput<floatQ> B;

	public ValueInput<float> Epsilon;

	protected override bool Compute(ExecutionContext context) => !Approximately_FloatQ.Same(A.Evaluate(context), B.Evaluate(context), Epsilon.Evaluate(context, 1e-6f));
}

[NodeCategory("Operators")]
public class Approximately_DoubleQ : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueInput<doubleQ> A;

	public ValueInput<doubleQ> B;

	public ValueInput<double> Epsilon;

	internal static bool Same(doubleQ a, doubleQ b, double epsilon)
	{
		double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		return 1.0 - System.Math.Abs(dot) <= epsilon;
	}

	protected override bool Compute(ExecutionContext context) => Same(A.Evaluate(context), B.Evaluate(context), Epsilon.Evaluate(context, 1e-9));
}

[NodeCategory("Operators")]
public class ApproximatelyNot_DoubleQ : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueInput<doubleQ> A;

	public ValueInput<doubleQ> B;

	public ValueInput<double> Epsilon;

	protected override bool Compute(ExecutionContext context) => !Approximately_DoubleQ.Same(A.Evaluate(context), B.Evaluate(context), Epsilon.Evaluate(context, 1e-9));
}
