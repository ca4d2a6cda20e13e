/*
 * Exposes a seven-argument Action as a synchronous flux node. Execute evaluates Arg0 through Arg6
 * in that order against the same context, then calls the delegate once with the values read. Only
 * Arg2 and Arg3 are ValueInputs, matching their unmanaged constraints. The node has no output.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0073<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6>>
	where T2 : unmanaged
	where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		// Any exception thrown by the delegate propagates straight out of Execute, because nothing
		// here catches it.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}

	public SyncMethodProxy_0073()
	{
	}
}
