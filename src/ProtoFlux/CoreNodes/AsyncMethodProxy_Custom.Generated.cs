/*
 * Wraps an asynchronous delegate of eight arguments as a node with one input per argument.
 * Argument types constrained to unmanaged (positions 0, 5, 6 and 7) get a ValueInput, and the rest
 * (1 to 4) get an ObjectInput. Each Execute override receives the delegate and the context,
 * evaluates Arg0 through Arg7 in that order, then awaits the delegate. The two function variants
 * also write the awaited value to Result. They differ only in output kind: an unmanaged TResult
 * uses a ValueOutput, and an unconstrained one uses an ObjectOutput.
 */
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_001E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
	where T0 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
	where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	/// <summary>
	/// Every input is evaluated before the delegate is invoked, so an exception from any Evaluate
	/// call means the delegate never runs. The returned task completes only when the delegate's
	/// task does.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_001E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
	where T0 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
	where T7 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		// Result is written only after the awaited task succeeds; a faulted or cancelled task
		// makes the await rethrow, leaving Result unwritten.
		var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}

	/// <summary>
	/// Result is readonly, so this constructor is the only place it can be assigned, and the output
	/// is built with a reference to this node.
	/// </summary>
	public AsyncValueFunctionProxy_001E()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// This class shares its node name with the value variant, but TResult has no unmanaged constraint
/// here, so results of reference or other non-unmanaged types are written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_001E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
	where T0 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
	where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_001E()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
