/*
 * Calls a seven-parameter Action synchronously from graph inputs. Execute evaluates the inputs in
 * order from Arg0 to Arg6, each with default(T) as the fallback, and passes them to the action it
 * is given. Parameters 3, 5 and 6 are unmanaged and use value inputs; the others use object
 * inputs.
 */
using System;
using System.Runtime.CompilerServices;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0017<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((context), (T0)(default(T0)));
		T1 arg1 = Arg1.Evaluate((context), (T1)(default(T1)));
		T2 arg2 = Arg2.Evaluate((context), (T2)(default(T2)));
		T3 arg3 = Arg3.Evaluate((context), (T3)(default(T3)));
		T4 arg4 = Arg4.Evaluate((context), (T4)(default(T4)));
		T5 arg5 = Arg5.Evaluate((context), (T5)(default(T5)));
		T6 arg6 = Arg6.Evaluate((context), (T6)(default(T6)));
		// Because the call is synchronous, Execute returns only after the action returns, and any
		// exception the action throws passes straight out of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
