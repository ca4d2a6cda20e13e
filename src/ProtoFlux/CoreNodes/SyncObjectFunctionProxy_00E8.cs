using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Function node with value inputs for T0, T1, T2 and T4; its result has no unmanaged
	/// constraint and uses an object output.
	/// </summary>
	[NodeName("Function Proxy")]
	
	public class SyncObjectFunctionProxy_00E8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> 
    where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged 
	{

    /// <summary>
    ///  This input is used to set the first argument of the invoked value/async method proxy.
    /// </summary>
    public ValueInput<T0> Arg0;

    /// <summary>
    ///  This input is used to set the second argument of the invoked value/async method proxy.
    /// </summary>
    public ValueInput<T1> Arg1;

    /// <summary>
    ///  This input is used to set the third argument of the invoked value/async method proxy.
    /// </summary>
    public ValueInput<T2> Arg2;

    /// <summary>
    ///  This input is used to set the fourth argument of the invoked value/async method proxy.
    /// </summary>
    public ObjectInput<T3> Arg3;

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
    /// Inputs are all evaluated Arg0 to Arg7 before the call, so the delegate always receives a
    /// complete argument set.
    /// </summary>
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = this.Arg0.Evaluate(context);
        var arg1 = this.Arg1.Evaluate(context);
        var arg2 = this.Arg2.Evaluate(context);
        var arg3 = this.Arg3.Evaluate(context);
        var arg4 = this.Arg4.Evaluate(context);
        var arg5 = this.Arg5.Evaluate(context);
        var arg6 = this.Arg6.Evaluate(context);
        var arg7 = this.Arg7.Evaluate(context);
    
        // A null return for a reference TResult is passed to the output unchanged.
        var lastArg = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The write is skipped if the delegate throws.
        this.Result.Write(lastArg, context);
    }

    /// <summary>
    /// Result is readonly, so the object output must be bound to this node in the constructor.
    /// </summary>
    public SyncObjectFunctionProxy_00E8()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
}
