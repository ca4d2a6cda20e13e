// Replacement for ProtoFlux.Core: the node base class and its wiring by member index.
using System;
using System.Collections.Generic;

namespace ProtoFlux.Core;

/// <summary>A node of a ProtoFlux graph.</summary>
public interface INode
{
	/// <summary>The runtime the node was added to, or null.</summary>
	NodeRuntime Runtime { get; }
}

/// <summary>
/// Base of every node. Its inputs, outputs, impulses, operations, global references and stores are
/// the fields of those kinds, found by <see cref="NodeMetadata"/> and addressed by index.
/// </summary>
public abstract class Node : INode
{
	public NodeRuntime Runtime { get; internal set; }

	public NodeMetadata Metadata => NodeMetadata.Get(GetType());

	public int InputCount => Metadata.Inputs.Count;

	public int OutputCount => Metadata.OutputCount;

	public int OperationCount => Metadata.OperationCount;

	public IOutput GetInputSource(int index)
	{
		return ((IInputElement)Metadata.Inputs[index].GetValue(this)).Source;
	}

	/// <summary>Connects an input to an output (null disconnects it); the types must fit.</summary>
	public void SetInputSource(int index, IOutput source)
	{
		var field = Metadata.Inputs[index];
		var input = (IInputElement)field.GetValue(this);
		if (source != null && !input.CanConnect(source))
		{
			throw new ArgumentException($"Output of type {source.OutputType} cannot connect to input {field.Name} of type {input.InputType}");
		}
		input.Source = source;
		field.SetValue(this, input);
	}

	public Type GetInputType(int index)
	{
		return ((IInputElement)Metadata.Inputs[index].GetValue(this)).InputType;
	}

	/// <summary>Output 0 of a function node is the node itself; output fields follow.</summary>
	public IOutput GetOutput(int index)
	{
		if (this is IOutput self)
		{
			if (index == 0)
			{
				return self;
			}
			index--;
		}
		return (IOutput)Metadata.Outputs[index].GetValue(this);
	}

	public IOperation GetImpulseTarget(int index)
	{
		return ((IImpulseElement)Metadata.Impulses[index].GetValue(this)).Target;
	}

	public void SetImpulseTarget(int index, IOperation target)
	{
		var field = Metadata.Impulses[index];
		var impulse = (IImpulseElement)field.GetValue(this);
		impulse.Target = target;
		field.SetValue(this, impulse);
	}

	public ImpulseType GetImpulseType(int index)
	{
		return ((IImpulseElement)Metadata.Impulses[index].GetValue(this)).Type;
	}

	/// <summary>Operation 0 of an action node is the node itself; operation fields follow.</summary>
	public IOperation GetOperation(int index)
	{
		if (this is IOperation self)
		{
			if (index == 0)
			{
				return self;
			}
			index--;
		}
		return (IOperation)Metadata.Operations[index].GetValue(this);
	}

	public Global GetGlobalRefBinding(int index)
	{
		return ((IGlobalRefElement)Metadata.GlobalRefs[index].GetValue(this)).Global;
	}

	public void SetGlobalRefBinding(int index, Global global)
	{
		((IGlobalRefElement)Metadata.GlobalRefs[index].GetValue(this)).Bind(global);
	}

	public Type GetGlobalRefType(int index)
	{
		return ((IGlobalRefElement)Metadata.GlobalRefs[index].GetValue(this)).ValueType;
	}

	public INode GetReference(int index)
	{
		return ((INodeReference)Metadata.References[index].GetValue(this)).Target;
	}

	public void SetReference(int index, INode target)
	{
		var field = Metadata.References[index];
		var reference = (INodeReference)field.GetValue(this);
		reference.Target = target;
		field.SetValue(this, reference);
	}

	public IInputList GetInputList(int index)
	{
		return (IInputList)Metadata.InputLists[index].GetValue(this);
	}

	public IOutputList GetOutputList(int index)
	{
		return (IOutputList)Metadata.OutputLists[index].GetValue(this);
	}

	public IImpulseList GetImpulseList(int index)
	{
		return (IImpulseList)Metadata.ImpulseLists[index].GetValue(this);
	}

	/// <summary>The outputs every input and input list element reads from.</summary>
	public IEnumerable<IOutput> AllInputSources()
	{
		for (int i = 0; i < InputCount; i++)
		{
			yield return GetInputSource(i);
		}
		for (int i = 0; i < Metadata.InputLists.Count; i++)
		{
			var list = GetInputList(i);
			for (int j = 0; j < list.Count; j++)
			{
				yield return list.GetSource(j);
			}
		}
	}

	public override string ToString()
	{
		return GetType().Name;
	}
}
