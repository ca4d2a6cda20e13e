/*
 * Exposes a delegate with eight parameters as a graph node: each class has one input port per
 * parameter and, when the delegate returns a value, one output port. The base proxy type supplies
 * the delegate and a FenrefenEngineContext to the overridden Execute. Execute evaluates Arg0
 * through Arg7 in that order, calls the delegate once with those values, and then writes any
 * return value to Result. The generic constraints decide the port kinds: a parameter constrained
 * to unmanaged gets a ValueInput or ValueOutput, and one without that constraint gets an
 * ObjectInput or ObjectOutput. The async variants await the delegate's task before writing Result.
 */
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// T0 to T5 and T7 are unmanaged and are read through ValueInput ports. T6 has no unmanaged
/// constraint, so Arg6 is an ObjectInput. TResult is unconstrained, so the return value goes to an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxyValueArgs<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
  public ValueInput<T0> Arg0;

  public ValueInput<T1> Arg1;

  public ValueInput<T2> Arg2;

  public ValueInput<T3> Arg3;

  public ValueInput<T4> Arg4;

  public ValueInput<T5> Arg5;

  public ObjectInput<T6> Arg6;

  public ValueInput<T7> Arg7;

  /// <summary>
  /// Assigned only in the constructor, so the same output instance is written on every execution of
  /// this node.
  /// </summary>
  public readonly ObjectOutput<TResult> Result;

  public SyncObjectFunctionProxyValueArgs()
  {
    this.Result = new ObjectOutput<TResult>(this);
  }

  /// <summary>
  /// All eight inputs are evaluated against the same context before the delegate runs. If any
  /// evaluation or the delegate throws, Result.Write is never reached, and nothing is written for
  /// that run.
  /// </summary>
  protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
  {
    // Evaluate and Write take an ExecutionContext, so the engine context is cast at each call.
    T0 val = this.Arg0.Evaluate((ExecutionContext)context);
    T1 val2 = this.Arg1.Evaluate((ExecutionContext)context);
    T2 val3 = this.Arg2.Evaluate((ExecutionContext)context);
    T3 val4 = this.Arg3.Evaluate((ExecutionContext)context);
    T4 val5 = this.Arg4.Evaluate((ExecutionContext)context);
    T5 val6 = this.Arg5.Evaluate((ExecutionContext)context);
    T6 val7 = this.Arg6.Evaluate((ExecutionContext)context);
    T7 val8 = this.Arg7.Evaluate((ExecutionContext)context);
    // The arguments are passed in port order: Arg0's value is the delegate's first parameter and
    // Arg7's is its last.
    TResult val9 = method(val, val2, val3, val4, val5, val6, val7, val8);
    this.Result.Write(val9, (ExecutionContext)context);
  }
}

/// <summary>
/// This has the same port layout as SyncObjectFunctionProxyValueArgs. The one difference is that
/// TResult is constrained to unmanaged here, so the result goes to a ValueOutput instead of an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxyValueArgs<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
  public ValueInput<T0> Arg0;

  public ValueInput<T1> Arg1;

  public ValueInput<T2> Arg2;

  public ValueInput<T3> Arg3;

  public ValueInput<T4> Arg4;

  public ValueInput<T5> Arg5;

  public ObjectInput<T6> Arg6;

  public ValueInput<T7> Arg7;

  public readonly ValueOutput<TResult> Result;

  public SyncValueFunctionProxyValueArgs()
  {
    this.Result = new ValueOutput<TResult>(this);
  }

  protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
  {
    T0 val = this.Arg0.Evaluate((ExecutionContext)context);
    T1 val2 = this.Arg1.Evaluate((ExecutionContext)context);
    T2 val3 = this.Arg2.Evaluate((ExecutionContext)context);
    T3 val4 = this.Arg3.Evaluate((ExecutionContext)context);
    T4 val5 = this.Arg4.Evaluate((ExecutionContext)context);
    T5 val6 = this.Arg5.Evaluate((ExecutionContext)context);
    T6 val7 = this.Arg6.Evaluate((ExecutionContext)context);
    T7 val8 = this.Arg7.Evaluate((ExecutionContext)context);
    // The write happens only after the delegate returns normally, with the value it returned.
    TResult val9 = method(val, val2, val3, val4, val5, val6, val7, val8);
    this.Result.Write(val9, (ExecutionContext)context);
  }
}

/// <summary>
/// This is the reverse of the ValueArgs layout: T0 to T5 are unconstrained ObjectInputs and only T6
/// and T7 are unmanaged ValueInputs. The delegate is an Action, so the node has no output port.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T6 : unmanaged where T7 : unmanaged
{
  public ObjectInput<T0> Arg0;

  public ObjectInput<T1> Arg1;

  public ObjectInput<T2> Arg2;

  public ObjectInput<T3> Arg3;

  public ObjectInput<T4> Arg4;

  public ObjectInput<T5> Arg5;

  public ValueInput<T6> Arg6;

  public ValueInput<T7> Arg7;

  protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
  {
    T0 val = this.Arg0.Evaluate((ExecutionContext)context);
    T1 val2 = this.Arg1.Evaluate((ExecutionContext)context);
    T2 val3 = this.Arg2.Evaluate((ExecutionContext)context);
    T3 val4 = this.Arg3.Evaluate((ExecutionContext)context);
    T4 val5 = this.Arg4.Evaluate((ExecutionContext)context);
    T5 val6 = this.Arg5.Evaluate((ExecutionContext)context);
    T6 val7 = this.Arg6.Evaluate((ExecutionContext)context);
    T7 val8 = this.Arg7.Evaluate((ExecutionContext)context);
    // The delegate's return value is void, so the node writes nothing. Any effect of running this
    // node comes from the delegate itself.
    method(val, val2, val3, val4, val5, val6, val7, val8);
  }
}

/// <summary>
/// The input layout matches the ValueArgs function proxies, with Arg6 as the single ObjectInput.
/// Because the delegate is an Action, no Result port is declared.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxyValueArgs<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
  public ValueInput<T0> Arg0;

  public ValueInput<T1> Arg1;

  public ValueInput<T2> Arg2;

  public ValueInput<T3> Arg3;

  public ValueInput<T4> Arg4;

  public ValueInput<T5> Arg5;

  public ObjectInput<T6> Arg6;

  public ValueInput<T7> Arg7;

  /// <summary>
  /// Arguments are evaluated left to right before the call, so an input that throws prevents the
  /// method from running at all.
  /// </summary>
  protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
  {
    T0 val = this.Arg0.Evaluate((ExecutionContext)context);
    T1 val2 = this.Arg1.Evaluate((ExecutionContext)context);
    T2 val3 = this.Arg2.Evaluate((ExecutionContext)context);
    T3 val4 = this.Arg3.Evaluate((ExecutionContext)context);
    T4 val5 = this.Arg4.Evaluate((ExecutionContext)context);
    T5 val6 = this.Arg5.Evaluate((ExecutionContext)context);
    T6 val7 = this.Arg6.Evaluate((ExecutionContext)context);
    T7 val8 = this.Arg7.Evaluate((ExecutionContext)context);
    method(val, val2, val3, val4, val5, val6, val7, val8);
  }
}

/// <summary>
/// This has the same object-first input layout as SyncMethodProxy, plus an ObjectOutput because
/// TResult is unconstrained.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T6 : unmanaged where T7 : unmanaged
{
  public ObjectInput<T0> Arg0;

  public ObjectInput<T1> Arg1;

  public ObjectInput<T2> Arg2;

  public ObjectInput<T3> Arg3;

  public ObjectInput<T4> Arg4;

  public ObjectInput<T5> Arg5;

  public ValueInput<T6> Arg6;

  public ValueInput<T7> Arg7;

  public readonly ObjectOutput<TResult> Result;

  public SyncObjectFunctionProxy()
  {
    this.Result = new ObjectOutput<TResult>(this);
  }

  protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
  {
    // Arg0 to Arg5 are object ports and Arg6 and Arg7 are value ports. Evaluation still runs
    // strictly in index order.
    T0 val = this.Arg0.Evaluate((ExecutionContext)context);
    T1 val2 = this.Arg1.Evaluate((ExecutionContext)context);
    T2 val3 = this.Arg2.Evaluate((ExecutionContext)context);
    T3 val4 = this.Arg3.Evaluate((ExecutionContext)context);
    T4 val5 = this.Arg4.Evaluate((ExecutionContext)context);
    T5 val6 = this.Arg5.Evaluate((ExecutionContext)context);
    T6 val7 = this.Arg6.Evaluate((ExecutionContext)context);
    T7 val8 = this.Arg7.Evaluate((ExecutionContext)context);
    TResult val9 = method(val, val2, val3, val4, val5, val6, val7, val8);
    this.Result.Write(val9, (ExecutionContext)context);
  }
}

/// <summary>
/// This differs from SyncObjectFunctionProxy only in constraining TResult to unmanaged, which lets
/// Result be a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
  public ObjectInput<T0> Arg0;

  public ObjectInput<T1> Arg1;

  public ObjectInput<T2> Arg2;

  public ObjectInput<T3> Arg3;

  public ObjectInput<T4> Arg4;

  public ObjectInput<T5> Arg5;

  public ValueInput<T6> Arg6;

  public ValueInput<T7> Arg7;

  public readonly ValueOutput<TResult> Result;

  public SyncValueFunctionProxy()
  {
    this.Result = new ValueOutput<TResult>(this);
  }

  protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
  {
    T0 val = this.Arg0.Evaluate((ExecutionContext)context);
    T1 val2 = this.Arg1.Evaluate((ExecutionContext)context);
    T2 val3 = this.Arg2.Evaluate((ExecutionContext)context);
    T3 val4 = this.Arg3.Evaluate((ExecutionContext)context);
    T4 val5 = this.Arg4.Evaluate((ExecutionContext)context);
    T5 val6 = this.Arg5.Evaluate((ExecutionContext)context);
    T6 val7 = this.Arg6.Evaluate((ExecutionContext)context);
    T7 val8 = this.Arg7.Evaluate((ExecutionContext)context);
    // The delegate runs synchronously, and its return value is written directly to Result.
    TResult val9 = method(val, val2, val3, val4, val5, val6, val7, val8);
    this.Result.Write(val9, (ExecutionContext)context);
  }
}

/// <summary>
/// This derives from the async proxy base, so Execute returns a Task instead of running to
/// completion inside the call. The inputs are the same as SyncMethodProxy's, and there is no output
/// port.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T6 : unmanaged where T7 : unmanaged
{
  public ObjectInput<T0> Arg0;

  public ObjectInput<T1> Arg1;

  public ObjectInput<T2> Arg2;

  public ObjectInput<T3> Arg3;

  public ObjectInput<T4> Arg4;

  public ObjectInput<T5> Arg5;

  public ValueInput<T6> Arg6;

  public ValueInput<T7> Arg7;

  /// <summary>
  /// All eight inputs are evaluated synchronously before the first await. They therefore reflect
  /// the context as it was when Execute was entered, not when the delegate's task finishes.
  /// </summary>
  protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
  {
    T0 val = this.Arg0.Evaluate((ExecutionContext)context);
    T1 val2 = this.Arg1.Evaluate((ExecutionContext)context);
    T2 val3 = this.Arg2.Evaluate((ExecutionContext)context);
    T3 val4 = this.Arg3.Evaluate((ExecutionContext)context);
    T4 val5 = this.Arg4.Evaluate((ExecutionContext)context);
    T5 val6 = this.Arg5.Evaluate((ExecutionContext)context);
    T6 val7 = this.Arg6.Evaluate((ExecutionContext)context);
    T7 val8 = this.Arg7.Evaluate((ExecutionContext)context);
    // Awaiting ties the Task returned by Execute to the delegate's task, so a fault or
    // cancellation in the delegate surfaces to whoever awaits Execute.
    await method(val, val2, val3, val4, val5, val6, val7, val8);
  }
}

/// <summary>
/// The delegate returns Task&lt;TResult&gt; with TResult unmanaged. The awaited value is written to
/// a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
  public ObjectInput<T0> Arg0;

  public ObjectInput<T1> Arg1;

  public ObjectInput<T2> Arg2;

  public ObjectInput<T3> Arg3;

  public ObjectInput<T4> Arg4;

  public ObjectInput<T5> Arg5;

  public ValueInput<T6> Arg6;

  public ValueInput<T7> Arg7;

  public readonly ValueOutput<TResult> Result;

  public AsyncValueFunctionProxy()
  {
    this.Result = new ValueOutput<TResult>(this);
  }

  /// <summary>
  /// Execute's returned Task completes only after both the delegate's task and the Result write
  /// have finished.
  /// </summary>
  protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
  {
    T0 val = this.Arg0.Evaluate((ExecutionContext)context);
    T1 val2 = this.Arg1.Evaluate((ExecutionContext)context);
    T2 val3 = this.Arg2.Evaluate((ExecutionContext)context);
    T3 val4 = this.Arg3.Evaluate((ExecutionContext)context);
    T4 val5 = this.Arg4.Evaluate((ExecutionContext)context);
    T5 val6 = this.Arg5.Evaluate((ExecutionContext)context);
    T6 val7 = this.Arg6.Evaluate((ExecutionContext)context);
    T7 val8 = this.Arg7.Evaluate((ExecutionContext)context);
    // A faulted or cancelled task throws at this await, so the write on the next line is skipped.
    // Result is written only after a successful completion.
    TResult val9 = await method(val, val2, val3, val4, val5, val6, val7, val8);
    this.Result.Write(val9, (ExecutionContext)context);
  }
}

/// <summary>
/// This is the object-result counterpart of AsyncValueFunctionProxy: TResult is unconstrained, so
/// the awaited value goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T6 : unmanaged where T7 : unmanaged
{
  public ObjectInput<T0> Arg0;

  public ObjectInput<T1> Arg1;

  public ObjectInput<T2> Arg2;

  public ObjectInput<T3> Arg3;

  public ObjectInput<T4> Arg4;

  public ObjectInput<T5> Arg5;

  public ValueInput<T6> Arg6;

  public ValueInput<T7> Arg7;

  public readonly ObjectOutput<TResult> Result;

  public AsyncObjectFunctionProxy()
  {
    this.Result = new ObjectOutput<TResult>(this);
  }

  /// <summary>
  /// The flow is the same as in the other async function proxy. The inputs are read up front, the
  /// delegate's task is awaited, and then its result is written.
  /// </summary>
  protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
  {
    T0 val = this.Arg0.Evaluate((ExecutionContext)context);
    T1 val2 = this.Arg1.Evaluate((ExecutionContext)context);
    T2 val3 = this.Arg2.Evaluate((ExecutionContext)context);
    T3 val4 = this.Arg3.Evaluate((ExecutionContext)context);
    T4 val5 = this.Arg4.Evaluate((ExecutionContext)context);
    T5 val6 = this.Arg5.Evaluate((ExecutionContext)context);
    T6 val7 = this.Arg6.Evaluate((ExecutionContext)context);
    T7 val8 = this.Arg7.Evaluate((ExecutionContext)context);
    TResult val9 = await method(val, val2, val3, val4, val5, val6, val7, val8);
    // The write uses the same context object that was passed in before the await.
    this.Result.Write(val9, (ExecutionContext)context);
  }
}
