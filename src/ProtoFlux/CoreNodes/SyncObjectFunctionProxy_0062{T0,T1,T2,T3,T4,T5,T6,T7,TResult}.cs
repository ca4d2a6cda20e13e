/*
 * Wraps an eight-argument synchronous function as a graph node with an object-typed result.
 * Execute evaluates the inputs in order, calls the delegate, and writes its return value to Result
 * in the same context. T1, T5 and T6 use ObjectInput and the unmanaged slots use ValueInput.
 * TResult is unconstrained, hence the ObjectOutput.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes {
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0062<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        /// <summary>
        /// Readonly; the constructor creates it with this node as owner.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context) {
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
            // If the delegate throws, the next line is never reached and Result is not written for
            // this run.
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(value, context);
		}

        public SyncObjectFunctionProxy_0062() {
            Result = new ObjectOutput<TResult>(this);
        }
    }
}
