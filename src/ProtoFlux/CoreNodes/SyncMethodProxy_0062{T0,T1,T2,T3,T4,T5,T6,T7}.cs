/*
 * Wraps an eight-argument synchronous delegate that returns nothing as a graph node. Execute reads
 * Arg0 to Arg7 in order against the context and then calls the delegate directly on the same
 * thread. T1, T5 and T6 are object inputs, and the unmanaged parameters are value inputs.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes {
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0062<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        /// <summary>
        /// The call is not awaited, so Execute returns only after the delegate finishes. Any
        /// exception from the delegate passes straight out of Execute.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context) {
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}

		public SyncMethodProxy_0062() {
		}
	}
}
