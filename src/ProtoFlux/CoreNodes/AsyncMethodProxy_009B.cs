/*
 * Three node types wrap an asynchronous delegate of eight arguments. Only T2, T5 and T6 are
 * constrained to unmanaged and read through value inputs; T0, T1, T3, T4 and T7 are read through
 * object inputs. Execute receives the delegate and the context, evaluates Arg0 through Arg7 in
 * order with default(T) fallbacks, calls the delegate and awaits its Task. The method proxy ends
 * there. The two function proxies then write the awaited TResult to Result, which is a ValueOutput
 * when TResult is unmanaged and an ObjectOutput otherwise.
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
    /// Node for a delegate returning a plain Task, so the awaited completion is the only outcome
    /// and no output is written.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_009B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged

    {
        /// <summary>
        /// T0 has no unmanaged constraint in this class, which is why Arg0 is an ObjectInput.
        /// </summary>
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

        /// <summary>
        /// The eight inputs are read in a fixed order, Arg0 first and Arg7 last, before the
        /// delegate is called. The returned Task is then awaited, so failures in the delegate
        /// surface as exceptions from this Execute.
        /// </summary>
        protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
        {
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
    /// Value-result variant: TResult is constrained to unmanaged, matching the ValueOutput that
    /// carries it.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_009B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged

    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
        /// <summary>
        /// Assigned once in the constructor with this node as argument; being readonly, it cannot
        /// be replaced after construction.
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
            // Arguments were all evaluated before this call, so the delegate sees values taken
            // from the context when Execute began. If the Task faults, the write below is skipped.
            TResult resResult = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // The awaited result goes back into the same context object that supplied the inputs.
            Result.Write(resResult, context);
        }

        public AsyncValueFunctionProxy_009B()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Object-result variant for a TResult without the unmanaged constraint, carried by an
    /// ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_009B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged

    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
        /// <summary>
        /// Object output created in the constructor so that Execute can write to it without a null
        /// check.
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
            // An exception from the delegate or its Task leaves Execute here, and Result is
            // written only when the awaited call succeeds.
            TResult resResult = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(resResult, context);
        }

        public AsyncObjectFunctionProxy_009B()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }
}
