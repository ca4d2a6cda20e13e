/*
 * Wraps an asynchronous five-argument delegate as a graph node: Execute evaluates Arg0 through
 * Arg4 against the context, in that order, and then awaits the delegate with them. Arg2 and Arg3
 * are ValueInputs because their types are constrained to unmanaged, and the others are
 * ObjectInputs.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0013<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			await method(arg0, arg1, arg2, arg3, arg4);
		}
	}
}
