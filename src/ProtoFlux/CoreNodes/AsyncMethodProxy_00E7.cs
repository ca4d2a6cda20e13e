using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Async node that awaits an eight-argument delegate returning Task; T3 and T4 must be
	/// unmanaged and use value inputs.
	/// </summary>
	[NodeName("Async Method Proxy")]
	
	public class AsyncMethodProxy_00E7<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> 
    where T3 : unmanaged where T4 : unmanaged 
	{

    /// <summary>
    ///  This input is used to set the first argument of the invoked value/async method proxy.
    /// </summary>
    public ObjectInput<T0> Arg0;

    /// <summary>
    ///  This input is used to set the second argument of the invoked value/async method proxy.
    /// </summary>
    public ObjectInput<T1> Arg1;

    /// <summary>
    ///  This input is used to set the third argument of the invoked value/async method proxy.
    /// </summary>
    public ObjectInput<T2> Arg2;

    /// <summary>
    ///  This input is used to set the fourth argument of the invoked value/async method proxy.
    /// </summary>
    public ValueInput<T3> Arg3;

    /// <summary>
    ///  This input is used to set the fifth argument of the invoked value/async method proxy.
    /// </summary>
    public ValueInput<T4> Arg4;

    /// <summary>
    ///  This input is used to set the sixth argument of the invoked value/async method proxy.
    /// </summary>
    public ObjectInput<T5> Arg5;

    /// <summary>
    ///  This input is used to set the seventh argument of the invoked value/async method proxy.
    /// </summary>
    public ObjectInput<T6> Arg6;

    /// <summary>
    ///  This input is used to set the eighth argument of the invoked value/async method proxy.
    /// </summary>
    public ObjectInput<T7> Arg7;
    
    /// <summary>
    /// All inputs are evaluated synchronously, before the first await, so they reflect the context
    /// at call time and not after the task resumes.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        var arg0 = this.Arg0.Evaluate(context);
        var arg1 = this.Arg1.Evaluate(context);
        var arg2 = this.Arg2.Evaluate(context);
        var arg3 = this.Arg3.Evaluate(context);
        var arg4 = this.Arg4.Evaluate(context);
        var arg5 = this.Arg5.Evaluate(context);
        var arg6 = this.Arg6.Evaluate(context);
        var arg7 = this.Arg7.Evaluate(context);
    
        // Awaiting makes the node finish only when the task completes, and a faulted task rethrows
        // its exception here. A null task from the delegate throws at this await.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
}
