/*
 * Adapts delegates with six parameters into ProtoFlux nodes, one class for each mix of synchronous
 * or asynchronous call, no result or a result, and value or object ports. Each class has one
 * public input field per delegate parameter: ValueInput where the type parameter is constrained to
 * unmanaged and ObjectInput otherwise. The base proxy class passes Execute the delegate and the
 * engine context. Execute reads the six inputs in order from Arg0 to Arg5, calls the delegate once
 * with those values, and writes any return value to the Result port. The async variants read every
 * input before the first await and write the result only after the task completes.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps a synchronous function. Parameters 0 and 4 and the result use object ports, while
/// parameters 1, 2, 3 and 5 use value ports.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0011<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
  where T1 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
{
  /// <summary>
  /// Execute reads each ArgN and passes it as delegate parameter N. The unmanaged constraints above
  /// apply to exactly the parameters that use ValueInput.
  /// </summary>
  public ObjectInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;
  /// <summary>
  /// Readonly, so it can only be assigned in the constructor below. It is the only way the return
  /// value leaves the node.
  /// </summary>
  public readonly ObjectOutput<TResult> Result;

  /// <summary>
  /// Execute casts the context to ExecutionContext because the port calls take that type.
  /// </summary>
  protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
  {
    // The inputs are read one after another before the call. Each Evaluate gets default for its
    // type as its second argument, for example null for a reference T0 or 0 for an int T1.
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    // If the delegate throws, the exception leaves Execute and Result.Write below is never
    // reached.
    TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
    Result.Write(result, (ExecutionContext) context);
  }

  /// <summary>
  /// Binds the output port to this node at construction, which is also what the readonly field
  /// requires.
  /// </summary>
  public SyncObjectFunctionProxy_0011() => Result = new ObjectOutput<TResult>((Node) this);
}

/// <summary>
/// Same input layout as the function above, but the delegate returns a plain Task. There is no
/// Result port, so completing the task is the node's only outcome.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0011<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
  where T1 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
{
  public ObjectInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;

  /// <summary>
  /// The returned task completes only when the delegate's task does. A faulted delegate task
  /// rethrows at the await.
  /// </summary>
  protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
  {
    // All six reads happen before the await, so the delegate gets the input values as they were
    // when Execute started, not when the task ends.
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    await method(arg0, arg1, arg2, arg3, arg4, arg5);
  }
}

/// <summary>
/// Uses the same inputs as the other _0011 classes. Here TResult is also constrained to unmanaged,
/// so the awaited value goes out on a ValueOutput. Its display name is the same as the
/// object-result class below, so the name alone does not tell them apart.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0011<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
  where T1 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
  where TResult : unmanaged
{
  public ObjectInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;
  public readonly ValueOutput<TResult> Result;

  protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
  {
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    // The write happens only after the awaited task completes. If the task faults, the write is
    // skipped.
    TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
    Result.Write(result, (ExecutionContext) context);
  }

  public AsyncValueFunctionProxy_0011() => Result = new ValueOutput<TResult>((Node) this);
}

/// <summary>
/// Object-result twin of the class above. TResult has no unmanaged constraint, so any type,
/// including reference types, can be returned through the ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0011<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
  where T1 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
{
  public ObjectInput<T0> Arg0;
  public ValueInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;
  public readonly ObjectOutput<TResult> Result;

  protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
  {
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
    Result.Write(result, (ExecutionContext) context);
  }

  /// <summary>
  /// As in the other result classes, the readonly output is created here and tied to this node.
  /// </summary>
  public AsyncObjectFunctionProxy_0011() => Result = new ObjectOutput<TResult>((Node) this);
}

/// <summary>
/// Starts a different port layout. Parameter 0 is now a value port and parameter 1 an object port,
/// parameters 2, 3 and 5 stay value ports, and parameter 4 stays an object port. This class calls
/// an Action, so nothing is written back.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0012<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>>
  where T0 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
{
  public ValueInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;

  protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
  {
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    // The Action returns void, so any side effects are the node's only outcome.
    method(arg0, arg1, arg2, arg3, arg4, arg5);
  }
}

/// <summary>
/// Synchronous function for the _0012 layout. TResult is constrained to unmanaged and is written
/// through a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0012<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
  where T0 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
  where TResult : unmanaged
{
  public ValueInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;
  public readonly ValueOutput<TResult> Result;

  protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
  {
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    // The result is captured in a local and written only after the call returns without throwing.
    TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
    Result.Write(result, (ExecutionContext) context);
  }

  public SyncValueFunctionProxy_0012() => Result = new ValueOutput<TResult>((Node) this);
}

/// <summary>
/// Object-result counterpart of the class above. It has the same "Function Proxy" display name but
/// no constraint on TResult.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0012<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
  where T0 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
{
  public ValueInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;
  public readonly ObjectOutput<TResult> Result;

  protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
  {
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
    Result.Write(result, (ExecutionContext) context);
  }

  public SyncObjectFunctionProxy_0012() => Result = new ObjectOutput<TResult>((Node) this);
}

/// <summary>
/// Asynchronous method for the _0012 layout. The awaited Task carries no value, so there is no
/// output port.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0012<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
  where T0 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
{
  public ValueInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;

  protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
  {
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    // The await makes the node's task follow the delegate's task. A fault in the delegate's task
    // comes out of Execute.
    await method(arg0, arg1, arg2, arg3, arg4, arg5);
  }
}

/// <summary>
/// Asynchronous value-result function for the _0012 layout. Parameters and TResult carry the same
/// constraints as the synchronous value-result class.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0012<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
  where T0 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
  where TResult : unmanaged
{
  public ValueInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;
  public readonly ValueOutput<TResult> Result;

  protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
  {
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    // Inputs have already been read before this await, and the result is written only after it.
    TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
    Result.Write(result, (ExecutionContext) context);
  }

  public AsyncValueFunctionProxy_0012() => Result = new ValueOutput<TResult>((Node) this);
}

/// <summary>
/// Asynchronous object-result function for the _0012 layout. TResult is unconstrained and leaves
/// through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0012<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
  where T0 : unmanaged
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
{
  public ValueInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;
  public readonly ObjectOutput<TResult> Result;

  protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
  {
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
    Result.Write(result, (ExecutionContext) context);
  }

  public AsyncObjectFunctionProxy_0012() => Result = new ObjectOutput<TResult>((Node) this);
}

/// <summary>
/// Layout with both parameter 0 and parameter 1 on object ports. Only parameters 2, 3 and 5 are
/// constrained to unmanaged and use ValueInput.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0013<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>>
  where T2 : unmanaged
  where T3 : unmanaged
  where T5 : unmanaged
{
  public ObjectInput<T0> Arg0;
  public ObjectInput<T1> Arg1;
  public ValueInput<T2> Arg2;
  public ValueInput<T3> Arg3;
  public ObjectInput<T4> Arg4;
  public ValueInput<T5> Arg5;

  protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
  {
    // As in every class here, the reads go from Arg0 to Arg5. An exception from any Evaluate stops
    // the later reads and the call.
    T0 arg0 = Arg0.Evaluate((ExecutionContext) context, default);
    T1 arg1 = Arg1.Evaluate((ExecutionContext) context, default);
    T2 arg2 = Arg2.Evaluate((ExecutionContext) context, default);
    T3 arg3 = Arg3.Evaluate((ExecutionContext) context, default);
    T4 arg4 = Arg4.Evaluate((ExecutionContext) context, default);
    T5 arg5 = Arg5.Evaluate((ExecutionContext) context, default);
    // Runs only after all six inputs have been read. The Action has no result, so nothing is
    // written back.
    method(arg0, arg1, arg2, arg3, arg4, arg5);
  }
}
