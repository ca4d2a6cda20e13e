/*
 * Three node types wrap a synchronous eight-argument delegate. The method proxy takes an Action;
 * the two function proxies take a Func returning TResult. Execute evaluates Arg0 through Arg7 from
 * the context in order, with default(T) fallbacks, and calls the delegate directly without
 * awaiting, returning once it returns. The function proxies then write the result to Result, which
 * is a ValueOutput when TResult is constrained to unmanaged and an ObjectOutput otherwise. T2, T5
 * and T6 are unmanaged and read through value inputs; the other five go through object inputs.
 */
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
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
    /// Node for an Action, so the call has no return value and nothing is written back to the
    /// context.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_009B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged

    {
        /// <summary>
        /// Field kinds follow the constraints: ValueInput for T2, T5 and T6, which are unmanaged,
        /// and ObjectInput for T0, T1, T3, T4 and T7, which are not.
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
        /// Runs to completion on the calling thread. All inputs are evaluated, Arg0 to Arg7, before
        /// the delegate is invoked, and an exception from the delegate propagates straight out of
        /// Execute.
        /// </summary>
        protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Value-result variant: TResult is constrained to unmanaged, matching the ValueOutput that
    /// holds it.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_009B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged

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
        /// Readonly and built in the constructor with this node as argument, so it is in place
        /// before any Execute call.
        /// </summary>
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

        protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            // The delegate's return value is taken directly, with no Task involved. If the
            // delegate throws, the write on the next step does not happen.
            TResult resResult = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // The result is written into the same context the inputs were read from, immediately
            // after the call returns.
            Result.Write(resResult, context);
        }

        public SyncValueFunctionProxy_009B()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Object-result variant for a TResult with no unmanaged constraint, carried by an
    /// ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_009B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged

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
        /// Object output assigned once in the constructor; Execute only writes to it and never
        /// reassigns it.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

        protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            // An exception thrown by the delegate leaves Execute here, so Result is written only
            // after a successful call.
            TResult resResult = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(resResult, context);
        }

        public SyncObjectFunctionProxy_009B()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }
}
