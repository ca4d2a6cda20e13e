/*
 * Exposes a seven-parameter asynchronous delegate as a node. Execute reads the inputs in order
 * from Arg0 to Arg6 and then awaits the delegate. Unmanaged parameters (T0, T2, T3, T6) take
 * ValueInput fields and the rest take ObjectInput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0032<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Every argument is read before this call, so an exception from any Evaluate means the
        // delegate never runs. A fault in the returned task surfaces from Execute at this await.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
