using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Node wrapping an async function of seven arguments. Arguments 2 to 4 and the result are
/// unmanaged, so they use value ports; the other arguments use object ports.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0063<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All seven inputs are read before the call, in argument order, and an unconnected input
		// yields the default of its type.
		T0 a = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 b = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 c = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 d = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 e = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 f = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 g = Arg6.Evaluate((ExecutionContext)context, default(T6));
		// The output is written only after the task completes; if the task faults, the exception
		// propagates and Result is not written.
		TResult val = await method(a, b, c, d, e, f, g);
		Result.Write(val, (ExecutionContext)context);
	}

	public AsyncValueFunctionProxy_0063()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
