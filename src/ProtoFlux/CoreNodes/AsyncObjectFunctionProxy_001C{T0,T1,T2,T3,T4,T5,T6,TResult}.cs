/*
 * Turns a seven-parameter delegate that returns Task<TResult> into a graph node. Execute evaluates
 * the inputs, awaits the call and writes the awaited value to Result. TResult has no unmanaged
 * constraint, so the result leaves through an object output. The unmanaged T0, T1, T5 and T6 use
 * value inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_001C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public readonly ObjectOutput<TResult> Result;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The write below runs only after the task completes. If the task faults, the exception
		// leaves Execute and Result is not written.
		TResult val = await method((Arg0.Evaluate(context, default(T0))), (Arg1.Evaluate(context, default(T1))), (Arg2.Evaluate(context, default(T2))), (Arg3.Evaluate(context, default(T3))), (Arg4.Evaluate(context, default(T4))), (Arg5.Evaluate(context, default(T5))), (Arg6.Evaluate(context, default(T6))));
		Result.Write(val, context);
	}
	/// <summary>
	/// Result is readonly, so this constructor is the only place it can be created. It is bound to
	/// this node.
	/// </summary>
	public AsyncObjectFunctionProxy_001C()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
