/*
 * Wraps a delegate as a graph node, in synchronous and asynchronous forms and in versions with and
 * without a result. Each Execute override receives the delegate and the context from its base
 * class. It evaluates every argument input in order against that context, calls the delegate once
 * and writes any result to the node's single output. A parameter type constrained to unmanaged is
 * read through a ValueInput, and any other through an ObjectInput. An unmanaged result goes to a
 * ValueOutput and any other result to an ObjectOutput.
 */
namespace FenrefenEngine.ProtoFlux.CoreNodes;

using System;
using System.Threading.Tasks;
using FenrefenEngine;
using global::ProtoFlux.Core;
using global::ProtoFlux.Runtimes.Execution;

/// <summary>
/// Synchronous function node with three arguments: T0 is unmanaged, so it comes from a value input,
/// while T1 and T2 are unconstrained and come from object inputs. TResult is unconstrained, so the
/// result goes to an object output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0006<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>>
	where T0 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	/// <summary>
	/// This field is readonly and is assigned in the constructor, because a field initializer
	/// cannot pass `this` as the output's owner.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
	{
		// The three inputs are evaluated left to right, against the same context that Execute was
		// given, before the delegate runs. Any work done upstream by those evaluations therefore
		// happens in that order and ahead of the call.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		TResult value = method(arg0, arg1, arg2);
		// Write is reached only after the delegate returns normally. If the delegate throws, the
		// exception leaves Execute and Result is not written.
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0006()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Asynchronous version of the node above, with the same input layout. The delegate returns
/// Task&lt;TResult&gt;, and its value reaches the object output only once that task completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0006<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>>
	where T0 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		// All three arguments were read before this call, so the delegate gets the values as they
		// stood when Execute started. A faulted task rethrows here, which skips the Write below.
		TResult value = await method(arg0, arg1, arg2);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0006()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Same as the asynchronous node above, except that TResult is constrained to unmanaged. The result
/// is therefore written to a ValueOutput instead of an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0006<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>>
	where T0 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_0006()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Asynchronous node whose delegate returns a plain Task, so there is no output field. Completing
/// the returned Task is the only result this node has.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0006<T0, T1, T2> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task>>
	where T0 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;

	protected override async Task Execute(Func<T0, T1, T2, Task> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		// Execute finishes only when this Task finishes, and an exception from the Task propagates
		// out of Execute.
		await method(arg0, arg1, arg2);
    }
}

/// <summary>
/// Synchronous Action node with three unconstrained parameters, all read through object inputs.
/// Nothing is written afterwards because an Action returns no value.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0007<T0, T1, T2> : DataModelMethodProxy<Action<T0, T1, T2>>
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;

	protected override void Execute(Action<T0, T1, T2> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		// The delegate runs only after all three arguments have been evaluated.
		method(arg0, arg1, arg2);
	}
}

/// <summary>
/// Synchronous function node whose three arguments and result are all unconstrained, so it uses
/// object inputs and an object output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0007<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>>
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		TResult value = method(arg0, arg1, arg2);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0007()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Asynchronous counterpart of the all-object function node. The result is written only after the
/// awaited task completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0007<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>>
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0007()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// All-object inputs with an unmanaged TResult, so the awaited value goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0007<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>>
	where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		// The await suspends Execute, and Write runs only if the task completes successfully.
		TResult value = await method(arg0, arg1, arg2);
		Result.Write(value, context);
    }

	public AsyncValueFunctionProxy_0007()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Asynchronous node with three object inputs and no output. It exists only to await the delegate's
/// Task.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0007<T0, T1, T2> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task>>
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;

	protected override async Task Execute(Func<T0, T1, T2, Task> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		await method(arg0, arg1, arg2);
    }
}

/// <summary>
/// Synchronous function node with three object inputs and an unmanaged result, which is written to
/// a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0007<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>>
	where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		// Write happens in the same call as the delegate, with no await in between.
		TResult value = method(arg0, arg1, arg2);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0007()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Four-argument Action node in which every parameter is unmanaged, so each is read through a
/// ValueInput. For example, instantiating it with &lt;int, float, bool, long&gt; gives four value
/// inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0000<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;

	protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
        // The four arguments are evaluated in index order and passed positionally, so Arg0 maps to
        // the delegate's first parameter and so on.
        method(arg0, arg1, arg2, arg3);
    }
}

/// <summary>
/// Four value inputs with an unmanaged result, so the result is written to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0000<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
        // If the delegate throws, the exception leaves Execute before Result.Write runs.
        TResult result = method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }

	public SyncValueFunctionProxy_0000()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Four value inputs with an unconstrained result, which is written to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0000<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
        TResult result = method(arg0, arg1, arg2, arg3);
		Result.Write(result, context);
	}

	public SyncObjectFunctionProxy_0000()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Asynchronous form of the four-value-input function with an object output. The output is written
/// after the await.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0000<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
        // The inputs are not read again after the await, so changes made to them while the task
        // runs do not reach the delegate.
        TResult result = await method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }

	public AsyncObjectFunctionProxy_0000()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Asynchronous form with four value inputs and an unmanaged result written to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0000<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
        TResult result = await method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }

	public AsyncValueFunctionProxy_0000()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Asynchronous four-argument node with all-value inputs. It awaits the returned Task and writes
/// nothing.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0000<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
        // If the delegate returns a faulted Task, the exception is rethrown here and propagates
        // out of Execute.
        await method(arg0, arg1, arg2, arg3);
    }
}

/// <summary>
/// Four-argument Action node in which only T0 is unconstrained. T0 is read through an ObjectInput,
/// while T1 to T3 are unmanaged and read through ValueInputs. For example, instantiating it with
/// &lt;string, int, float, bool&gt; gives one object input followed by three value inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0001<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>>
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;

	protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
        // The call happens after all four inputs are evaluated, and there is no output to write
        // afterwards.
        method(arg0, arg1, arg2, arg3);
    }
}
