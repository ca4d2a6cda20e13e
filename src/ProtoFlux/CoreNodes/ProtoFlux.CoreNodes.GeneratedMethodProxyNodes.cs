/*
 * Wraps seven-argument delegates as ProtoFlux nodes. Each class has one input port per delegate
 * parameter, evaluates every port in order from Arg0 to Arg6, calls the delegate with those values
 * and, for functions, writes the return value to a Result port. In the _0001 classes parameter 0
 * is the unconstrained object input and parameters 1 to 6 are unmanaged value inputs; the _0002
 * classes move the object input to parameter 1. An unmanaged TResult goes out through a
 * ValueOutput and an unconstrained one through an ObjectOutput, while the async variants await the
 * delegate's Task before writing Result.
 */
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using Renderite.Shared;
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Synchronous function node where both T0 and TResult lack an unmanaged constraint, so they
    /// use Object ports. Execute receives the delegate as a parameter, and the class keeps no
    /// reference to the target method itself.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0001<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        /// <summary>
        /// T0 has no unmanaged constraint, so unlike Arg1 to Arg6 it is read through an ObjectInput
        /// and may be a reference type.
        /// </summary>
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

        public global::ProtoFlux.Core.ValueInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// Readonly, so it is assigned only in the constructor, and this node keeps the same port
        /// object for its whole life.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

        /// <summary>
        /// All seven inputs are read before the call, so the delegate always gets a full set of
        /// arguments. If any evaluation or the delegate itself throws, nothing here catches it and
        /// the Write below is skipped for that run.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            // Each argument is evaluated exactly once per Execute, in port order, and held in a
            // local, so the delegate sees one set of values even if an input would evaluate
            // differently later.
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // The delegate runs synchronously inside Execute, and its return value is only
            // available once it returns.
            TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // The write follows the call, so Result reflects this invocation only when the
            // delegate returned normally.
            Result.Write<TResult>(result, (ExecutionContext)context);
        }
        /// <summary>
        /// Passing this makes the node the owner of its output port. The field is readonly and has
        /// no initializer, so the port has to be built here.
        /// </summary>
        public SyncObjectFunctionProxy_0001()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Asynchronous action node. The delegate returns a plain Task with no value, so the node has
    /// no Result port, and the Task from Execute completes when the delegate's Task does.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_0001<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

        public global::ProtoFlux.Core.ValueInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// All inputs are evaluated before the first await, so they are read from the context as it
        /// is when Execute starts. Nothing after the await reads ports.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // Awaiting passes a fault or cancellation of the delegate's Task on to the Task that
            // Execute returns, so none of them is swallowed here.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Same delegate shape as AsyncObjectFunctionProxy_0001 below, but TResult is constrained to
    /// unmanaged, so Result is a ValueOutput. Both classes carry the display name Async Function
    /// Proxy.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_0001<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

        public global::ProtoFlux.Core.ValueInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// Value port for the awaited result. It is written only after the delegate's Task has
        /// completed successfully.
        /// </summary>
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

        /// <summary>
        /// Arguments are collected synchronously, then Execute suspends at the await until the Task
        /// completes.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // The await unwraps Task<TResult>. If the Task faults, the exception is rethrown here
            // and the Write below never runs.
            TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // The write may happen after Execute has already handed its Task back to the caller,
            // if the delegate's Task was not yet finished. The context is the same one captured
            // for the inputs.
            Result.Write<TResult>(result, (ExecutionContext)context);
        }
        /// <summary>
        /// Creates the value output with this node as its owner. This is the only place the
        /// readonly field can be set.
        /// </summary>
        public AsyncValueFunctionProxy_0001()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Async function with an unconstrained TResult, which is why Result is an ObjectOutput. Apart
    /// from that and the missing unmanaged constraint on TResult, it matches
    /// AsyncValueFunctionProxy_0001.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0001<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

        public global::ProtoFlux.Core.ValueInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// Object port for the awaited result. Only a completed, non-faulted Task leads to a write.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

        /// <summary>
        /// Inputs are evaluated before the await in fixed port order. The result is written after
        /// the await in the continuation.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // A faulted or canceled Task ends Execute here without touching Result.
            TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write<TResult>(result, (ExecutionContext)context);
        }
        /// <summary>
        /// The output port exists from construction on, before any Execute, so it can be connected
        /// before the first run.
        /// </summary>
        public AsyncObjectFunctionProxy_0001()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Starts the _0002 layout, where parameter 0 is an unmanaged value and parameter 1 is the
    /// unconstrained object. This one wraps an Action, so there is no Result port.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_0002<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        /// <summary>
        /// T0 is constrained to unmanaged in this layout, so it is read through a ValueInput.
        /// </summary>
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;

        /// <summary>
        /// The one unconstrained parameter here. Moving the object port from position 0 to 1
        /// changes only the port types, not the order of evaluation.
        /// </summary>
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// Evaluates every input and then invokes the action. Its only effect is whatever the
        /// delegate itself does.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // No return value is captured. An exception from the delegate leaves Execute uncaught.
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Shares the Function Proxy name with both SyncObjectFunctionProxy classes. They differ only
    /// in where the object parameter sits and in whether TResult is constrained to unmanaged.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_0002<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;

        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// Value port because TResult is constrained to unmanaged.
        /// </summary>
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

        /// <summary>
        /// Synchronous path that evaluates the inputs, calls the delegate, then writes the result.
        /// Nothing is awaited, so the result is written before Execute returns.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // The object argument arg1 is passed in second position, matching the Func's parameter
            // order.
            TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write<TResult>(result, (ExecutionContext)context);
        }
        /// <summary>
        /// Builds the ValueOutput owned by this node. It must happen here because Result is
        /// readonly.
        /// </summary>
        public SyncValueFunctionProxy_0002()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// _0002 counterpart of SyncObjectFunctionProxy_0001. It has the same unconstrained TResult and
    /// ObjectOutput, but the object input is parameter 1 instead of parameter 0.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0002<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;

        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// Object port, since TResult carries no unmanaged constraint and may be a reference type.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

        /// <summary>
        /// Inputs are read first and the result is written last. The write happens only if the
        /// delegate returns without throwing.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // Synchronous call whose return value goes straight to Result on the next line.
            TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write<TResult>(result, (ExecutionContext)context);
        }
        /// <summary>
        /// The owner argument this binds the ObjectOutput to this node instance.
        /// </summary>
        public SyncObjectFunctionProxy_0002()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Asynchronous action node in the _0002 layout. It awaits the delegate's Task and writes no
    /// output.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_0002<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;

        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// Argument evaluation finishes before the await, so later changes to the inputs do not
        /// reach this call.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // The Task returned by Execute completes, faults or is canceled along with the
            // delegate's Task.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// _0002 async function with an unmanaged TResult, so the awaited value goes to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_0002<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;

        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// Value port for the awaited result. It is only written after a successful await.
        /// </summary>
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

        /// <summary>
        /// Inputs are evaluated in port order before suspending, and the result is written after
        /// the continuation resumes.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // If the delegate's Task faults or is canceled, the await throws and the Write is
            // skipped.
            TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write<TResult>(result, (ExecutionContext)context);
        }
        /// <summary>
        /// Creates the ValueOutput with this node as owner, as required for the readonly field.
        /// </summary>
        public AsyncValueFunctionProxy_0002()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Last layout shown, with the object input in position 1 and an unconstrained TResult, so
    /// Result is an ObjectOutput. It otherwise behaves like AsyncValueFunctionProxy_0002.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0002<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;

        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

        public global::ProtoFlux.Core.ValueInput<T2> Arg2;

        public global::ProtoFlux.Core.ValueInput<T3> Arg3;

        public global::ProtoFlux.Core.ValueInput<T4> Arg4;

        public global::ProtoFlux.Core.ValueInput<T5> Arg5;

        public global::ProtoFlux.Core.ValueInput<T6> Arg6;

        /// <summary>
        /// Object port for an awaited result that may be a reference type.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

        /// <summary>
        /// Same order as the other async nodes: all seven reads come first, then the await, then
        /// the write.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context);
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context);
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context);
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context);
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context);
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context);
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context);
            // The await unwraps Task<TResult>, and an exception here stops Execute before Result
            // is written.
            TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write<TResult>(result, (ExecutionContext)context);
        }
        /// <summary>
        /// The ObjectOutput is built once, with this node as owner, and lives as long as the node.
        /// </summary>
        public AsyncObjectFunctionProxy_0002()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }
}
