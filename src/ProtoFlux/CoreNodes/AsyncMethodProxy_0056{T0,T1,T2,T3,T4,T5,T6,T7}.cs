using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using global::ProtoFlux.Core;
using global::ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaited method with the 0056 layout: value inputs at 0, 3, 5 and 7, object inputs at 1, 2, 4 and
/// 6. The input kinds must match the type constraints.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0056<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All inputs are evaluated in argument order before the call, so no reads happen after the
		// await.
		T0 arg = Arg0.Evaluate((ExecutionContext)(object)context);
		T1 arg2 = Arg1.Evaluate((ExecutionContext)(object)context);
		T2 arg3 = Arg2.Evaluate((ExecutionContext)(object)context);
		T3 arg4 = Arg3.Evaluate((ExecutionContext)(object)context);
		T4 arg5 = Arg4.Evaluate((ExecutionContext)(object)context);
		T5 arg6 = Arg5.Evaluate((ExecutionContext)(object)context);
		T6 arg7 = Arg6.Evaluate((ExecutionContext)(object)context);
		T7 arg8 = Arg7.Evaluate((ExecutionContext)(object)context);
		// The node completes only when the returned task does; a fault propagates out of Execute.
		await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
	}
}
