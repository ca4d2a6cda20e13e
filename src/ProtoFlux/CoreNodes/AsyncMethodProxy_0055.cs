using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using global::ProtoFlux.Core;
using global::ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps an awaited method of eight arguments; odd positions are unmanaged value types read through
/// value inputs, even positions are read through object inputs. The input kinds must match the type
/// constraints, since an unmanaged argument cannot come from an object input.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0055<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are evaluated in argument order before the call, so none are read after
		// the await.
		T0 arg = Arg0.Evaluate((ExecutionContext)(object)context);
		T1 arg2 = Arg1.Evaluate((ExecutionContext)(object)context);
		T2 arg3 = Arg2.Evaluate((ExecutionContext)(object)context);
		T3 arg4 = Arg3.Evaluate((ExecutionContext)(object)context);
		T4 arg5 = Arg4.Evaluate((ExecutionContext)(object)context);
		T5 arg6 = Arg5.Evaluate((ExecutionContext)(object)context);
		T6 arg7 = Arg6.Evaluate((ExecutionContext)(object)context);
		T7 arg8 = Arg7.Evaluate((ExecutionContext)(object)context);
		// The node finishes only when the returned task completes; an exception from the method
		// propagates out of Execute.
		await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
	}
}
