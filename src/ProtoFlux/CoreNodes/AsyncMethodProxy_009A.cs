/*
 * Three node types wrap an asynchronous delegate that takes eight arguments. Each node's Execute
 * receives the delegate and the context, reads Arg0 through Arg7 from that context in order, calls
 * the delegate with them and awaits the Task it returns. The method proxy stops there. The two
 * function proxies then write the awaited TResult to their Result output: a ValueOutput when
 * TResult is constrained to unmanaged, an ObjectOutput otherwise. T0, T2, T5 and T6 are unmanaged
 * and are read through value inputs, while T1, T3, T4 and T7 go through object inputs.
 */
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;
using BepuPhysics;
using BepuPhysics.CollisionDetection;
using BepuPhysics.Collidables;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using FenrefenEngine;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;
using FenrefenEngine.ProtoFlux.Runtimes;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using FenrefenEngine.Undo;
using SkyFrost.Base;
using Renderite.Shared;

#pragma warning disable CS1591
#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS0414
#pragma warning disable CS8618
#pragma warning disable CS8625

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Node for a delegate whose Task carries no result, so nothing is written back to the context
    /// after the await completes.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_009A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged

    {
        /// <summary>
        /// Each ValueInput field here pairs with a type parameter constrained to unmanaged (T0, T2,
        /// T5, T6), and each ObjectInput field pairs with an unconstrained one (T1, T3, T4, T7).
        /// </summary>
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

        /// <summary>
        /// All eight inputs are evaluated before the delegate runs, from Arg0 to Arg7, each with
        /// default(T) passed as the fallback argument. This Execute's Task completes only when the
        /// delegate's Task does, and an exception from the delegate or its Task surfaces through
        /// this await.
        /// </summary>
        protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
        {
            // Evaluation happens before the await, so every argument is read from the context as
            // it stands when Execute starts, not after the asynchronous work.
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Same argument layout as the method proxy, but the delegate yields Task&lt;TResult&gt; with
    /// TResult constrained to unmanaged, which is why the result goes to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_009A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged

    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
        /// <summary>
        /// Readonly and created once in the constructor with this node passed as its argument, so
        /// it exists before any call to Execute.
        /// </summary>
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

        protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            // If the delegate throws or its Task faults, the exception propagates from this await
            // and the Result.Write call below is not reached.
            TResult resResult = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // The result is written into the same context that supplied the inputs, after the
            // awaited call has finished.
            Result.Write(resResult, context);
        }

        public AsyncValueFunctionProxy_009A()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Counterpart of the value function proxy for a TResult without the unmanaged constraint, so
    /// the result is carried by an ObjectOutput instead of a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_009A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged

    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
        /// <summary>
        /// Object output for a result type that may be a reference type; like the value variant, it
        /// is assigned only in the constructor.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

        protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            // An exception from the delegate or its Task leaves this method before the write
            // below, so Result is written only on success.
            TResult resResult = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(resResult, context);
        }

        public AsyncObjectFunctionProxy_009A()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }
}
