using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS8603
#pragma warning disable CS8618
#pragma warning disable CS8625
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous proxy that calls a bound Action with eight inputs. Here the first argument is the
/// unmanaged one, so Arg0 is a ValueInput and Arg1 to Arg7 are ObjectInputs.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_00FE<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Arguments are evaluated in declaration order before the call, so side effects of input
		// evaluation happen before the method runs.
		T0 val = Arg0.Evaluate((ExecutionContext)context);
		T1 val2 = Arg1.Evaluate((ExecutionContext)context);
		T2 val3 = Arg2.Evaluate((ExecutionContext)context);
		T3 val4 = Arg3.Evaluate((ExecutionContext)context);
		T4 val5 = Arg4.Evaluate((ExecutionContext)context);
		T5 val6 = Arg5.Evaluate((ExecutionContext)context);
		T6 val7 = Arg6.Evaluate((ExecutionContext)context);
		T7 val8 = Arg7.Evaluate((ExecutionContext)context);
		// The call is direct and blocking. Any exception propagates out of Execute unchanged.
		method(val, val2, val3, val4, val5, val6, val7, val8);
	}
}
