/*
 * Wraps a delegate that takes eight arguments and returns Task<TResult> so it runs as an
 * asynchronous node with an object output. Execute evaluates every input and awaits the delegate
 * from the base class. Only after that does it write the result to Result with the same context.
 * T0, T3, T5, T6 and T7 are unmanaged and use value inputs; T1, T2 and T4 use object inputs.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0016<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// The field is readonly and is bound to this node when the constructor creates it.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write happens only after the awaited task completes successfully.
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_0016()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
