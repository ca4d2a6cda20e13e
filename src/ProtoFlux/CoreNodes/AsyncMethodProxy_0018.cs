/*
 * Runs a seven-argument asynchronous delegate from graph inputs, in the same way as the other
 * method proxies. The where clauses restrict parameters 0, 1, 2, 5 and 6 to unmanaged types, so
 * those parameters use value inputs. Parameters 3 and 4 have no constraint and use object inputs.
 */
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0018<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		// The arguments are evaluated one time per run, with default(T) as the fallback, before
		// the delegate is called.
		T0 arg0 = Arg0.Evaluate((context), (T0)(default(T0)));
		T1 arg1 = Arg1.Evaluate((context), (T1)(default(T1)));
		T2 arg2 = Arg2.Evaluate((context), (T2)(default(T2)));
		T3 arg3 = Arg3.Evaluate((context), (T3)(default(T3)));
		T4 arg4 = Arg4.Evaluate((context), (T4)(default(T4)));
		T5 arg5 = Arg5.Evaluate((context), (T5)(default(T5)));
		T6 arg6 = Arg6.Evaluate((context), (T6)(default(T6)));
		Task task = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Execute finishes only when this task finishes, and any exception from the task passes on
		// to the caller of Execute.
		await task;
	}
}
