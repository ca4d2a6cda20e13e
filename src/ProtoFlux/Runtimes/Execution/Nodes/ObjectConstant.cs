using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using RuntimeNodes = ProtoFlux.Engine.CoreNodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>
/// The node component of <see cref="RuntimeNodes.ObjectConstant{T}"/>: an input node giving the
/// value of its Value field. Changing the field tells the nodes depending on it.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ObjectConstant<T> : ProtoFluxNode<RuntimeNodes.ObjectConstant<T>>, INodeObjectOutput<T>, IInput<T>
{
	public readonly Sync<T> Value;

	T IInput<T>.Value
	{
		get => Value.Value;
		set => Value.Value = value;
	}

	public object BoxedValue
	{
		get => Value.Value;
		set => Value.Value = value is T typed ? typed : default;
	}

	public Type InputType()
	{
		return typeof(T);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Value.OnValueChange += ValueChanged;
	}

	protected override void InitializeInstance(Node instance)
	{
		((RuntimeNodes.ObjectConstant<T>)instance).Value = Value.Value;
	}

	private void ValueChanged(SyncField<T> field)
	{
		if (NodeInstance is RuntimeNodes.ObjectConstant<T> instance && Group?.ChangesDispatcher != null)
		{
			instance.Value = field.Value;
			Group.ChangesDispatcher.OutputChanged(new ElementPath<IOutput>(instance, default));
		}
	}
}
