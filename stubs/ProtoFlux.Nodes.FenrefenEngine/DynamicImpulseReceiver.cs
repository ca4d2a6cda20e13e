// Replacement for ProtoFlux.Nodes.FenrefenEngine (the engine's node library, loaded as a plug-in by
// ProtoFluxHelper.Initialize): the nodes that receive the dynamic impulses the engine sends into a
// slot hierarchy by tag.
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>Runs OnTriggered when a dynamic impulse with its Tag is sent to a hierarchy it is in.</summary>
[NodeCategory("Actions")]
public class DynamicImpulseReceiver : VoidNode<FenrefenEngineContext>
{
	public ObjectInput<string> Tag;

	public Call OnTriggered;

	public bool Accepts(string tag, FenrefenEngineContext context)
	{
		return Tag.Evaluate(context) == tag;
	}

	public void Trigger(FenrefenEngineContext context)
	{
		OnTriggered.Execute(context);
	}
}

/// <summary>Runs OnTriggered with the impulse's argument in Value, when the argument is a T.</summary>
[NodeCategory("Actions")]
public class DynamicImpulseReceiverWithValue<T> : VoidNode<FenrefenEngineContext>
{
	public ObjectInput<string> Tag;

	public Call OnTriggered;

	public readonly ObjectOutput<T> Value;

	public DynamicImpulseReceiverWithValue()
	{
		Value = new ObjectOutput<T>(this);
	}

	public bool Accepts(string tag, FenrefenEngineContext context)
	{
		return Tag.Evaluate(context) == tag;
	}

	public void Trigger(T value, FenrefenEngineContext context)
	{
		Value.Write(value, context);
		OnTriggered.Execute(context);
	}
}
