/*
 * Node that awaits an asynchronous eight-argument delegate. Every parameter except T3 is
 * constrained to unmanaged. Execute evaluates the inputs against the given context and passes them
 * to the delegate in order.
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
public class AsyncMethodProxy_0008<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	
	public ValueInput<T1> Arg1;
	
	public ValueInput<T2> Arg2;
	
	/// <summary>
	/// This is the only ObjectInput, because T3 carries no unmanaged constraint and may be a
	/// reference type.
	/// </summary>
	public ObjectInput<T3> Arg3;
	
	public ValueInput<T4> Arg4;
	
	public ValueInput<T5> Arg5;
	
	public ValueInput<T6> Arg6;
	
	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The delegate returns no value. Execute's task finishes once the delegate's task does,
		// and an exception from it propagates out of the await.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
