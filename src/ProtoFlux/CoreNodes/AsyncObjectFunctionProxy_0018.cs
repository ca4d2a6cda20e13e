using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Same argument layout as the value variant, but the result has no unmanaged constraint, so it
/// goes through an object output.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0018<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 val = Arg0.Evaluate(context);
		T1 val2 = Arg1.Evaluate(context);
		T2 val3 = Arg2.Evaluate(context);
		T3 val4 = Arg3.Evaluate(context);
		T4 val5 = Arg4.Evaluate(context);
		T5 val6 = Arg5.Evaluate(context);
		T6 val7 = Arg6.Evaluate(context);
		// A result of null is written to the output as it is.
		TResult value = await method(val, val2, val3, val4, val5, val6, val7);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0018()
	{
		// The output must be created here because the field is readonly.
		Result = new ObjectOutput<TResult>(this);
	}
}
