using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Same as the value variant, but TResult has no constraint, so the result goes to an object port.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0031<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Inputs are read in order, Arg0 to Arg5, before the call starts.
		T0 val = Arg0.Evaluate(context);
		T1 val2 = Arg1.Evaluate(context);
		T2 val3 = Arg2.Evaluate(context);
		T3 val4 = Arg3.Evaluate(context);
		T4 val5 = Arg4.Evaluate(context);
		T5 val6 = Arg5.Evaluate(context);
		TResult val7 = await method(val, val2, val3, val4, val5, val6);
		// The result is written only after the await resumes. If the call throws, nothing is
		// written.
		Result.Write(val7, context);
	}

	/// <summary>
	/// The readonly output must be created in the constructor.
	/// </summary>
	public AsyncObjectFunctionProxy_0031()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
