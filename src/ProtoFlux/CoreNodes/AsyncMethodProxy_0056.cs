using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Node that awaits a seven-argument method returning a Task; arguments 0, 3 and 5 are unmanaged
/// value inputs, the rest object inputs.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0056<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		// All inputs are read before the call, so their values are fixed before the first await.
		T0 val = Arg0.Evaluate(context);
		T1 val2 = Arg1.Evaluate(context);
		T2 val3 = Arg2.Evaluate(context);
		T3 val4 = Arg3.Evaluate(context);
		T4 val5 = Arg4.Evaluate(context);
		T5 val6 = Arg5.Evaluate(context);
		T6 val7 = Arg6.Evaluate(context);
		// No output is written; a faulted task surfaces as an exception from this await.
		await method(val, val2, val3, val4, val5, val6, val7);
	}
}
