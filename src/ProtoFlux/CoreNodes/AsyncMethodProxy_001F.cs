/*
 * Node that reads seven graph inputs and passes them to a delegate returning a plain Task, then
 * awaits it, producing no output value. Arg0 through Arg4 have unconstrained types and use object
 * inputs, while Arg5 and Arg6 are constrained to unmanaged types and use value inputs.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;
using Elements.Core;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_001F<T0, T1, T2, T3, T4, T5, T6> : CoreNodes.DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
where T5 : unmanaged
where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	/// <summary>
	/// All seven inputs are read, Arg0 to Arg6 and each with its type's default passed in, before
	/// the await, so graph changes made while the call is pending do not reach it.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));

		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
