// Replacement for ProtoFlux.Core: impulses, the node fields that point at the operation a flow
// runs next.
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Core;

/// <summary>
/// Kind of an impulse. A call starts a flow of its own, so Call and AsyncCall share their values
/// with SyncFlow and AsyncFlow.
/// </summary>
public enum ImpulseType
{
	Continuation,
	SyncFlow,
	AsyncFlow,
	SyncResumption,
	AsyncResumption,
	Call = SyncFlow,
	AsyncCall = AsyncFlow
}

/// <summary>Where the current flow goes on after an operation; the operation returns its Target.</summary>
public struct Continuation : IImpulseElement
{
	public IOperation Target { get; set; }

	public ImpulseType Type => ImpulseType.Continuation;
}

/// <summary>Runs a synchronous flow to its end and comes back.</summary>
public struct Call : IImpulseElement
{
	public IOperation Target { get; set; }

	public ImpulseType Type => ImpulseType.Call;

	public void Execute(ExecutionContext context)
	{
		context.Execute(Target);
	}
}

/// <summary>Runs a flow that may await, and completes when it ends.</summary>
public struct AsyncCall : IImpulseElement
{
	public IOperation Target { get; set; }

	public ImpulseType Type => ImpulseType.AsyncCall;

	public Task ExecuteAsync(ExecutionContext context)
	{
		return context.ExecuteAsync(Target);
	}
}

/// <summary>Resumes a synchronous flow after something the node waited for.</summary>
public struct SyncResumption : IImpulseElement
{
	public IOperation Target { get; set; }

	public ImpulseType Type => ImpulseType.SyncResumption;

	public void Execute(ExecutionContext context)
	{
		context.Execute(Target);
	}
}

/// <summary>Resumes a flow that may await after something the node waited for.</summary>
public struct AsyncResumption : IImpulseElement
{
	public IOperation Target { get; set; }

	public ImpulseType Type => ImpulseType.AsyncResumption;

	public Task ExecuteAsync(ExecutionContext context)
	{
		return context.ExecuteAsync(Target);
	}
}
