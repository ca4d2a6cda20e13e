namespace FenrefenEngine;

/// <summary>
/// Always yields the same value.
/// </summary>
public class ConstantInput<T> : IInputNode<T>, IInputNode where T : struct
{
	public T Value;

	public ConstantInput(T value)
	{
		Value = value;
	}

	public T? Evaluate(in InputEvaluationContext context)
	{
		return Value;
	}

	public void ResetNode()
	{
	}
}
