/*
 * Calls a seven-parameter Action synchronously from graph inputs. In this variant, parameters 0,
 * 1, 2, 5 and 6 are constrained to unmanaged types and use value inputs, and parameters 3 and 4
 * use object inputs. All seven values are read before the action runs.
 */
using System;
using System.Runtime.CompilerServices;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0018<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// Every argument falls back to default(T) and is evaluated exactly once per Execute.
		T0 arg0 = Arg0.Evaluate((context), (T0)(default(T0)));
		T1 arg1 = Arg1.Evaluate((context), (T1)(default(T1)));
		T2 arg2 = Arg2.Evaluate((context), (T2)(default(T2)));
		T3 arg3 = Arg3.Evaluate((context), (T3)(default(T3)));
		T4 arg4 = Arg4.Evaluate((context), (T4)(default(T4)));
		T5 arg5 = Arg5.Evaluate((context), (T5)(default(T5)));
		T6 arg6 = Arg6.Evaluate((context), (T6)(default(T6)));
		// Nothing is written back after the call, so this node has no output for the action's
		// effects.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
