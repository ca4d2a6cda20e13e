/*
 * Turns a seven-parameter delegate that returns Task<TResult> into a graph node that awaits the
 * call and writes the value to Result. TResult must be unmanaged, so Result is a value output. T0,
 * T1, T5 and T6 come in through value inputs and T2 to T4 through object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_001C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public readonly ValueOutput<TResult> Result;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The arguments are evaluated left to right before the call, each with default(T) as the
		// second argument to Evaluate. Result.Write only happens once the task has produced a
		// value.
		TResult val = await method((Arg0.Evaluate(context, default(T0))), (Arg1.Evaluate(context, default(T1))), (Arg2.Evaluate(context, default(T2))), (Arg3.Evaluate(context, default(T3))), (Arg4.Evaluate(context, default(T4))), (Arg5.Evaluate(context, default(T5))), (Arg6.Evaluate(context, default(T6))));
		Result.Write(val, context);
	}
	/// <summary>
	/// Result is readonly and must be assigned here. It is bound to this node.
	/// </summary>
	public AsyncValueFunctionProxy_001C()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
