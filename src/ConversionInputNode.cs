namespace FenrefenEngine;

/// <summary>
/// A node that reads one source node and converts its value. A missing source or a null source
/// value yields null, unconverted.
/// </summary>
public abstract class ConversionInputNode<I, O> : IInputNode<O>, IInputNode where I : struct where O : struct
{
	public IInputNode<I> Source;

	public ConversionInputNode(IInputNode<I> source)
	{
		Source = source;
	}

	protected abstract O Convert(I input, in InputEvaluationContext context);

	/// <summary>
	/// Clears the state a stateful conversion keeps between evaluations.
	/// </summary>
	protected virtual void ResetConversion()
	{
	}

	public O? Evaluate(in InputEvaluationContext context)
	{
		I? input = Source?.Evaluate(in context);
		if (!input.HasValue)
		{
			return null;
		}
		return Convert(input.Value, in context);
	}

	public void ResetNode()
	{
		Source?.ResetNode();
		ResetConversion();
	}
}
