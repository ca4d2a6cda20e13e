/*
 * Wraps a delegate that takes seven arguments as a graph node. Each class reads its seven inputs
 * from the execution context, calls the delegate it is handed, and, if it is a function variant,
 * writes the returned value to a Result output. An argument whose type parameter is constrained to
 * unmanaged is read through ValueInput, and the rest through ObjectInput. The same split chooses
 * ValueOutput or ObjectOutput for the result. In the 005E classes positions 0 and 5 are value
 * inputs, in 005F only position 5 is, and in 0060 positions 0 through 4 are.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits a Task&lt;TResult&gt;-returning delegate and stores the unmanaged result in a
/// ValueOutput. It shares its node name with the object-result variant below, so the result
/// constraint is what tells the two apart.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_005E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// This is a ValueInput because T0 is constrained to unmanaged. Dropping that constraint from
	/// the class would stop this field from compiling unless it is switched to ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// T1 has no unmanaged constraint, so it can carry reference types and is read through
	/// ObjectInput.
	/// </summary>
	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// It is readonly and assigned only in the constructor, so the node keeps one output instance
	/// for its whole lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// The delegate is passed in as a parameter rather than stored on the node, so this method only
	/// gathers arguments, invokes the delegate and publishes the result.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All seven inputs are evaluated in order, Arg0 through Arg6, before the delegate runs. If
		// any Evaluate throws, the delegate is never called and Result keeps its previous value.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The await means Result is written only after the task completes. A faulted or cancelled
		// task rethrows here, and the Write below is skipped.
		TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}

	/// <summary>
	/// The output is built with this node as its owner, which ties Result to this instance.
	/// </summary>
	public AsyncValueFunctionProxy_005E()
	{
		this.Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// TResult is unconstrained here, so the result can be a reference or a non-unmanaged struct and is
/// stored through ObjectOutput. Otherwise it matches the value-result class above.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_005E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// As in the value variant, a faulting task propagates its exception and nothing is written
		// to Result.
		TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}

	public AsyncObjectFunctionProxy_005E()
	{
		this.Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Invokes an Action and has no output. In the 005F layout, Arg5 is the only value input.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_005F<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Runs synchronously, so any exception from the delegate surfaces straight out of Execute.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The Action returns nothing, so nothing is written back to the context. The node's effect
		// comes only from the delegate's side effects.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// This is the synchronous counterpart of AsyncValueFunctionProxy_005F: the result is produced and
/// written within the same call, with no await in between.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_005F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The result goes to Result on the same call path, so anything reading Result after
		// Execute returns sees the new value.
		TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}

	public SyncValueFunctionProxy_005F()
	{
		this.Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous function with a result of any type, stored through ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_005F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}

	public SyncObjectFunctionProxy_005F()
	{
		this.Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Awaits a plain Task that carries no value, so the node has no Result. Execute finishes only when
/// the delegate's task does.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_005F<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Awaiting still matters without a result: it makes Execute wait for the task and surfaces
		// any exception the task faults with.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Same layout as SyncValueFunctionProxy_005F, but the delegate returns Task&lt;TResult&gt;, which
/// is awaited before the write.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_005F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}

	public AsyncValueFunctionProxy_005F()
	{
		this.Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async object-result variant in the 005F layout: only Arg5 is a value input, and the result type
/// is unconstrained.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_005F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}

	public AsyncObjectFunctionProxy_005F()
	{
		this.Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// In the 0060 layout, positions 0 through 4 are value inputs and positions 5 and 6 are object
/// inputs. For example, with type arguments &lt;int,int,int,int,int,string,object&gt;, Arg0 to Arg4
/// are ValueInput&lt;int&gt; and Arg5 is ObjectInput&lt;string&gt;.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0060<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	/// <summary>
	/// Unlike the 005F classes, T5 is unconstrained here, so Arg5 is an ObjectInput.
	/// </summary>
	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Adds an unmanaged TResult to the 0060 layout. For example, with type arguments
/// &lt;int,int,int,int,int,string,object,float&gt;, Result is a ValueOutput&lt;float&gt;.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0060<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The write happens only if the delegate returns normally. If it throws, the value Result
		// held before this call stays in place.
		Result.Write(val8, context);
	}

	/// <summary>
	/// As in the other function proxies, the constructor's only job is to create the output owned
	/// by this node.
	/// </summary>
	public SyncValueFunctionProxy_0060()
	{
		this.Result = new ValueOutput<TResult>(this);
	}
}
