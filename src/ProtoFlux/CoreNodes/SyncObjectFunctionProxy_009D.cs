/*
 * Calls an eight-argument delegate synchronously and writes its return value to an ObjectOutput.
 * This variant reads T0 through ObjectInput, since T0 has no unmanaged constraint. Execute
 * evaluates Arg0 to Arg7 in order, calls the delegate, and writes the result.
 */
using System;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_009D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
	where T1 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	/// <summary>
	/// Readonly, so it must be created in the constructor, which passes this node as owner.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_009D()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 Arg0;
		T1 Arg1;
		T2 Arg2;
		T3 Arg3;
		T4 Arg4;
		T5 Arg5;
		T6 Arg6;
		T7 Arg7;
			// Every input is evaluated before the call. A reference-typed input with no value
			// yields null.
			Arg0 = this.Arg0.Evaluate(context, default(T0));
			Arg1 = this.Arg1.Evaluate(context, default(T1));
			Arg2 = this.Arg2.Evaluate(context, default(T2));
			Arg3 = this.Arg3.Evaluate(context, default(T3));
			Arg4 = this.Arg4.Evaluate(context, default(T4));
			Arg5 = this.Arg5.Evaluate(context, default(T5));
			Arg6 = this.Arg6.Evaluate(context, default(T6));
			Arg7 = this.Arg7.Evaluate(context, default(T7));
		TResult _v = method(Arg0, Arg1, Arg2, Arg3, Arg4, Arg5, Arg6, Arg7);
		// Skipped if the delegate throws.
		Result.Write(_v, context);
	}
}
