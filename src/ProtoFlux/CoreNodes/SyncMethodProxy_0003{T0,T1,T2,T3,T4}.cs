/*
 * Calls a five-argument delegate synchronously with values taken from the node's inputs. Arguments
 * 0 and 1 are read through object inputs, and the unmanaged arguments 2, 3 and 4 through value
 * inputs. There is no output: the node exists for the call's side effects.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0003<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// All five inputs have been read by this point. Any exception the delegate throws
		// propagates out of Execute.
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
