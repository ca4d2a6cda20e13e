/*
 * Turns six-argument delegates into graph nodes. Each class reads its six inputs from the
 * execution context and passes them in order to the delegate that Execute receives. The function
 * variants then write the delegate's return value to their Result output. Type parameters
 * constrained to unmanaged are read through ValueInput and the rest through ObjectInput, and the
 * same split picks ValueOutput or ObjectOutput for the result. Synchronous variants override
 * Execute with an Action or Func, while asynchronous ones await a Task-returning delegate before
 * writing any result. Classes sharing a suffix use one input layout; across suffixes only the
 * unmanaged positions change.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591 // Disable warnings for missing XML comments

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Awaits a Task-returning delegate whose first and last arguments are unmanaged and whose
    /// middle four are unconstrained; it has no output.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_001E<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T5 : unmanaged
    {
        /// <summary>
        /// The input kind follows each position's constraint: T0 and T5 are unmanaged, so Arg0 and
        /// Arg5 are ValueInput, while Arg1 to Arg4 stay ObjectInput.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;

        /// <summary>
        /// Each input is evaluated once, in index order, before the delegate is invoked. Side
        /// effects of evaluating an input therefore happen before the call. The returned Task
        /// finishes only when the delegate's Task does, and an exception from the delegate leaves
        /// Execute through that Task.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            await method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }

    /// <summary>
    /// Same input layout as the method proxy above, but the delegate yields Task&lt;TResult&gt;,
    /// and TResult is unmanaged, so the value goes to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_001E<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T5 : unmanaged where TResult : unmanaged
    {

        /// <summary>
        /// Created once in the constructor with this node as owner; being readonly, it cannot be
        /// replaced afterwards.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public AsyncValueFunctionProxy_001E()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            // Result is written only after the awaited Task completes without fault. If the
            // delegate throws or its Task faults, this execution writes nothing to Result.
            var result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(result, context);
        }
    }

    /// <summary>
    /// Counterpart for a TResult without the unmanaged constraint, so any result type, reference
    /// types included, is written through an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_001E<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T5 : unmanaged
    {
        public readonly ObjectOutput<TResult> Result;

        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;

        public AsyncObjectFunctionProxy_001E()
        {
            // ObjectOutput carries no unmanaged requirement, matching the unconstrained TResult of
            // this class.
            Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            var result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            // The write uses the same context that supplied the inputs, and it runs after the
            // await resumes.
            Result.Write(result, context);
        }
    }

    /// <summary>
    /// Synchronous layout where only T5 is unmanaged. Arg0 to Arg4 are ObjectInput, and the Action
    /// returns nothing, so the node exposes no output.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_001F<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T5 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;

        /// <summary>
        /// Reads inputs 0 to 5 in order, then invokes the Action directly. Execute returns once the
        /// Action does, and any exception from it propagates to the caller.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }

    /// <summary>
    /// Synchronous function with the same layout as the method proxy above; TResult is unmanaged,
    /// so the return value goes to a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_001F<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T5 : unmanaged where TResult : unmanaged
    {

        /// <summary>
        /// Readonly output created in the constructor; it receives one write for each Execute that
        /// completes normally.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public SyncValueFunctionProxy_001F()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            // The delegate runs only after all six inputs have been evaluated. The write below is
            // skipped if the delegate throws.
            var result = method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(result, context);
        }
    }

    /// <summary>
    /// Same as the value function proxy above, except TResult is unconstrained and is written
    /// through an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_001F<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T5 : unmanaged
    {

        public readonly ObjectOutput<TResult> Result;

        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public SyncObjectFunctionProxy_001F()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        /// <summary>
        /// Same order as the other proxies: evaluate Arg0 to Arg5, call the Func once, then write
        /// its return value to Result.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            var result = method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(result, context);
        }
    }

    /// <summary>
    /// Asynchronous counterpart of the method proxy with only T5 unmanaged; the delegate returns a
    /// plain Task, so there is nothing to write.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_001F<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T5 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;

        /// <summary>
        /// Every argument is read before the await, so the delegate gets values taken at the start
        /// of this execution.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            await method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }

    /// <summary>
    /// Asynchronous function with only T5 unmanaged in its inputs and an unmanaged TResult, so the
    /// awaited value goes to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_001F<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T5 : unmanaged where TResult : unmanaged
    {

        public readonly ValueOutput<TResult> Result;

        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public AsyncValueFunctionProxy_001F()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            // The value is produced only when the delegate's Task completes. Result is then
            // written with the same context passed to Execute.
            var result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(result, context);
        }
    }

    /// <summary>
    /// Like the value variant above, but TResult is unconstrained, so the awaited value is written
    /// through an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_001F<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T5 : unmanaged
    {
        public readonly ObjectOutput<TResult> Result;

        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;

        public AsyncObjectFunctionProxy_001F()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            var result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            // No write happens if the awaited Task faults, so Result keeps whatever it held
            // before.
            Result.Write(result, context);
        }
    }

    /// <summary>
    /// Synchronous layout that reverses the others. T0 to T4 are unmanaged and read through
    /// ValueInput, and only T5 is unconstrained and read through ObjectInput.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_0020<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
    {
        /// <summary>
        /// A type argument given here must satisfy the unmanaged constraint for all five positions,
        /// or the generic type cannot be constructed.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;

        /// <summary>
        /// Evaluates the five value inputs and then the object input, in index order, before
        /// invoking the Action once.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }

    /// <summary>
    /// Function form of this layout in which TResult is also unmanaged, so six type parameters
    /// besides T5 carry the constraint and the result is a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_0020<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
    {

        public readonly ValueOutput<TResult> Result;

        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public SyncValueFunctionProxy_0020()
        {
            Result = new ValueOutput<TResult>(this);
        }

        /// <summary>
        /// Inputs are read in order 0 to 5, the Func is called once, and its return value goes
        /// straight to Result.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            var result = method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(result, context);
        }
    }

    /// <summary>
    /// Function form of this layout with an unconstrained TResult, written through an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0020<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
    {

        public readonly ObjectOutput<TResult> Result;

        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public SyncObjectFunctionProxy_0020()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
        {
            var arg0 = Arg0.Evaluate(context);
            var arg1 = Arg1.Evaluate(context);
            var arg2 = Arg2.Evaluate(context);
            var arg3 = Arg3.Evaluate(context);
            var arg4 = Arg4.Evaluate(context);
            var arg5 = Arg5.Evaluate(context);
            // If the Func throws, the exception leaves Execute before Result.Write, so no output
            // is produced for this execution.
            var result = method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(result, context);
        }
    }
}
