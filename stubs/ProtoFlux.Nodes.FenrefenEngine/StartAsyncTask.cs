// Replacement for ProtoFlux.Nodes.FenrefenEngine: the node that starts an asynchronous flow from a
// synchronous one (ProtoFluxHelper.StartAsyncTask names it; the legacy loader puts it in front of
// impulses aimed at asynchronous operations).
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// Starts TaskStart in a context of its own, taken over from the starting one, and goes on with
/// OnStarted at once; the task's context returns to the pool when its flow ends.
/// </summary>
[NodeCategory("Actions")]
public class StartAsyncTask : ActionNode<FenrefenEngineContext>
{
	public AsyncCall TaskStart;

	public Continuation OnStarted;

	protected override IOperation Run(FenrefenEngineContext context)
	{
		_ = RunTask(context.Controller.CaptureContextFrom(context));
		return OnStarted.Target;
	}

	private async Task RunTask(FenrefenEngineContext context)
	{
		try
		{
			await TaskStart.ExecuteAsync(context);
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception in ProtoFlux task started by {this}:\n{ex}");
		}
		finally
		{
			context.Controller.ReturnContext(ref context);
		}
	}
}
