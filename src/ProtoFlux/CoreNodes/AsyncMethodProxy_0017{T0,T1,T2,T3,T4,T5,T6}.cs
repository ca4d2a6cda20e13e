using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// This node awaits the returned task, so the node's execution completes only when the method's
/// work does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0017<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		// All inputs are read before the method is called, so later input changes during the await
		// do not affect the arguments.
		T0 val = Arg0.Evaluate((context), (T0)(default(T0)));
		T1 val2 = Arg1.Evaluate((context), (T1)(default(T1)));
		T2 val3 = Arg2.Evaluate((context), (T2)(default(T2)));
		T3 val4 = Arg3.Evaluate((context), (T3)(default(T3)));
		T4 val5 = Arg4.Evaluate((context), (T4)(default(T4)));
		T5 val6 = Arg5.Evaluate((context), (T5)(default(T5)));
		T6 val7 = Arg6.Evaluate((context), (T6)(default(T6)));
		Task task = method(val, val2, val3, val4, val5, val6, val7);
		// Awaiting surfaces any fault or cancellation from the task as an exception thrown out of
		// Execute.
		await task;
	}
}
