// Replacement for ProtoFlux.Core: what a node type holds, found once per type by reflection.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ProtoFlux.Core;

/// <summary>
/// The member lists of a node type, each in declaration order with base class members first.
/// Member indices used for wiring are positions in these lists.
/// </summary>
public sealed class NodeMetadata
{
	private static readonly ConcurrentDictionary<Type, NodeMetadata> cache = new ConcurrentDictionary<Type, NodeMetadata>();

	public Type NodeType { get; }

	public IReadOnlyList<FieldInfo> Inputs { get; }

	/// <summary>Output fields; a function node's own output comes before them.</summary>
	public IReadOnlyList<FieldInfo> Outputs { get; }

	public IReadOnlyList<FieldInfo> Impulses { get; }

	/// <summary>Operation fields; an action node's own operation comes before them.</summary>
	public IReadOnlyList<FieldInfo> Operations { get; }

	public IReadOnlyList<FieldInfo> GlobalRefs { get; }

	public IReadOnlyList<FieldInfo> References { get; }

	public IReadOnlyList<FieldInfo> InputLists { get; }

	public IReadOnlyList<FieldInfo> OutputLists { get; }

	public IReadOnlyList<FieldInfo> ImpulseLists { get; }

	public IReadOnlyList<FieldInfo> Stores { get; }

	/// <summary>Indices of the inputs whose changes a change listener reacts to.</summary>
	public IReadOnlyList<int> ListenedInputs { get; }

	public bool IsContinuouslyChanging { get; }

	public int OutputCount => Outputs.Count + (typeof(IOutput).IsAssignableFrom(NodeType) ? 1 : 0);

	public int OperationCount => Operations.Count + (typeof(IOperation).IsAssignableFrom(NodeType) ? 1 : 0);

	private NodeMetadata(Type type)
	{
		NodeType = type;
		var hierarchy = new List<Type>();
		for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
		{
			hierarchy.Insert(0, t);
		}
		var fields = hierarchy.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).ToList();
		List<FieldInfo> Of(Type kind) => fields.Where(f => kind.IsAssignableFrom(f.FieldType)).ToList();
		Inputs = Of(typeof(IInputElement));
		Outputs = Of(typeof(IOutput));
		Impulses = Of(typeof(IImpulseElement));
		Operations = Of(typeof(IOperation));
		GlobalRefs = Of(typeof(IGlobalRefElement));
		Stores = Of(typeof(IStoreElement));
		References = Of(typeof(INodeReference));
		InputLists = Of(typeof(IInputList));
		OutputLists = Of(typeof(IOutputList));
		ImpulseLists = Of(typeof(IImpulseList));
		var marked = Enumerable.Range(0, Inputs.Count).Where(i => Inputs[i].IsDefined(typeof(ChangeListenerAttribute), true)).ToList();
		ListenedInputs = marked.Count > 0 ? marked : Enumerable.Range(0, Inputs.Count).ToList();
		IsContinuouslyChanging = type.IsDefined(typeof(ContinuouslyChangingAttribute), true);
	}

	public static NodeMetadata Get(Type nodeType)
	{
		return cache.GetOrAdd(nodeType, t => new NodeMetadata(t));
	}
}
