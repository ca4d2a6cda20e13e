using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Variant with a different slot layout: slots 0, 2, 4 and 7 are unmanaged value inputs, and slots
/// 1, 3, 5 and 6 are object inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_006A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated once, in slot order, and then passed positionally, so the order of
		// the fields must match the delegate's parameter order.
		T0 value = Arg0.Evaluate(context);
		T1 value2 = Arg1.Evaluate(context);
		T2 value3 = Arg2.Evaluate(context);
		T3 value4 = Arg3.Evaluate(context);
		T4 value5 = Arg4.Evaluate(context);
		T5 value6 = Arg5.Evaluate(context);
		T6 value7 = Arg6.Evaluate(context);
		T7 value8 = Arg7.Evaluate(context);
		method(value, value2, value3, value4, value5, value6, value7, value8);
	}
}
