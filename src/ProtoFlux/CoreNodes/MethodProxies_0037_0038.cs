/*
 * Turns a delegate of eight arguments into a ProtoFlux node whose input ports supply the
 * arguments. Every Execute reads Arg0 through Arg7 in index order against the execution context,
 * calls the delegate with them, and in the function variants writes the returned value to Result.
 * In the _0037 layout, T3, T6 and T7 come through value inputs and the rest through object inputs.
 * In the _0038 layout, T0, T1, T2, T6 and T7 are value inputs and T3, T4 and T5 are object inputs.
 * The _0037 classes here are all Task-returning, while the _0038 classes come in synchronous and
 * Task-returning forms.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits the delegate only for completion and has no Result port, so nothing flows back into the
/// graph.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0037<T0, T1, T2, T3, T4, T5, T6, T7> : 
DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
  /// <summary>
  /// The port kinds follow the constraints: ValueInput for the unmanaged T3, T6 and T7, and
  /// ObjectInput for the unconstrained T0, T1, T2, T4 and T5.
  /// </summary>
  public ObjectInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ObjectInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ObjectInput<T5> Arg5;
  public ValueInput<T6> Arg6;
  public ValueInput<T7> Arg7;

  /// <summary>
  /// All eight inputs are evaluated before the call, so every upstream value exists before the
  /// delegate starts. If an Evaluate throws, the delegate is never invoked.
  /// </summary>
  protected override async Task Execute(
    Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method,
    FenrefenEngineContext context)
  {
    T0 arg0 = this.Arg0.Evaluate((ExecutionContext) context);
    T1 arg1 = this.Arg1.Evaluate((ExecutionContext) context);
    T2 arg2 = this.Arg2.Evaluate((ExecutionContext) context);
    T3 arg3 = this.Arg3.Evaluate((ExecutionContext) context);
    T4 arg4 = this.Arg4.Evaluate((ExecutionContext) context);
    T5 arg5 = this.Arg5.Evaluate((ExecutionContext) context);
    T6 arg6 = this.Arg6.Evaluate((ExecutionContext) context);
    T7 arg7 = this.Arg7.Evaluate((ExecutionContext) context);
    // Awaiting here keeps the node's own Task incomplete until the delegate's task finishes, and a
    // faulted task rethrows at this point.
    await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
  }

  /// <summary>
  /// Nothing to build, unlike the function variants, which create their Result port here.
  /// </summary>
  public AsyncMethodProxy_0037()
  {
  }
}

/// <summary>
/// Same input layout as AsyncMethodProxy_0037, but the awaited TResult is constrained to unmanaged,
/// so it is published through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0037<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : 
DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
  public ObjectInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ObjectInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ObjectInput<T5> Arg5;
  public ValueInput<T6> Arg6;
  public ValueInput<T7> Arg7;
  /// <summary>
  /// Readonly and assigned only in the constructor, so the port exists for the node's whole life
  /// and cannot be swapped out later.
  /// </summary>
  public readonly ValueOutput<TResult> Result;

  protected override async Task Execute(
    Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method,
    FenrefenEngineContext context)
  {
    T0 arg0 = this.Arg0.Evaluate((ExecutionContext) context);
    T1 arg1 = this.Arg1.Evaluate((ExecutionContext) context);
    T2 arg2 = this.Arg2.Evaluate((ExecutionContext) context);
    T3 arg3 = this.Arg3.Evaluate((ExecutionContext) context);
    T4 arg4 = this.Arg4.Evaluate((ExecutionContext) context);
    T5 arg5 = this.Arg5.Evaluate((ExecutionContext) context);
    T6 arg6 = this.Arg6.Evaluate((ExecutionContext) context);
    T7 arg7 = this.Arg7.Evaluate((ExecutionContext) context);
    // Write runs only after the awaited task completes. If the task faults, the exception leaves
    // before Write and no value is written.
    this.Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (ExecutionContext) context);
  }

  /// <summary>
  /// The cast to Node passes this instance as the owner of the new output port.
  /// </summary>
  public AsyncValueFunctionProxy_0037() => this.Result = new ValueOutput<TResult>((Node) this);
}

/// <summary>
/// Counterpart of the value-result class. TResult has no unmanaged constraint here, so the awaited
/// value goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0037<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : 
DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
  public ObjectInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ObjectInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ObjectInput<T5> Arg5;
  public ValueInput<T6> Arg6;
  public ValueInput<T7> Arg7;
  public readonly ObjectOutput<TResult> Result;

  protected override async Task Execute(
    Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method,
    FenrefenEngineContext context)
  {
    T0 arg0 = this.Arg0.Evaluate((ExecutionContext) context);
    T1 arg1 = this.Arg1.Evaluate((ExecutionContext) context);
    T2 arg2 = this.Arg2.Evaluate((ExecutionContext) context);
    T3 arg3 = this.Arg3.Evaluate((ExecutionContext) context);
    T4 arg4 = this.Arg4.Evaluate((ExecutionContext) context);
    T5 arg5 = this.Arg5.Evaluate((ExecutionContext) context);
    T6 arg6 = this.Arg6.Evaluate((ExecutionContext) context);
    T7 arg7 = this.Arg7.Evaluate((ExecutionContext) context);
    // Uses the same context for the write as for the eight reads, so the result lands in the
    // execution that supplied the arguments.
    this.Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (ExecutionContext) context);
  }

  public AsyncObjectFunctionProxy_0037()
  {
    // Built in the constructor because the field is readonly and must exist before any Execute
    // writes to it.
    this.Result = new ObjectOutput<TResult>((Node) this);
  }
}

/// <summary>
/// Synchronous void call for the _0038 layout: value inputs for the unmanaged T0, T1, T2, T6 and
/// T7, object inputs for T3, T4 and T5.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0038<T0, T1, T2, T3, T4, T5, T6, T7> : 
DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
  public ValueInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ObjectInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ObjectInput<T5> Arg5;
  public ValueInput<T6> Arg6;
  public ValueInput<T7> Arg7;

  /// <summary>
  /// Runs the Action to completion before returning. Its void result means this node produces no
  /// output value.
  /// </summary>
  protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
  {
    // Evaluation order is fixed at Arg0 first through Arg7 last, so side effects in upstream nodes
    // happen in that order.
    T0 arg0 = this.Arg0.Evaluate((ExecutionContext) context);
    T1 arg1 = this.Arg1.Evaluate((ExecutionContext) context);
    T2 arg2 = this.Arg2.Evaluate((ExecutionContext) context);
    T3 arg3 = this.Arg3.Evaluate((ExecutionContext) context);
    T4 arg4 = this.Arg4.Evaluate((ExecutionContext) context);
    T5 arg5 = this.Arg5.Evaluate((ExecutionContext) context);
    T6 arg6 = this.Arg6.Evaluate((ExecutionContext) context);
    T7 arg7 = this.Arg7.Evaluate((ExecutionContext) context);
    method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
  }

  public SyncMethodProxy_0038()
  {
  }
}

/// <summary>
/// Synchronous function whose unmanaged TResult is written to a ValueOutput as soon as the call
/// returns.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0038<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : 
DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
  public ValueInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ObjectInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ObjectInput<T5> Arg5;
  public ValueInput<T6> Arg6;
  public ValueInput<T7> Arg7;
  public readonly ValueOutput<TResult> Result;

  protected override void Execute(
    Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method,
    FenrefenEngineContext context)
  {
    T0 arg0 = this.Arg0.Evaluate((ExecutionContext) context);
    T1 arg1 = this.Arg1.Evaluate((ExecutionContext) context);
    T2 arg2 = this.Arg2.Evaluate((ExecutionContext) context);
    T3 arg3 = this.Arg3.Evaluate((ExecutionContext) context);
    T4 arg4 = this.Arg4.Evaluate((ExecutionContext) context);
    T5 arg5 = this.Arg5.Evaluate((ExecutionContext) context);
    T6 arg6 = this.Arg6.Evaluate((ExecutionContext) context);
    T7 arg7 = this.Arg7.Evaluate((ExecutionContext) context);
    // The call's return value goes straight into Write. A throwing delegate skips the write
    // entirely.
    this.Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (ExecutionContext) context);
  }

  /// <summary>
  /// The expression-bodied constructor only creates the output port, owned by this node.
  /// </summary>
  public SyncValueFunctionProxy_0038() => this.Result = new ValueOutput<TResult>((Node) this);
}

/// <summary>
/// Synchronous function for the _0038 layout with an unconstrained TResult, published through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0038<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : 
DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
  public ValueInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ObjectInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ObjectInput<T5> Arg5;
  public ValueInput<T6> Arg6;
  public ValueInput<T7> Arg7;
  public readonly ObjectOutput<TResult> Result;

  protected override void Execute(
    Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method,
    FenrefenEngineContext context)
  {
    T0 arg0 = this.Arg0.Evaluate((ExecutionContext) context);
    T1 arg1 = this.Arg1.Evaluate((ExecutionContext) context);
    T2 arg2 = this.Arg2.Evaluate((ExecutionContext) context);
    T3 arg3 = this.Arg3.Evaluate((ExecutionContext) context);
    T4 arg4 = this.Arg4.Evaluate((ExecutionContext) context);
    T5 arg5 = this.Arg5.Evaluate((ExecutionContext) context);
    T6 arg6 = this.Arg6.Evaluate((ExecutionContext) context);
    T7 arg7 = this.Arg7.Evaluate((ExecutionContext) context);
    // Same flow as the value variant: read every input, call once, then write the returned value
    // to the object output.
    this.Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (ExecutionContext) context);
  }

  public SyncObjectFunctionProxy_0038()
  {
    // Creates the output port once, before any Execute can run.
    this.Result = new ObjectOutput<TResult>((Node) this);
  }
}

/// <summary>
/// Task-returning void call for the _0038 layout. It awaits completion and leaves no output behind.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0038<T0, T1, T2, T3, T4, T5, T6, T7> : 
DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
  public ValueInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ObjectInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ObjectInput<T5> Arg5;
  public ValueInput<T6> Arg6;
  public ValueInput<T7> Arg7;

  protected override async Task Execute(
    Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method,
    FenrefenEngineContext context)
  {
    T0 arg0 = this.Arg0.Evaluate((ExecutionContext) context);
    T1 arg1 = this.Arg1.Evaluate((ExecutionContext) context);
    T2 arg2 = this.Arg2.Evaluate((ExecutionContext) context);
    T3 arg3 = this.Arg3.Evaluate((ExecutionContext) context);
    T4 arg4 = this.Arg4.Evaluate((ExecutionContext) context);
    T5 arg5 = this.Arg5.Evaluate((ExecutionContext) context);
    T6 arg6 = this.Arg6.Evaluate((ExecutionContext) context);
    T7 arg7 = this.Arg7.Evaluate((ExecutionContext) context);
    // The node's Task finishes only when the delegate's Task does, so anything sequenced after
    // this node waits for the call.
    await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
  }

  public AsyncMethodProxy_0038()
  {
  }
}

/// <summary>
/// Task-returning function for the _0038 layout whose awaited unmanaged TResult goes to a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0038<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : 
DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
  public ValueInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ObjectInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ObjectInput<T5> Arg5;
  public ValueInput<T6> Arg6;
  public ValueInput<T7> Arg7;
  public readonly ValueOutput<TResult> Result;

  protected override async Task Execute(
    Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method,
    FenrefenEngineContext context)
  {
    T0 arg0 = this.Arg0.Evaluate((ExecutionContext) context);
    T1 arg1 = this.Arg1.Evaluate((ExecutionContext) context);
    T2 arg2 = this.Arg2.Evaluate((ExecutionContext) context);
    T3 arg3 = this.Arg3.Evaluate((ExecutionContext) context);
    T4 arg4 = this.Arg4.Evaluate((ExecutionContext) context);
    T5 arg5 = this.Arg5.Evaluate((ExecutionContext) context);
    T6 arg6 = this.Arg6.Evaluate((ExecutionContext) context);
    T7 arg7 = this.Arg7.Evaluate((ExecutionContext) context);
    // The write happens after the await resumes, using the context captured at entry, so the value
    // appears only once the task has succeeded.
    this.Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (ExecutionContext) context);
  }

  public AsyncValueFunctionProxy_0038() => this.Result = new ValueOutput<TResult>((Node) this);
}

/// <summary>
/// Task-returning function for the _0038 layout with an unconstrained TResult, written through an
/// ObjectOutput after the await.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0038<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : 
DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
  public ValueInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ObjectInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ObjectInput<T5> Arg5;
  public ValueInput<T6> Arg6;
  public ValueInput<T7> Arg7;
  public readonly ObjectOutput<TResult> Result;

  protected override async Task Execute(
    Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method,
    FenrefenEngineContext context)
  {
    T0 arg0 = this.Arg0.Evaluate((ExecutionContext) context);
    T1 arg1 = this.Arg1.Evaluate((ExecutionContext) context);
    T2 arg2 = this.Arg2.Evaluate((ExecutionContext) context);
    T3 arg3 = this.Arg3.Evaluate((ExecutionContext) context);
    T4 arg4 = this.Arg4.Evaluate((ExecutionContext) context);
    T5 arg5 = this.Arg5.Evaluate((ExecutionContext) context);
    T6 arg6 = this.Arg6.Evaluate((ExecutionContext) context);
    T7 arg7 = this.Arg7.Evaluate((ExecutionContext) context);
    // A faulted or cancelled task rethrows at the await, so Write is reached only with a completed
    // result.
    this.Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (ExecutionContext) context);
  }

  public AsyncObjectFunctionProxy_0038()
  {
    // Readonly output port created here and owned by this node, as in the other function variants.
    this.Result = new ObjectOutput<TResult>((Node) this);
  }
}
