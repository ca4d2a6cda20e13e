/*
 * Runs an eight-argument asynchronous delegate as a node with no output. Execute is handed the
 * delegate and the context, reads inputs Arg0 to Arg7 in that order, and then awaits the delegate
 * with them.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_009C<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
{
	/// <summary>
	/// Arguments whose type parameter is constrained to unmanaged (T0, T1, T5, T6) come through
	/// ValueInput. The others come through ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// These locals share the field names, so the fields are reached through this.
		T0 Arg0;
		T1 Arg1;
		T2 Arg2;
		T3 Arg3;
		T4 Arg4;
		T5 Arg5;
		T6 Arg6;
		T7 Arg7;
			Arg0 = this.Arg0.Evaluate(context, default(T0));
			Arg1 = this.Arg1.Evaluate(context, default(T1));
			Arg2 = this.Arg2.Evaluate(context, default(T2));
			Arg3 = this.Arg3.Evaluate(context, default(T3));
			Arg4 = this.Arg4.Evaluate(context, default(T4));
			Arg5 = this.Arg5.Evaluate(context, default(T5));
			Arg6 = this.Arg6.Evaluate(context, default(T6));
			Arg7 = this.Arg7.Evaluate(context, default(T7));
		// Every input is read before this first await. If the delegate throws, the exception
		// surfaces through the task Execute returns.
		await method(Arg0, Arg1, Arg2, Arg3, Arg4, Arg5, Arg6, Arg7);
	}
}
