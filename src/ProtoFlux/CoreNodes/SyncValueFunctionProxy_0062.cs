/*
 * Calls a seven-argument synchronous function handed to Execute and writes its unmanaged return
 * value to a value output. Arguments 0, 2, 3 and 4 are unmanaged value inputs; 1, 5 and 6 are
 * object inputs. The unmanaged constraint on TResult is what permits ValueOutput here.
 */
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_0062<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T0 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        /// <summary>
        /// Readonly; assigned once in the constructor with this node as owner.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public SyncValueFunctionProxy_0062()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            // The seven inputs are evaluated left to right in one context before the function is
            // invoked.
            var result = method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context));
            // Executes only after a normal return; a thrown exception skips the write.
            Result.Write(result, context);
        }
    }
}
