/*
 * Nodes that let a ProtoFlux graph call a six-argument delegate, either a method with no result or
 * a function whose result becomes a node output. Each Execute receives the delegate and the
 * execution context. It evaluates inputs Arg0 to Arg5 in that order into locals, passing
 * default(T) as the second argument of each Evaluate call. It then invokes the delegate with all
 * six values and, for function variants, writes the return value to Result on the same context.
 * The 001A, 001B and 001C families differ only in which parameter positions are unmanaged and
 * therefore read through ValueInput rather than ObjectInput.
 */
using Elements.Core;
using System;
using FenrefenEngine.ProtoFlux;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS0108, CS0436

namespace FenrefenEngine.ProtoFlux.CoreNodes {
    /// <summary>
    /// Asynchronous method proxy for the 001A layout, where T0, T2 and T5 are unmanaged and use
    /// ValueInput, while T1, T3 and T4 use ObjectInput; with T0 = int, T2 = float and T5 = bool,
    /// those three positions are value inputs.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_001A<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged {
        /// <summary>
        /// Input kinds must match the constraints: a ValueInput field is declared only for a type
        /// parameter carrying the unmanaged constraint, so adding or removing a constraint means
        /// switching the field type too.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;

        /// <summary>
        /// All six inputs are read into locals before the delegate starts, so the arguments are
        /// fixed at call time and later changes to the inputs during the await do not reach the
        /// running method.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            // Awaiting ties this node's completion to the delegate's task; a faulted task rethrows
            // here and leaves Execute with that exception.
            await method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }

    /// <summary>
    /// Asynchronous function proxy for the 001A layout whose TResult is also unmanaged, so the
    /// awaited result is exposed through a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_001A<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        /// <summary>
        /// Readonly output created in the constructor with this node as its owner; it is never
        /// reassigned after construction.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            // The result is only available after the task completes, so nothing is written to
            // Result until the await resumes.
            var result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            // Written with the same context the inputs were evaluated against; if the awaited task
            // throws, this line is skipped and Result keeps whatever it held before.
            Result.Write(result, context);
        }

        /// <summary>
        /// Result has to be created here rather than inline with a reference to this node, since
        /// the output is constructed with its owning node.
        /// </summary>
        public AsyncValueFunctionProxy_001A() {
            Result = new ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Same 001A layout as the value function proxy above, but TResult has no unmanaged constraint,
    /// so reference and other managed results go through an ObjectOutput instead.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_001A<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public readonly ObjectOutput<TResult> Result;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            var result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            // Reached only when the awaited task succeeds; a null result is passed straight to
            // Write.
            Result.Write(result, context);
        }

        public AsyncObjectFunctionProxy_001A() {
            Result = new ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Synchronous method proxy for the 001B layout: only T2 and T5 are unmanaged, so T0 is read
    /// through an ObjectInput here, unlike the 001A layout.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_001B<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T2 : unmanaged where T5 : unmanaged {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;

        /// <summary>
        /// Runs to completion inside the call: there is no await, so any exception thrown by the
        /// delegate propagates directly to whoever invoked Execute.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }

    /// <summary>
    /// Synchronous 001B function whose unmanaged TResult is returned through a ValueOutput in the
    /// same call that evaluated the inputs.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_001B<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public readonly ValueOutput<TResult> Result;

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            var result = method(arg0, arg1, arg2, arg3, arg4, arg5);
            // Executed immediately after the delegate returns; because nothing is awaited, the
            // output is set before Execute returns.
            Result.Write(result, context);
        }

        public SyncValueFunctionProxy_001B() {
            Result = new ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Synchronous 001B function with an unconstrained TResult, written to an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_001B<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T5 : unmanaged {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public readonly ObjectOutput<TResult> Result;

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            var result = method(arg0, arg1, arg2, arg3, arg4, arg5);
            // A null return value from the delegate is passed straight to Write.
            Result.Write(result, context);
        }

        public SyncObjectFunctionProxy_001B() {
            Result = new ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Asynchronous method proxy for the 001B layout, pairing ObjectInput for T0, T1, T3 and T4
    /// with ValueInput for T2 and T5.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_001B<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T2 : unmanaged where T5 : unmanaged {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            // The delegate's task is awaited rather than discarded, so this node finishes only
            // when that task does.
            await method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }

    /// <summary>
    /// Asynchronous 001B function with an unmanaged TResult; the awaited value goes to a
    /// ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_001B<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public readonly ValueOutput<TResult> Result;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            var result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            // Skipped if the awaited task faults, in which case the exception leaves Execute
            // instead.
            Result.Write(result, context);
        }

        public AsyncValueFunctionProxy_001B() {
            Result = new ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Asynchronous 001B function with an unconstrained TResult exposed through an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_001B<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T5 : unmanaged {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public readonly ObjectOutput<TResult> Result;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            var result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            // Written after the await, using the context captured as the Execute parameter.
            Result.Write(result, context);
        }

        public AsyncObjectFunctionProxy_001B() {
            Result = new ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Synchronous method proxy for the 001C layout, where T0, T1 and T5 are unmanaged value inputs
    /// and T2, T3 and T4 are object inputs.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_001C<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;

        protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            // Return-less call: this node has no outputs, so its only effect is whatever the
            // delegate does with the six arguments.
            method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }

    /// <summary>
    /// Synchronous 001C function with an unmanaged TResult; all four unmanaged type parameters map
    /// to ValueInput or ValueOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_001C<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where TResult : unmanaged {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public readonly ValueOutput<TResult> Result;

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            var result = method(arg0, arg1, arg2, arg3, arg4, arg5);
            // The value written here is whatever the delegate returned for this evaluation.
            Result.Write(result, context);
        }

        public SyncValueFunctionProxy_001C() {
            Result = new ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Synchronous 001C function with an unconstrained TResult routed through an ObjectOutput,
    /// otherwise identical to the value variant above.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_001C<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public readonly ObjectOutput<TResult> Result;

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context) {
            var arg0 = Arg0.Evaluate(context, default(T0));
            var arg1 = Arg1.Evaluate(context, default(T1));
            var arg2 = Arg2.Evaluate(context, default(T2));
            var arg3 = Arg3.Evaluate(context, default(T3));
            var arg4 = Arg4.Evaluate(context, default(T4));
            var arg5 = Arg5.Evaluate(context, default(T5));
            var result = method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(result, context);
        }

        /// <summary>
        /// As in every function proxy here, Result is created with this node as its owner, before
        /// any Execute call can write to it.
        /// </summary>
        public SyncObjectFunctionProxy_001C() {
            Result = new ObjectOutput<TResult>(this);
        }
    }
}
