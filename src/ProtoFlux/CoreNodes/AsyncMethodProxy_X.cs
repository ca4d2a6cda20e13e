/*
 * Adapts a delegate that returns a Task into a ProtoFlux node. Each class has eight inputs, one
 * per delegate parameter. Its Execute reads them in order from Arg0 to Arg7, calls the delegate it
 * is handed and awaits the returned task. The function variants then write the awaited result to
 * an output built in their constructor. The unmanaged constraints decide which inputs are
 * ValueInput and which are ObjectInput. The first three classes take seven object arguments and an
 * unmanaged last one, and the last three take seven unmanaged arguments and an object last one.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Node for a delegate with no result. T7 is unmanaged, so its input is a ValueInput, while T0 to
/// T6 carry no constraint and are read through ObjectInput.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// All eight inputs are evaluated, each with default(T) passed as the second argument, before
	/// the delegate runs, so the call gets the values as read at that moment. The returned task is
	/// awaited, so an exception from it is rethrown out of this Execute.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 a = Arg0.Evaluate(context, default(T0));
		T1 b = Arg1.Evaluate(context, default(T1));
		T2 c = Arg2.Evaluate(context, default(T2));
		T3 d = Arg3.Evaluate(context, default(T3));
		T4 e = Arg4.Evaluate(context, default(T4));
		T5 f = Arg5.Evaluate(context, default(T5));
		T6 g = Arg6.Evaluate(context, default(T6));
		T7 h = Arg7.Evaluate(context, default(T7));
		await method(a, b, c, d, e, f, g, h);
	}
}
/// <summary>
/// Same argument layout as AsyncMethodProxy, but the delegate yields Task&lt;TResult&gt;. TResult
/// is unmanaged, so the result goes to a ValueOutput. It shares its display name with
/// AsyncObjectFunctionProxy, which differs only in the output kind.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it is assigned once in the constructor, which hands the new output this node.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 a = Arg0.Evaluate(context, default(T0));
		T1 b = Arg1.Evaluate(context, default(T1));
		T2 c = Arg2.Evaluate(context, default(T2));
		T3 d = Arg3.Evaluate(context, default(T3));
		T4 e = Arg4.Evaluate(context, default(T4));
		T5 f = Arg5.Evaluate(context, default(T5));
		T6 g = Arg6.Evaluate(context, default(T6));
		T7 h = Arg7.Evaluate(context, default(T7));
		// The result is written only after the awaited task completes with a value. If the
		// delegate throws or its task faults, control leaves before Write and this call writes
		// nothing.
		TResult val = await method(a, b, c, d, e, f, g, h);
		Result.Write(val, context);
	}
}
/// <summary>
/// Counterpart of AsyncValueFunctionProxy for a TResult without the unmanaged constraint, so the
/// result is published through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 a = Arg0.Evaluate(context, default(T0));
		T1 b = Arg1.Evaluate(context, default(T1));
		T2 c = Arg2.Evaluate(context, default(T2));
		T3 d = Arg3.Evaluate(context, default(T3));
		T4 e = Arg4.Evaluate(context, default(T4));
		T5 f = Arg5.Evaluate(context, default(T5));
		T6 g = Arg6.Evaluate(context, default(T6));
		T7 h = Arg7.Evaluate(context, default(T7));
		// The same context is used to read the inputs before the await and to write the output
		// after it.
		TResult val = await method(a, b, c, d, e, f, g, h);
		Result.Write(val, context);
	}
}
/// <summary>
/// Mirror image of AsyncMethodProxy: T0 to T6 are unmanaged and read through ValueInput, while the
/// unconstrained T7 is read through ObjectInput.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncValueArgsMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 a = Arg0.Evaluate(context, default(T0));
		T1 b = Arg1.Evaluate(context, default(T1));
		T2 c = Arg2.Evaluate(context, default(T2));
		T3 d = Arg3.Evaluate(context, default(T3));
		T4 e = Arg4.Evaluate(context, default(T4));
		T5 f = Arg5.Evaluate(context, default(T5));
		T6 g = Arg6.Evaluate(context, default(T6));
		T7 h = Arg7.Evaluate(context, default(T7));
		await method(a, b, c, d, e, f, g, h);
	}
}
/// <summary>
/// Value-argument layout with an unmanaged TResult, so the first seven inputs and the result all
/// use the value-typed input and output classes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueArgsValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueArgsValueFunctionProxy()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 a = Arg0.Evaluate(context, default(T0));
		T1 b = Arg1.Evaluate(context, default(T1));
		T2 c = Arg2.Evaluate(context, default(T2));
		T3 d = Arg3.Evaluate(context, default(T3));
		T4 e = Arg4.Evaluate(context, default(T4));
		T5 f = Arg5.Evaluate(context, default(T5));
		T6 g = Arg6.Evaluate(context, default(T6));
		T7 h = Arg7.Evaluate(context, default(T7));
		TResult val = await method(a, b, c, d, e, f, g, h);
		Result.Write(val, context);
	}
}
/// <summary>
/// Value-argument layout with an unconstrained TResult, written to an ObjectOutput after the
/// awaited call.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueArgsObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncValueArgsObjectFunctionProxy()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 a = Arg0.Evaluate(context, default(T0));
		T1 b = Arg1.Evaluate(context, default(T1));
		T2 c = Arg2.Evaluate(context, default(T2));
		T3 d = Arg3.Evaluate(context, default(T3));
		T4 e = Arg4.Evaluate(context, default(T4));
		T5 f = Arg5.Evaluate(context, default(T5));
		T6 g = Arg6.Evaluate(context, default(T6));
		T7 h = Arg7.Evaluate(context, default(T7));
		TResult val = await method(a, b, c, d, e, f, g, h);
		Result.Write(val, context);
	}
}
