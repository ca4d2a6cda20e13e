/*
 * Runs an eight-argument Func synchronously as a node and publishes its return value on an object
 * output. Execute evaluates the inputs through the context, invokes the delegate inline, and
 * writes the returned TResult to Result. If the delegate throws, the write never happens.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00C2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// Value inputs (Arg0, Arg2 to Arg5) go with the unmanaged type parameters. Object inputs
	/// (Arg1, Arg6, Arg7) go with the unconstrained ones.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Result is readonly, so the constructor is where it is created and tied to this node.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		// All arguments are evaluated before the delegate is called, each with default of its type
		// as the fallback argument.
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)(context), default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)(context), default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)(context), default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)(context), default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)(context), default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)(context), default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)(context), default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)(context), default(T7));
		TResult t9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Result is written right after the call returns, in the same Execute pass.
		ExecutionContextExtensions.Write<TResult>(Result, t9, (ExecutionContext)(context));
	}

	public SyncObjectFunctionProxy_00C2()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
