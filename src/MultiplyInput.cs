using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Computes the product of two inputs<br/>
/// 计算两个输入的乘积<br/>
/// </summary>
public class MultiplyInput<T> : IInputNode<T> where T : struct
{
	public IInputNode<T> A;

	public IInputNode<T> B;

	public MultiplyInput(IInputNode<T> a, IInputNode<T> b)
	{
		A = a;
		B = b;
	}

	public T? Evaluate(in InputEvaluationContext context)
	{
		// Both inputs are evaluated before the null check, so each one advances its state even
		// when the other has no value.
		var valueA = A?.Evaluate(in context);
		var valueB = B?.Evaluate(in context);
		// The product is absent if either factor is absent. A missing factor is not treated as one
		// or zero.
		if (!valueA.HasValue || !valueB.HasValue)
			return null;
		return Coder<T>.Mul(valueA.Value, valueB.Value);
	}

	public void ResetNode()
	{
		A?.ResetNode();
		B?.ResetNode();
	}

	T? IInputNode<T>.Evaluate(in InputEvaluationContext context)
	{
		return Evaluate(in context);
	}
}

/// <summary>
/// Computes the product of an input with a constant value<br/>
/// 计算输入与常数值的乘积<br/>
/// </summary>
/// <typeparam name="T">The type of the input and output values</typeparam>
public class MultiplyInputByConstant<T> : ConversionInputNode<T, T> where T : struct
{
    public T Constant;

    public MultiplyInputByConstant(IInputNode<T> source, T constant) : base(source)
    {
        this.Constant = constant;
    }

    /// <summary>
    /// Reads Constant on every evaluation, so changing the field takes effect on the next frame.
    /// </summary>
    protected override T Convert(T input, in InputEvaluationContext context)
    {
        return Coder<T>.Mul(input, Constant);
    }
}
