using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Call a method on the specified data model object, allowing you to "proxy" calls to the method through the radiant dash.
/// </summary>
/// <typeparam name="T0">Argument 0 Type</typeparam>
/// <typeparam name="T1">Argument 1 Type</typeparam>
/// <typeparam name="T2">Argument 2 Type</typeparam>
/// <typeparam name="T3">Argument 3 Type</typeparam>
/// <typeparam name="T4">Argument 4 Type</typeparam>
/// <typeparam name="T5">Argument 5 Type</typeparam>
/// <typeparam name="T6">Argument 6 Type</typeparam>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0015<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// The argument kinds follow the same order as the sync variants of this shape: object, value,
	/// object, value, object, value, value.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// Inputs are read before the first await, while the context is still the one the node was
	/// started with.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// A fault in the returned task is rethrown here, and this node has no output to set.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
