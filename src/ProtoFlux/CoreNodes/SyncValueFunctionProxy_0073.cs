/*
 * Exposes a seven-argument Func as a synchronous flux node with a value output. TResult is
 * constrained to unmanaged, so Result is a ValueOutput. Execute evaluates Arg0 through Arg6 in
 * order, calls the delegate once, and writes the returned value. Arg2 and Arg3 are ValueInputs,
 * and Arg0, Arg1 and Arg4 to Arg6 are ObjectInputs.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0073<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
	where T2 : unmanaged
	where T3 : unmanaged
	where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		TResult value2 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// This write happens only if the delegate returns normally. If it throws, the exception
		// leaves Execute before Result is written.
		Result.Write(value2, (ExecutionContext)context);
	}

	public SyncValueFunctionProxy_0073()
	{
		// Result is readonly, so it is created here and tied to this node.
		Result = new ValueOutput<TResult>(this);
	}
}
