/*
 * Node that evaluates eight inputs, awaits an asynchronous delegate and writes the unmanaged
 * TResult it yields to Result. T3 is the only parameter without the unmanaged constraint, so Arg3
 * alone is an ObjectInput.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS0660, CS0661

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0008<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	
	public ValueInput<T1> Arg1;
	
	public ValueInput<T2> Arg2;
	
	public ObjectInput<T3> Arg3;
	
	public ValueInput<T4> Arg4;
	
	public ValueInput<T5> Arg5;
	
	public ValueInput<T6> Arg6;
	
	public ValueInput<T7> Arg7;
	
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0008()
	{
		// Readonly ValueOutput created here with this node as its argument.
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Each input is evaluated against the same context before the call, so the delegate
		// receives the values fixed at that point.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// If the delegate throws or its task faults, the await rethrows and this write does not
		// happen.
		Result.Write(value, context);
	}
}
