using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Async function node with an unconstrained result written to an object output; T3 and T4 are
	/// unmanaged value inputs.
	/// </summary>
	[NodeName("Async Function Proxy")]
	
	public class AsyncObjectFunctionProxy_00E7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> 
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
    ///  This output receives the value returned by the invoked method.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;
    
    /// <summary>
    /// Inputs are all evaluated before the await, so they capture the values present when the node
    /// starts.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = this.Arg0.Evaluate(context);
        var arg1 = this.Arg1.Evaluate(context);
        var arg2 = this.Arg2.Evaluate(context);
        var arg3 = this.Arg3.Evaluate(context);
        var arg4 = this.Arg4.Evaluate(context);
        var arg5 = this.Arg5.Evaluate(context);
        var arg6 = this.Arg6.Evaluate(context);
        var arg7 = this.Arg7.Evaluate(context);
    
        // The await unwraps Task<TResult>; a faulted task throws here and the result is never
        // written.
        var lastArg = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // A null result from a reference TResult is written as is.
        this.Result.Write(lastArg, context);
    }

    /// <summary>
    /// Result is readonly, so the object output is bound to this node in the constructor.
    /// </summary>
    public AsyncObjectFunctionProxy_00E7()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
}
