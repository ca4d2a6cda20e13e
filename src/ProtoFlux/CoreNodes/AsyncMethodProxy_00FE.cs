using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS8603
#pragma warning disable CS8618
#pragma warning disable CS8625
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Async method proxy where the first argument is unmanaged, so Arg0 is a ValueInput. The bound
/// method returns a plain Task with no result.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_00FE<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// Every input is evaluated before the bound method starts, so values stay fixed across the
		// await.
		T0 val = Arg0.Evaluate((ExecutionContext)context);
		T1 val2 = Arg1.Evaluate((ExecutionContext)context);
		T2 val3 = Arg2.Evaluate((ExecutionContext)context);
		T3 val4 = Arg3.Evaluate((ExecutionContext)context);
		T4 val5 = Arg4.Evaluate((ExecutionContext)context);
		T5 val6 = Arg5.Evaluate((ExecutionContext)context);
		T6 val7 = Arg6.Evaluate((ExecutionContext)context);
		T7 val8 = Arg7.Evaluate((ExecutionContext)context);
		// Execute completes only when the bound task completes, and faults propagate through the
		// returned task.
		await method(val, val2, val3, val4, val5, val6, val7, val8);
	}
}
