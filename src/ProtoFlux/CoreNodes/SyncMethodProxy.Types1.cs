/*
 * A synchronous Action proxy in which T0 has no unmanaged constraint, so Arg0 is an ObjectInput,
 * while T1, T2 and T5 stay ValueInputs. Execute evaluates Arg0 through Arg7 in order and calls the
 * delegate once.
 */
#pragma warning disable
using ProtoFlux.Core;
using System;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_00D9<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// This is an object input because T0 may be any type, including reference types.
	/// </summary>
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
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

	/// <summary>
	/// The constructor is empty, as there is no output field to create.
	/// </summary>
	public SyncMethodProxy_00D9()
	{
	}
}
