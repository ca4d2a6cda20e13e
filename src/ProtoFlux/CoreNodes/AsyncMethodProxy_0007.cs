/*
 * Node that calls a supplied asynchronous delegate taking eight arguments. Arg0 to Arg2 are
 * ObjectInputs because T0 to T2 have no constraint, while Arg3 to Arg7 are ValueInputs because
 * those parameters must be unmanaged. Execute reads each input from the context and awaits the
 * delegate's task.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS0660, CS0661

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0007<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	
	public ObjectInput<T1> Arg1;
	
	public ObjectInput<T2> Arg2;
	
	public ValueInput<T3> Arg3;
	
	public ValueInput<T4> Arg4;
	
	public ValueInput<T5> Arg5;
	
	public ValueInput<T6> Arg6;
	
	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are evaluated in order, Arg0 to Arg7, before the call, so each is read
		// against the context as it stands before the delegate runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Execute's task completes only when the delegate's task does, and a fault in that task is
		// rethrown here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
