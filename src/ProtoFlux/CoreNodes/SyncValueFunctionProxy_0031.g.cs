using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", hidden: false)]
public class SyncValueFunctionProxy_0031<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged {
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context) {
        var __var_Arg0_0 = Arg0.Evaluate(context);
        var __var_Arg1_0 = Arg1.Evaluate(context);
        var __var_Arg2_0 = Arg2.Evaluate(context);
        var __var_Arg3_0 = Arg3.Evaluate(context);
        var __var_Arg4_0 = Arg4.Evaluate(context);
        var __var_Arg5_0 = Arg5.Evaluate(context);
        var __var_Arg6_0 = Arg6.Evaluate(context);
        var result = method(__var_Arg0_0, __var_Arg1_0, __var_Arg2_0, __var_Arg3_0, __var_Arg4_0, __var_Arg5_0, __var_Arg6_0);
        Result.Write(result, context);
    }

    public SyncValueFunctionProxy_0031() {
        Result = new ValueOutput<TResult>(this);
    }
}
