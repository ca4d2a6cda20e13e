/*
 * Calls a seven-argument synchronous function handed to Execute and writes its return value to an
 * object output. Arg0 and Arg1 are object inputs, so only arguments 2, 3 and 4 are unmanaged value
 * inputs; TResult is unconstrained.
 */
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0063<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        /// <summary>
        /// Readonly output created once in the constructor, with this node as owner.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_0063()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            // Arguments are read in order from Arg0 to Arg6 against the given context before the
            // single call.
            var result = method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context));
            // Reached only if the function returns; if it throws, Result is left unwritten.
            Result.Write(result, context);
        }
    }
}
