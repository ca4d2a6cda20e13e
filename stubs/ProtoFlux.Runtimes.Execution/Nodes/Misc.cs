// Replacement for ProtoFlux.Runtimes.Execution.Nodes (Math.Bounds, Math.Physics, TimeAndDate,
// Utility, Utility.Uris, Casts, CodeFlow): the nodes of these groups the engine names.
using System;
using System.Collections.Generic;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Bounds
{
	/// <summary>The bounding box that holds nothing; encapsulating anything into it gives that thing's bounds.</summary>
	[NodeCategory("Math/Bounds")]
	public class Empty : ValueFunctionNode<ExecutionContext, BoundingBox>
	{
		protected override BoundingBox Compute(ExecutionContext context) => BoundingBox.Empty();
	}

	[NodeCategory("Math/Bounds")]
	public class FromCenterSize : ValueFunctionNode<ExecutionContext, BoundingBox>
	{
		public ValueInput<float3> Center;

		public ValueInput<float3> Size;

		protected override BoundingBox Compute(ExecutionContext context) => BoundingBox.CenterSize(Center.Evaluate(context), Size.Evaluate(context));
	}
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Physics
{
	/// <summary>Where a body thrown from Start with Velocity is after Time under Gravity.</summary>
	[NodeCategory("Math/Physics")]
	public class TrajectoryPosition : ValueFunctionNode<ExecutionContext, float3>
	{
		public ValueInput<float3> Start;

		public ValueInput<float3> Velocity;

		public ValueInput<float3> Gravity;

		public ValueInput<float> Time;

		protected override float3 Compute(ExecutionContext context)
		{
			float t = Time.Evaluate(context);
			return Start.Evaluate(context) + Velocity.Evaluate(context) * t + Gravity.Evaluate(context) * (0.5f * t * t);
		}
	}
}

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate
{
	[NodeCategory("Time and Date")]
	public class Add_DateTime_TimeSpan : ValueFunctionNode<ExecutionContext, DateTime>
	{
		public ValueInput<DateTime> A;

		public ValueInput<TimeSpan> B;

		protected override DateTime Compute(ExecutionContext context) => A.Evaluate(context) + B.Evaluate(context);
	}

	[NodeCategory("Time and Date")]
	public class Sub_DateTime_TimeSpan : ValueFunctionNode<ExecutionContext, DateTime>
	{
		public ValueInput<DateTime> A;

		public ValueInput<TimeSpan> B;

		protected override DateTime Compute(ExecutionContext context) => A.Evaluate(context) - B.Evaluate(context);
	}
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility
{
	/// <summary>The input at Index; default when Index is outside the inputs.</summary>
	[NodeCategory("Utility")]
	public class ValueMultiplex<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
	{
		public ValueInput<int> Index;

		public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

		protected override T Compute(ExecutionContext context)
		{
			int index = Index.Evaluate(context);
			return index >= 0 && index < Inputs.Count ? Inputs.Evaluate(index, context) : default;
		}
	}

	[NodeCategory("Utility")]
	public class ObjectMultiplex<T> : ObjectFunctionNode<ExecutionContext, T>
	{
		public ValueInput<int> Index;

		public readonly ObjectInputList<T> Inputs = new ObjectInputList<T>();

		protected override T Compute(ExecutionContext context)
		{
			int index = Index.Evaluate(context);
			return index >= 0 && index < Inputs.Count ? Inputs.Evaluate(index, context) : default;
		}
	}

	/// <summary>Gives Value on the output at Index and default on the others.</summary>
	[NodeCategory("Utility")]
	public class ValueDemultiplex<T> : VoidNode<ExecutionContext> where T : unmanaged
	{
		public ValueInput<T> Value;

		public ValueInput<int> Index;

		public readonly ValueOutputList<T> Outputs;

		public ValueDemultiplex()
		{
			Outputs = new ValueOutputList<T>(this);
		}

		protected override void ComputeOutputs(ExecutionContext context)
		{
			int index = Index.Evaluate(context);
			T value = Value.Evaluate(context);
			for (int i = 0; i < Outputs.Count; i++)
			{
				Outputs[i].Write(i == index ? value : default, context);
			}
		}
	}

	[NodeCategory("Utility")]
	public class ObjectDemultiplex<T> : VoidNode<ExecutionContext>
	{
		public ObjectInput<T> Value;

		public ValueInput<int> Index;

		public readonly ObjectOutputList<T> Outputs;

		public ObjectDemultiplex()
		{
			Outputs = new ObjectOutputList<T>(this);
		}

		protected override void ComputeOutputs(ExecutionContext context)
		{
			int index = Index.Evaluate(context);
			T value = Value.Evaluate(context);
			for (int i = 0; i < Outputs.Count; i++)
			{
				Outputs[i].Write(i == index ? value : default, context);
			}
		}
	}

	/// <summary>One of the inputs, chosen at random on each evaluation.</summary>
	[NodeCategory("Utility")]
	public class PickRandomValue<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
	{
		public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

		protected override T Compute(ExecutionContext context) => Inputs.Count == 0 ? default : Inputs.Evaluate(Random.Shared.Next(Inputs.Count), context);
	}

	[NodeCategory("Utility")]
	public class PickRandomObject<T> : ObjectFunctionNode<ExecutionContext, T>
	{
		public readonly ObjectInputList<T> Inputs = new ObjectInputList<T>();

		protected override T Compute(ExecutionContext context) => Inputs.Count == 0 ? default : Inputs.Evaluate(Random.Shared.Next(Inputs.Count), context);
	}

	/// <summary>The index of the first input equal to Value, or -1.</summary>
	[NodeCategory("Utility")]
	public class IndexOfFirstValueMatch<T> : ValueFunctionNode<ExecutionContext, int> where T : unmanaged
	{
		public ValueInput<T> Value;

		public readonly ValueInputList<T> Inputs = new ValueInputList<T>();

		protected override int Compute(ExecutionContext context)
		{
			T value = Value.Evaluate(context);
			for (int i = 0; i < Inputs.Count; i++)
			{
				if (EqualityComparer<T>.Default.Equals(value, Inputs.Evaluate(i, context)))
				{
					return i;
				}
			}
			return -1;
		}
	}

	[NodeCategory("Utility")]
	public class IndexOfFirstObjectMatch<T> : ValueFunctionNode<ExecutionContext, int>
	{
		public ObjectInput<T> Value;

		public readonly ObjectInputList<T> Inputs = new ObjectInputList<T>();

		protected override int Compute(ExecutionContext context)
		{
			T value = Value.Evaluate(context);
			for (int i = 0; i < Inputs.Count; i++)
			{
				if (EqualityComparer<T>.Default.Equals(value, Inputs.Evaluate(i, context)))
				{
					return i;
				}
			}
			return -1;
		}
	}
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility.Uris
{
	/// <summary>The string as an absolute URI; null when it is not one.</summary>
	[NodeCategory("Utility/Uris")]
	public class StringToAbsoluteURI : ObjectFunctionNode<ExecutionContext, Uri>
	{
		public ObjectInput<string> String;

		protected override Uri Compute(ExecutionContext context) => Uri.TryCreate(String.Evaluate(context), UriKind.Absolute, out var uri) ? uri : null;
	}
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
	/// <summary>The input as an O when it is one, otherwise default.</summary>
	[NodeCategory("Casts")]
	public class ObjectCast<I, O> : ObjectFunctionNode<ExecutionContext, O>
	{
		public ObjectInput<I> Input;

		protected override O Compute(ExecutionContext context) => Input.Evaluate(context) is O output ? output : default;
	}

	[NodeCategory("Casts")]
	public class ValueToObjectCast<T> : ObjectFunctionNode<ExecutionContext, object> where T : unmanaged
	{
		public ValueInput<T> Input;

		protected override object Compute(ExecutionContext context) => Input.Evaluate(context);
	}

	/// <summary>The nullable's value boxed, or null when it has none.</summary>
	[NodeCategory("Casts")]
	public class NullableToObjectCast<T> : ObjectFunctionNode<ExecutionContext, object> where T : unmanaged
	{
		public ObjectInput<T?> Input;

		protected override object Compute(ExecutionContext context) => Input.Evaluate(context);
	}

	[NodeCategory("Casts")]
	public class CharToString : ObjectFunctionNode<ExecutionContext, string>
	{
		public ValueInput<char> Input;

		protected override string Compute(ExecutionContext context) => Input.Evaluate(context).ToString();
	}
}

namespace ProtoFlux.Runtimes.Execution.Nodes.CodeFlow
{
	/// <summary>Continues with OnTrue or OnFalse depending on Condition.</summary>
	[NodeCategory("Flow")]
	public class If : ActionNode<ExecutionContext>
	{
		public ValueInput<bool> Condition;

		public Continuation OnTrue;

		public Continuation OnFalse;

		protected override IOperation Run(ExecutionContext context) => Condition.Evaluate(context) ? OnTrue.Target : OnFalse.Target;
	}
}
