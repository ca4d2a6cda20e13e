/*
 * Invokes an eight-argument Action synchronously as a node. Execute evaluates every input against
 * the context and calls the delegate with them, and no result is produced. T1, T3, T4 and T5 are
 * unmanaged and read through ValueInput, and T0, T2, T6 and T7 through ObjectInput.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_00C5<T0, T1, T2, T3, T4, T5, T6, T7> : 
	DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// The evaluation order runs from Arg0 to Arg7, and all eight complete before the delegate
		// is called. An exception from the delegate propagates straight out of Execute.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
