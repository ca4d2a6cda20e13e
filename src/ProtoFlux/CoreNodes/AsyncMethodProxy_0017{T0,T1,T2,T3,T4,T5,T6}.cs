/*
 * Exposes a seven-parameter asynchronous delegate as a graph node. Execute reads every argument
 * from its input, calls the delegate it is given, and awaits the returned task. Parameters 3, 5
 * and 6 are constrained to unmanaged types, so they use value inputs; the other parameters use
 * object inputs.
 */
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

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
		// Each input gets default(T) as its fallback value, and all seven are read in order before
		// the delegate runs.
		T0 arg0 = Arg0.Evaluate((context), (T0)(default(T0)));
		T1 arg1 = Arg1.Evaluate((context), (T1)(default(T1)));
		T2 arg2 = Arg2.Evaluate((context), (T2)(default(T2)));
		T3 arg3 = Arg3.Evaluate((context), (T3)(default(T3)));
		T4 arg4 = Arg4.Evaluate((context), (T4)(default(T4)));
		T5 arg5 = Arg5.Evaluate((context), (T5)(default(T5)));
		T6 arg6 = Arg6.Evaluate((context), (T6)(default(T6)));
		Task task = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Awaiting keeps Execute from finishing until the delegate's task completes, so a fault in
		// that task comes out of Execute.
		await task;
	}
}
