/*
 * Two node types wrap an asynchronous delegate that takes seven arguments and returns a Task of
 * TResult. Each reads its seven inputs from the context, awaits the delegate and writes the
 * awaited value to Result. They differ only in how TResult is carried: the variant with an
 * unmanaged TResult exposes a ValueOutput, the other an ObjectOutput. Parameters constrained to
 * unmanaged (T1, T2, T5) are read through ValueInput ports, and the rest through ObjectInput
 * ports.
 */
using System;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Keep the port kinds in step with the constraints: T1, T2, T5 and TResult are unmanaged and use
/// Value ports, while T0, T3, T4 and T6 use Object ports.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0059<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	/// <summary>
	/// All seven inputs are evaluated in order, Arg0 to Arg6, before the delegate is called, so the
	/// call sees their values as they were at that moment, even if it later suspends.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// If the delegate or its task throws, the exception leaves Execute and Result is not
		// written.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	/// <summary>
	/// Result is readonly, so it can only be created here, and the node passes itself as the
	/// output's owner.
	/// </summary>
	public AsyncValueFunctionProxy_0059()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}
}

/// <summary>
/// Same flow as the value variant, but TResult has no constraint, so the awaited result goes out
/// through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0059<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Write is handed the engine context cast to ExecutionContext, the same context the inputs
		// were read from.
		Result.Write(val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_0059()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}
}
