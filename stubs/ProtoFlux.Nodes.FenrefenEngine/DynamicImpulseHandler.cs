// Replacement for ProtoFlux.Nodes.FenrefenEngine: the handler ProtoFluxHelper uses to send dynamic
// impulses to the receiver nodes under a slot.
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

namespace ProtoFlux.Nodes.FenrefenEngine;

/// <summary>
/// Triggers the receivers under a slot whose tag matches. A receiver runs in the source context
/// when that belongs to its group, otherwise in a context of its own group. Receivers run their
/// flows to the end, so the asynchronous forms complete once they all have.
/// </summary>
internal class DynamicImpulseHandler : IDynamicImpulseHandler
{
	public int TriggerDynamicImpulse(Slot hierarchy, string tag, bool excludeDisabled, FenrefenEngineContext sourceContext = null)
	{
		return Trigger(hierarchy, tag, excludeDisabled, sourceContext, (DynamicImpulseReceiver r, FenrefenEngineContext c) => r.Trigger(c), (r, c) => r.Accepts(tag, c));
	}

	public int TriggerDynamicImpulseWithArgument<T>(Slot hierarchy, string tag, bool excludeDisabled, T argument, FenrefenEngineContext sourceContext = null)
	{
		return Trigger(hierarchy, tag, excludeDisabled, sourceContext, (DynamicImpulseReceiverWithValue<T> r, FenrefenEngineContext c) => r.Trigger(argument, c), (r, c) => r.Accepts(tag, c));
	}

	public Task<int> TriggerAsyncDynamicImpulse(Slot hierarchy, string tag, bool excludeDisabled, FenrefenEngineContext sourceContext = null)
	{
		return Task.FromResult(TriggerDynamicImpulse(hierarchy, tag, excludeDisabled, sourceContext));
	}

	public Task<int> TriggerAsyncDynamicImpulseWithArgument<T>(Slot hierarchy, string tag, bool excludeDisabled, T argument, FenrefenEngineContext sourceContext = null)
	{
		return Task.FromResult(TriggerDynamicImpulseWithArgument(hierarchy, tag, excludeDisabled, argument, sourceContext));
	}

	private static int Trigger<R>(Slot hierarchy, string tag, bool excludeDisabled, FenrefenEngineContext sourceContext, Action<R, FenrefenEngineContext> trigger, Func<R, FenrefenEngineContext, bool> accepts) where R : class
	{
		int count = 0;
		foreach (ProtoFluxNode node in hierarchy.GetComponentsInChildren((ProtoFluxNode n) => n.IsBuilt && n.NodeInstance is R, excludeDisabled: excludeDisabled))
		{
			R receiver = (R)node.NodeInstance;
			void Run(FenrefenEngineContext context)
			{
				if (accepts(receiver, context))
				{
					trigger(receiver, context);
					count++;
				}
			}
			if (sourceContext != null && sourceContext.Group == node.Group)
			{
				Run(sourceContext);
			}
			else
			{
				node.Group.ExecuteImmediatelly(default, Run);
			}
		}
		return count;
	}
}
