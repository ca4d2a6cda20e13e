/*
 * Adapts ordinary .NET delegates that take six arguments into ProtoFlux nodes, with one class per
 * combination of sync or async, no result or a result, and value or object result. Each Execute
 * override follows the same path: it casts the FenrefenEngineContext to an ExecutionContext,
 * evaluates Arg0 through Arg5 in order, calls the delegate it receives, and, for function
 * variants, writes the return value into Result. Generic parameters constrained to unmanaged are
 * read through ValueInput and the rest through ObjectInput. Classes that share a numeric suffix
 * share the same layout of value and object inputs.
 */
namespace FenrefenEngine.ProtoFlux.CoreNodes;
/// <summary>
/// Node for a six-argument async function whose TResult is unmanaged, so the awaited result goes
/// into a ValueOutput. Only T3 is read as a value input. Example: a Func&lt;string, string, string,
/// int, object, object, Task&lt;double&gt;&gt; fits here, with T3 = int and TResult = double. A
/// string in the T3 slot would fail the unmanaged constraint at compile time.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0037<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T3 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
    /// <summary>
    /// ValueInput is used only here because T3 is the sole argument constrained to unmanaged.
    /// ObjectInput places no constraint on the other five.
    /// </summary>
    public global::ProtoFlux.Core.ValueInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// Result is readonly and is created once in the constructor. Each Execute call writes into
    /// this same output rather than replacing it.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
    /// <summary>
    /// Every input is evaluated before the first await, so all of them are read in the synchronous
    /// part of the call. Result is written only after the returned task completes.
    /// </summary>
    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        // Arguments are evaluated strictly from Arg0 to Arg5. Each call passes default(Tn) of the
        // matching type as its last argument and casts the engine context to the ProtoFlux
        // ExecutionContext that the extension methods expect.
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // If the delegate throws, or the awaited task faults or is cancelled, the exception leaves
        // Execute here and the Write below never runs.
        var res = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        // The same context that was used for evaluation is passed again, so the result is written
        // for the execution that read the inputs.
        global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, res, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
    }

    public AsyncValueFunctionProxy_0037()
    {
        // The node passes itself as the owner of its output. The constructor does nothing else, so
        // Arg0 through Arg5 stay as their field defaults until something else sets them.
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same as the value variant above, except TResult has no constraint, so the result is published
/// through an ObjectOutput. This allows reference or managed results such as Task&lt;string&gt;.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0037<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T3 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
    public global::ProtoFlux.Core.ValueInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// ObjectOutput is used because TResult may be any type here, and ValueOutput is used only
    /// where TResult is unmanaged.
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // Execution pauses here until the function's task finishes. A fault or cancellation
        // propagates out of Execute without reaching the Write call.
        var res = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, res, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
    }

    public AsyncObjectFunctionProxy_0037()
    {
        // Only Result is constructed, with this node as its owner. The six inputs are not touched.
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous node for a six-argument Action. T0, T1 and T2 must be unmanaged and are read as
/// values, while T3 to T5 are read as objects. Example: Action&lt;int, float, bool, string, object,
/// object&gt; fits, but Action&lt;string, int, ...&gt; does not, because T0 must be unmanaged.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0038<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
    /// <summary>
    /// The first three inputs are ValueInput to match the unmanaged constraints on T0, T1 and T2 in
    /// the class declaration.
    /// </summary>
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// Runs entirely synchronously: six evaluations followed by one delegate call. Nothing is
    /// written back, because an Action has no return value.
    /// </summary>
    protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        // Evaluation order is Arg0 first and Arg5 last. Any work done while evaluating an input
        // finishes before the delegate is invoked.
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // Exceptions from the Action propagate straight out of Execute, and nothing catches them
        // here.
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }

    /// <summary>
    /// The constructor is empty because this node has no output to create.
    /// </summary>
    public SyncMethodProxy_0038()
    {
    }
}
/// <summary>
/// Synchronous six-argument function whose unmanaged result goes to a ValueOutput. T0 to T2 and
/// TResult must all be unmanaged. Example: Func&lt;int, int, bool, string, object, object,
/// float&gt; fits, with the float result written to Result.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0038<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// This output receives the function's return value on each Execute call.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // The function runs synchronously, so its result is available immediately and no await is
        // needed.
        var res = method(arg0, arg1, arg2, arg3, arg4, arg5);
        // The return value is written only if the call returns normally. A throw skips this line.
        global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, res, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
    }

    public SyncValueFunctionProxy_0038()
    {
        // The output is given this node as its owner, and it exists from construction onward.
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Object-result counterpart of SyncValueFunctionProxy_0038. The input layout is the same, with T0
/// to T2 as values, but TResult is unconstrained, so results such as strings or arrays can be
/// returned.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0038<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// Because TResult is unconstrained, the result is held in an ObjectOutput instead of a
    /// ValueOutput.
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // The function is called once per Execute, with arguments in declaration order.
        var res = method(arg0, arg1, arg2, arg3, arg4, arg5);
        // The value is written through the same cast execution context that was used to evaluate
        // the inputs.
        global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, res, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
    }

    public SyncObjectFunctionProxy_0038()
    {
        // As in the other function variants, only the output is created here.
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async node for a six-argument function that returns a plain Task with no value, so it only waits
/// for completion. It has the same input layout as the other _0038 classes.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0038<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// Execute is async so that the node's own task completes only after the delegate's task does.
    /// </summary>
    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
    {
        // All six inputs are evaluated before the delegate starts, so none is read again while the
        // task is pending.
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // The awaited task has no result, so nothing is written. A faulted task rethrows here.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }

    /// <summary>
    /// The constructor is empty because there is no Result output for a Task-returning method.
    /// </summary>
    public AsyncMethodProxy_0038()
    {
    }
}
/// <summary>
/// Async function with unmanaged inputs T0 to T2 and an unmanaged TResult, which is stored in a
/// ValueOutput after the task completes. Example: Func&lt;int, float, bool, string, object, object,
/// Task&lt;long&gt;&gt; fits.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0038<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// This output is set only once the awaited task produces a value.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // Control returns to the caller at this await, and the code below resumes only after the
        // task completes successfully.
        var res = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        // The result of the completed task goes into Result through the execution context captured
        // before the await.
        global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, res, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
    }

    public AsyncValueFunctionProxy_0038()
    {
        // The owner is this node. The six input fields are left unassigned by the constructor.
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async function with the _0038 input layout and an unconstrained TResult, which is written to an
/// ObjectOutput when the task finishes.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0038<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// This is an ObjectOutput because TResult carries no unmanaged constraint in this class.
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // If the task is cancelled or faults, the exception surfaces here and Result is not
        // written.
        var res = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, res, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
    }

    public AsyncObjectFunctionProxy_0038()
    {
        // The constructor only creates Result, owned by this node.
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous Action node where T0 is an object input and only T1 and T2 are unmanaged value
/// inputs. Example: Action&lt;string, int, float, object, object, object&gt; fits this layout,
/// while the _0038 classes would reject it because string cannot be T0.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0039<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged where T2 : unmanaged
{
    /// <summary>
    /// Arg0 is an ObjectInput here because T0 has no unmanaged constraint in this class.
    /// </summary>
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// The flow is the same as SyncMethodProxy_0038: evaluate the six inputs in order, then call
    /// the Action once, with no output.
    /// </summary>
    protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // The Action's effects are its only outcome, since this node has no Result to write.
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }

    /// <summary>
    /// The constructor is empty because this node declares no outputs.
    /// </summary>
    public SyncMethodProxy_0039()
    {
    }
}
/// <summary>
/// Synchronous function with the _0039 layout, where T1, T2 and TResult are unmanaged, and the
/// result goes to a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0039<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// Result holds an unmanaged value, matching the TResult constraint on this class.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // The delegate runs inline, and its return value is captured before any write.
        var res = method(arg0, arg1, arg2, arg3, arg4, arg5);
        // A throw in the call above skips this write.
        global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, res, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
    }

    public SyncValueFunctionProxy_0039()
    {
        // This node owns Result from the moment it is constructed.
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same as SyncValueFunctionProxy_0039, but TResult is unconstrained, so the result is stored in an
/// ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0039<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// Any result type, including reference types, can be held here.
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // The function is invoked synchronously with the six evaluated arguments.
        var res = method(arg0, arg1, arg2, arg3, arg4, arg5);
        global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, res, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
    }

    public SyncObjectFunctionProxy_0039()
    {
        // Only the output is created, and the inputs stay unassigned.
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async Task-returning method with the _0039 layout. Example: Func&lt;string, int, float, object,
/// object, object, Task&gt; fits, with T1 = int and T2 = float read as values.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0039<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task>> where T1 : unmanaged where T2 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    /// <summary>
    /// Execute completes when the delegate's task completes, and no result is written.
    /// </summary>
    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
    {
        // Inputs are read in order, all before the await below.
        var arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
        var arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
        var arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
        var arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
        var arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
        var arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
        // Awaiting here means a failure of the method's task propagates out of this node's
        // Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }

    /// <summary>
    /// The constructor is empty because a plain Task has no result to expose.
    /// </summary>
    public AsyncMethodProxy_0039()
    {
    }
}
