/*
 * Typed input node evaluated against a context, which returns a nullable struct value and can be
 * reset.
 */
namespace FenrefenEngine;

public interface IInputNode<T> : IInputNode where T : struct
{
	T? Evaluate(in InputEvaluationContext context);

	void ResetNode();
}
