/*
 * Calls a synchronous eight-argument Action with arguments taken from the node's inputs and
 * produces no output. The first argument must be unmanaged and uses ValueInput. The second is
 * unconstrained and uses ObjectInput. T2 through T6 use ValueInput, and the unconstrained T7 uses
 * ObjectInput.
 */
using System;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0082<T0, T1, T2, T3, T4, T5, T6, T7> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
		where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			// The inputs are read in order from Arg0 to Arg7, each with default(T) as its default,
			// and all of them are read before the call.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// If the action throws, the exception leaves Execute.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
}
