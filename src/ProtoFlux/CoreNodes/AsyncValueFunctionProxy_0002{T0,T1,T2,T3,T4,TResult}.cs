/*
 * Awaits a five-argument delegate whose task yields an unmanaged result, then writes that result
 * to a value output. Arguments 0, 2, 3 and 4 are unmanaged value inputs, and argument 1 is an
 * object input. The inputs are read, the call is awaited, and then Result is written.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0002<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// TResult is constrained to unmanaged, which is why the output is a ValueOutput rather than an
	/// ObjectOutput. This constructor is its only assignment.
	/// </summary>
	public AsyncValueFunctionProxy_0002()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4);
		// Runs after the await resumes with the task's value. If the task fails, this line is
		// skipped.
		Result.Write(result, context);
	}
}
