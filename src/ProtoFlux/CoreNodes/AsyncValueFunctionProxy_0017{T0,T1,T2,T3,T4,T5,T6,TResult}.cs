/*
 * Wraps a seven-parameter asynchronous function that returns an unmanaged TResult. Execute
 * evaluates all seven inputs, awaits the function, and stores the result in Result. Because
 * TResult is unmanaged, the result goes through a value output. Parameters 3, 5 and 6 use value
 * inputs and the other parameters use object inputs.
 */
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0017<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// Created in the constructor with this node as its owner; a ValueOutput is possible here only
	/// because TResult is constrained to unmanaged.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0017()
	{
		Result = new ValueOutput<TResult>((Node)(object)this);
	}

	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((context), (T0)(default(T0)));
		T1 arg1 = Arg1.Evaluate((context), (T1)(default(T1)));
		T2 arg2 = Arg2.Evaluate((context), (T2)(default(T2)));
		T3 arg3 = Arg3.Evaluate((context), (T3)(default(T3)));
		T4 arg4 = Arg4.Evaluate((context), (T4)(default(T4)));
		T5 arg5 = Arg5.Evaluate((context), (T5)(default(T5)));
		T6 arg6 = Arg6.Evaluate((context), (T6)(default(T6)));
		// If the awaited task faults, the exception leaves Execute at this line and the write
		// below does not run.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, (context));
	}
}
