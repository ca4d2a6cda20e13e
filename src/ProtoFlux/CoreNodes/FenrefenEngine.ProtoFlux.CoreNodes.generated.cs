/*
 * Defines graph nodes that each wrap a seven-argument delegate. When a node executes, it reads its
 * seven inputs from the context in pin order, calls the delegate once with them, and, if there is
 * a result, writes it to its output pin. Type parameters constrained to unmanaged are read through
 * ValueInput, and the rest through ObjectInput. The same rule picks ValueOutput or ObjectOutput
 * for the result. The _0038 group takes an unmanaged first argument and the _0039 group an
 * unconstrained one, and within each group classes differ by being sync or async and by what they
 * return.
 */
using System;
using FenrefenEngine;
using Elements.Data;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Numerics;
using Elements.Assets;
using Renderite.Shared;
using FenrefenEngine.Store;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Synchronous function node with value pins for arguments one to three and seven, and an
    /// object pin for the result because TResult carries no unmanaged constraint. Several classes
    /// here share this display name, so only the class name tells them apart.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0038<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        /// <summary>
        /// A value pin is possible here only because T0 is constrained to unmanaged; loosening that
        /// constraint would require an ObjectInput instead.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        /// <summary>
        /// Arguments four to six are object pins because T3, T4 and T5 are unconstrained, so each
        /// may be a reference type whose default(T) fallback is null.
        /// </summary>
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        /// <summary>
        /// Readonly, so it can be assigned only in the constructor, which ties the output to this
        /// node for its whole lifetime.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;

        /// <summary>
        /// Receives the delegate and context as parameters. It evaluates every input before
        /// invoking, so upstream evaluation runs first to last, Arg0 through Arg6.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            // Each Evaluate call is given default(T) as its second argument; for an unmanaged T0
            // such as int, that value is 0.
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // Called exactly once per Execute. If it throws, the exception leaves Execute before
            // Result.Write, so no value is written.
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(value, context);
        }

        public SyncObjectFunctionProxy_0038()
        {
            // Without this assignment Result would stay null, and Execute would throw a
            // NullReferenceException at Result.Write.
            Result = new ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Async counterpart for delegates returning a plain Task. It has no result pin, so finishing
    /// the awaited task is the node's only outcome.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
    public class AsyncMethodProxy_0038<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        /// <summary>
        /// All seven Evaluate calls run before the first await, so the arguments reflect the
        /// context at the moment Execute starts, not when the task finishes.
        /// </summary>
        protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // Awaiting rethrows a faulted or cancelled task's exception out of Execute instead of
            // ignoring it.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Async function whose TResult is constrained to unmanaged, so the awaited value is published
    /// through a ValueOutput.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_0038<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ValueOutput<TResult> Result;

        protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // Write runs only after the task completes successfully. A faulted task rethrows at
            // the await and skips the write, and it uses the same context that was passed in.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(value, context);
        }

        public AsyncValueFunctionProxy_0038()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Same as the value variant except that TResult is unconstrained, so the awaited result goes
    /// through an ObjectOutput.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0038<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ObjectOutput<TResult> Result;

        protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // As with the other async nodes, the output is written only after the await resumes,
            // never before the delegate's task finishes.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(value, context);
        }

        public AsyncObjectFunctionProxy_0038()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Begins the _0039 layout. T0 drops its unmanaged constraint, so the first argument becomes an
    /// object pin, while T1, T2 and T6 stay value pins. It wraps an Action, so nothing is written
    /// after the call.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
    public class SyncMethodProxy_0039<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
        {
            // Read through ObjectInput; if T0 is a reference type, its default(T0) fallback is
            // null.
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // Invoking an Action yields no value, so Execute ends here. Any exception from the
            // method propagates to the caller.
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Synchronous function with the _0039 argument layout and an unmanaged result written to a
    /// ValueOutput.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
    public class SyncValueFunctionProxy_0039<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ValueOutput<TResult> Result;

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // The result is written with the same context the inputs were read from.
            Result.Write(value, context);
        }

        public SyncValueFunctionProxy_0039()
        {
            // Creates the value output bound to this node; Execute relies on it being non-null.
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Synchronous function with the _0039 argument layout whose unconstrained result goes through
    /// an ObjectOutput.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0039<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ObjectOutput<TResult> Result;

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(value, context);
        }

        public SyncObjectFunctionProxy_0039()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Async method node with the _0039 argument layout; like its _0038 counterpart, it exposes no
    /// result pin.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
    public class AsyncMethodProxy_0039<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task>> where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // Execute completes only when the delegate's task does, so callers awaiting this node
            // see its exceptions.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Async function with the _0039 argument layout and an unmanaged awaited result, hence the
    /// ValueOutput.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_0039<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ValueOutput<TResult> Result;

        protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // If the task faults, this line throws and the following write never happens.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(value, context);
        }

        public AsyncValueFunctionProxy_0039()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Async function with the _0039 argument layout and an unconstrained awaited result, hence the
    /// ObjectOutput.
    /// </summary>
    [global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0039<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ObjectOutput<TResult> Result;

        protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // Reached only after successful completion, so a cancelled or faulted task leaves
            // nothing written.
            Result.Write(value, context);
        }

        public AsyncObjectFunctionProxy_0039()
        {
            // Must run before any Execute, because Result is readonly and has no other place where
            // it is assigned.
            Result = new ObjectOutput<TResult>(this);
        }
    }
}
