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
/// Variant with unconstrained TResult, so the awaited value goes to an ObjectOutput and may be
/// null. Arg0 is the unmanaged argument.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00FE<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All arguments are evaluated before the call, in Arg0 to Arg7 order, with no re-read
		// after the await.
		T0 val = Arg0.Evaluate((ExecutionContext)context);
		T1 val2 = Arg1.Evaluate((ExecutionContext)context);
		T2 val3 = Arg2.Evaluate((ExecutionContext)context);
		T3 val4 = Arg3.Evaluate((ExecutionContext)context);
		T4 val5 = Arg4.Evaluate((ExecutionContext)context);
		T5 val6 = Arg5.Evaluate((ExecutionContext)context);
		T6 val7 = Arg6.Evaluate((ExecutionContext)context);
		T7 val8 = Arg7.Evaluate((ExecutionContext)context);
		// If awaiting throws, execution stops here and the output keeps its old value.
		TResult val9 = await method(val, val2, val3, val4, val5, val6, val7, val8);
		// Written with the context from the start of Execute once the awaited method has finished.
		Result.Write(val9, (ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_00FE()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
