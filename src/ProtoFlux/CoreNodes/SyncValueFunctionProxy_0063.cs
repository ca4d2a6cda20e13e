/*
 * Calls a seven-argument synchronous function handed to Execute and writes its unmanaged return
 * value to a value output. Arg0 and Arg1 are object inputs, leaving arguments 2, 3 and 4 as
 * unmanaged value inputs; TResult must be unmanaged.
 */
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_0063<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        /// <summary>
        /// Readonly value output created once in the constructor, owned by this node.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public SyncValueFunctionProxy_0063()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            // All seven arguments are read in order, Arg0 first, before the function runs.
            var result = method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context));
            // Written only when the call returns normally; if it throws, Result is not written.
            Result.Write(result, context);
        }
    }
}
