using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// This is a machine-generated wrapper/proxy for the specified type for the node <see cref="T:FenrefenEngine.ProtoFlux.CoreNodes.SyncMethodProxy_00CB`8" />
/// </summary>
/// <typeparam name="T0" />
/// <typeparam name="T1" />
/// <typeparam name="T2" />
/// <typeparam name="T3" />
/// <typeparam name="T4" />
/// <typeparam name="T5" />
/// <typeparam name="T6" />
/// <typeparam name="T7" />
[NodeName("Method Proxy")]
public class SyncMethodProxy_00CB<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// Method argument at index 0 <see cref="T:System.Action`8" />
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Method argument at index 1 <see cref="T:System.Action`8" />
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument at index 2 <see cref="T:System.Action`8" />
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// Method argument at index 3 <see cref="T:System.Action`8" />
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument at index 4 <see cref="T:System.Action`8" />
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// Method argument at index 5 <see cref="T:System.Action`8" />
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// Method argument at index 6 <see cref="T:System.Action`8" />
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Method argument at index 7 <see cref="T:System.Action`8" />
	/// </summary>
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// This is a machine-generated invoker protected override method for the node <see cref="T:FenrefenEngine.ProtoFlux.CoreNodes.SyncMethodProxy_00CB`8" />
	/// </summary>
	/// <param name="method">The method to perform</param>
	/// <param name="context">The context of the execution</param>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// In this family T0 is an object input, unlike the 00CA nodes. Only T2, T4 and T5 are
		// value inputs, with a default(T) fallback. All eight are read in index order, before the
		// method runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// This call runs synchronously on the evaluating thread. Any exception from the method
		// propagates out of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
