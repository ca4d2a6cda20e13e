/*
 * Nodes that expose a delegate of eight arguments to a node graph. Each Execute override reads
 * Arg0 to Arg7 from the context in that fixed order, invokes the delegate it is given, and, for
 * the function variants, writes the return value to Result. Type parameters constrained to
 * unmanaged are wired as ValueInput or ValueOutput, and unconstrained ones as ObjectInput or
 * ObjectOutput. The sync variants call the delegate directly, while the async variants await the
 * returned task before any write. The ObjectArg0 classes repeat the first three shapes but take
 * Arg0 as an object input, so T0 may be any type.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// T0, T1, T6 and T7 must be unmanaged and are read through value inputs; T2 to T5 carry no
/// constraint and are read through object inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// All eight inputs are evaluated before the call, from Arg0 to Arg7, so any upstream
	/// evaluation runs in that order. If an evaluation or the method throws, the exception leaves
	/// Execute and nothing else is done.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context) {
		T0 arg = Arg0.Evaluate(context);
		T1 arg2 = Arg1.Evaluate(context);
		T2 arg3 = Arg2.Evaluate(context);
		T3 arg4 = Arg3.Evaluate(context);
		T4 arg5 = Arg4.Evaluate(context);
		T5 arg6 = Arg5.Evaluate(context);
		T6 arg7 = Arg6.Evaluate(context);
		T7 arg8 = Arg7.Evaluate(context);
		method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
	}
}

/// <summary>
/// Same argument layout as the method proxy, with TResult constrained to unmanaged so the return
/// value goes to a ValueOutput. It shares its display name with the object-result variant, and the
/// two differ only in the output kind.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged {
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly, so the output is fixed for the node's lifetime and is assigned once in the
	/// constructor.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context) {
		T0 arg = Arg0.Evaluate(context);
		T1 arg2 = Arg1.Evaluate(context);
		T2 arg3 = Arg2.Evaluate(context);
		T3 arg4 = Arg3.Evaluate(context);
		T4 arg5 = Arg4.Evaluate(context);
		T5 arg6 = Arg5.Evaluate(context);
		T6 arg7 = Arg6.Evaluate(context);
		T7 arg8 = Arg7.Evaluate(context);
		// If the method throws, Result is left unwritten and keeps whatever it held before.
		TResult val = method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		// The value is passed by readonly reference, which avoids copying a large unmanaged
		// struct.
		Result.Write(in val, context);
	}

	/// <summary>
	/// The output is created per instance with this node as its owner, so each proxy node gets its
	/// own Result.
	/// </summary>
	public SyncValueFunctionProxy() {
		Result = new ValueOutput<TResult>((Node)this);
	}
}

/// <summary>
/// TResult has no constraint here, so reference types and other non-unmanaged results are written
/// through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context) {
		T0 arg = Arg0.Evaluate(context);
		T1 arg2 = Arg1.Evaluate(context);
		T2 arg3 = Arg2.Evaluate(context);
		T3 arg4 = Arg3.Evaluate(context);
		T4 arg5 = Arg4.Evaluate(context);
		T5 arg6 = Arg5.Evaluate(context);
		T6 arg7 = Arg6.Evaluate(context);
		T7 arg8 = Arg7.Evaluate(context);
		TResult result = method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		// The result is written as returned, including null for reference types.
		Result.Write(result, context);
	}

	public SyncObjectFunctionProxy() {
		Result = new ObjectOutput<TResult>((Node)this);
	}
}

/// <summary>
/// The delegate returns a Task and has no result, so this node only waits for the work to finish.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Every input is read before the await, so the arguments reflect the inputs at call time, not
	/// at completion time.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context) {
		T0 arg = Arg0.Evaluate(context);
		T1 arg2 = Arg1.Evaluate(context);
		T2 arg3 = Arg2.Evaluate(context);
		T3 arg4 = Arg3.Evaluate(context);
		T4 arg5 = Arg4.Evaluate(context);
		T5 arg6 = Arg5.Evaluate(context);
		T6 arg7 = Arg6.Evaluate(context);
		T7 arg8 = Arg7.Evaluate(context);
		// A faulted or cancelled task rethrows here and ends Execute with that exception.
		await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
	}
}

/// <summary>
/// The unmanaged-result async variant pairs Task&lt;TResult&gt; with a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged {
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context) {
		T0 arg = Arg0.Evaluate(context);
		T1 arg2 = Arg1.Evaluate(context);
		T2 arg3 = Arg2.Evaluate(context);
		T3 arg4 = Arg3.Evaluate(context);
		T4 arg5 = Arg4.Evaluate(context);
		T5 arg6 = Arg5.Evaluate(context);
		T6 arg7 = Arg6.Evaluate(context);
		T7 arg8 = Arg7.Evaluate(context);
		// Execution resumes after the task completes, so the value is only available once the
		// awaited work finishes.
		TResult val = await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		// The write happens after the await, so a faulted task leaves Result unwritten.
		Result.Write(in val, context);
	}

	public AsyncValueFunctionProxy() {
		Result = new ValueOutput<TResult>((Node)this);
	}
}

/// <summary>
/// The async counterpart of the object-result function proxy, with TResult unconstrained and
/// written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context) {
		T0 arg = Arg0.Evaluate(context);
		T1 arg2 = Arg1.Evaluate(context);
		T2 arg3 = Arg2.Evaluate(context);
		T3 arg4 = Arg3.Evaluate(context);
		T4 arg5 = Arg4.Evaluate(context);
		T5 arg6 = Arg5.Evaluate(context);
		T6 arg7 = Arg6.Evaluate(context);
		T7 arg8 = Arg7.Evaluate(context);
		// An exception from the task propagates here before Result is touched.
		TResult result = await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy() {
		Result = new ObjectOutput<TResult>((Node)this);
	}
}

/// <summary>
/// T0 has no unmanaged constraint in this variant, so Arg0 is an ObjectInput. T1, T6 and T7 are
/// still read as values, and T2 to T5 as objects.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxyObjectArg0<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// This follows the same evaluation order as the other proxies, with Arg0 read first through
	/// its object input.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context) {
		T0 arg = Arg0.Evaluate(context);
		T1 arg2 = Arg1.Evaluate(context);
		T2 arg3 = Arg2.Evaluate(context);
		T3 arg4 = Arg3.Evaluate(context);
		T4 arg5 = Arg4.Evaluate(context);
		T5 arg6 = Arg5.Evaluate(context);
		T6 arg7 = Arg6.Evaluate(context);
		T7 arg8 = Arg7.Evaluate(context);
		method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
	}
}

/// <summary>
/// This variant combines an object first argument with an unmanaged result written through a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxyObjectArg0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged {
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context) {
		T0 arg = Arg0.Evaluate(context);
		T1 arg2 = Arg1.Evaluate(context);
		T2 arg3 = Arg2.Evaluate(context);
		T3 arg4 = Arg3.Evaluate(context);
		T4 arg5 = Arg4.Evaluate(context);
		T5 arg6 = Arg5.Evaluate(context);
		T6 arg7 = Arg6.Evaluate(context);
		T7 arg8 = Arg7.Evaluate(context);
		TResult val = method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		// This is the same by-reference write as the other value-result proxies.
		Result.Write(in val, context);
	}

	public SyncValueFunctionProxyObjectArg0() {
		Result = new ValueOutput<TResult>((Node)this);
	}
}

/// <summary>
/// Both the first argument and the result are unconstrained here, so both go through object ports.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxyObjectArg0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context) {
		T0 arg = Arg0.Evaluate(context);
		T1 arg2 = Arg1.Evaluate(context);
		T2 arg3 = Arg2.Evaluate(context);
		T3 arg4 = Arg3.Evaluate(context);
		T4 arg5 = Arg4.Evaluate(context);
		T5 arg6 = Arg5.Evaluate(context);
		T6 arg7 = Arg6.Evaluate(context);
		T7 arg8 = Arg7.Evaluate(context);
		TResult result = method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		// The result is stored after the synchronous call returns. An exception from the method
		// skips this write.
		Result.Write(result, context);
	}

	public SyncObjectFunctionProxyObjectArg0() {
		Result = new ObjectOutput<TResult>((Node)this);
	}
}
