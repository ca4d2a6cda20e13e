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
/// Same as the value variant except TResult is unconstrained, so the result goes to an ObjectOutput
/// and may be null.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00FD<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Every argument is evaluated up front in Arg0 to Arg7 order before the bound method runs.
		T0 val = Arg0.Evaluate((ExecutionContext)context);
		T1 val2 = Arg1.Evaluate((ExecutionContext)context);
		T2 val3 = Arg2.Evaluate((ExecutionContext)context);
		T3 val4 = Arg3.Evaluate((ExecutionContext)context);
		T4 val5 = Arg4.Evaluate((ExecutionContext)context);
		T5 val6 = Arg5.Evaluate((ExecutionContext)context);
		T6 val7 = Arg6.Evaluate((ExecutionContext)context);
		T7 val8 = Arg7.Evaluate((ExecutionContext)context);
		// A faulted task throws here and skips the write, leaving Result unchanged.
		TResult val9 = await method(val, val2, val3, val4, val5, val6, val7, val8);
		// Written only after the awaited method completes, using the context from the start of
		// Execute.
		Result.Write(val9, (ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_00FD()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
