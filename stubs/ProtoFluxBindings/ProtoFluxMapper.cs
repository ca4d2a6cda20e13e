// Replacement for ProtoFluxBindings: the mapper ProtoFluxHelper.Initialize finds in this assembly
// by name. It registers the node component of each runtime node (written in the engine and this
// assembly, or made by BindingEmitter), the input, driver and source nodes the engine places, and
// maps node names to node components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;

namespace ProtoFluxBindings;

public static class ProtoFluxMapper
{
	private static readonly List<Type> bindings = new List<Type>();

	/// <summary>
	/// Registers the node components written for nodes, then makes and registers one for every other
	/// node of the node libraries and the engine that a component can carry.
	/// </summary>
	public static void Initialize()
	{
		HashSet<Type> bound = new HashSet<Type>();
		foreach (Type type in typeof(ProtoFluxNode).Assembly.GetTypes().Concat(typeof(ProtoFluxMapper).Assembly.GetTypes()))
		{
			Type node = BoundNode(type);
			if (node != null)
			{
				ProtoFluxHelper.RegisterBinding(node, type);
				bindings.Add(type);
				bound.Add(node);
			}
		}
		Assembly[] libraries = { typeof(ProtoFluxNode).Assembly, typeof(global::ProtoFlux.Runtimes.Execution.Nodes.ValueRelay<>).Assembly, typeof(global::ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.DynamicImpulseReceiver).Assembly };
		foreach (Type node in libraries.SelectMany(a => a.GetTypes()).Where(t => !bound.Contains(t) && BindingEmitter.CanBind(t)))
		{
			try
			{
				Type binding = BindingEmitter.Emit(node);
				ProtoFluxHelper.RegisterBinding(node, binding);
				bindings.Add(binding);
			}
			catch (Exception ex)
			{
				UniLog.Warning($"No node component for {node}: {ex.Message}");
			}
		}
		Register(ProtoFluxHelper.RegisterInputNode, "ValueConstant`1");
		Register(ProtoFluxHelper.RegisterInputNode, "ObjectConstant`1", t => !typeof(IWorldElement).IsAssignableFrom(t));
		Register(ProtoFluxHelper.RegisterDriverNode, "FenrefenEngine.ValueFieldDrive`1");
		Register(ProtoFluxHelper.RegisterDriverNode, "FenrefenEngine.ReferenceDrive`1", t => typeof(IWorldElement).IsAssignableFrom(t));
		Register(ProtoFluxHelper.RegisterDriverNode, "FenrefenEngine.ObjectFieldDrive`1");
		Register(ProtoFluxHelper.RegisterSourceNode, "FenrefenEngine.ValueSource`1");
		Register(ProtoFluxHelper.RegisterSourceNode, "FenrefenEngine.SlotSource", t => t == typeof(Slot));
		Register(ProtoFluxHelper.RegisterSourceNode, "FenrefenEngine.ElementSource`1", t => typeof(IWorldElement).IsAssignableFrom(t));
		Register(ProtoFluxHelper.RegisterSourceNode, "FenrefenEngine.ObjectValueSource`1");
		Type referenceSource = EngineNode("FenrefenEngine.ReferenceSource`1");
		if (referenceSource != null)
		{
			ProtoFluxHelper.RegisterReferenceSourceNode(referenceSource);
		}
	}

	/// <summary>
	/// A node component of the engine by its name under FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
	/// null when the engine has none of that name.
	/// </summary>
	private static Type EngineNode(string name)
	{
		return typeof(ProtoFluxNode).Assembly.GetType("FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes." + name);
	}

	/// <summary>Registers an engine node component the engine places for values of the types it accepts.</summary>
	private static void Register(Action<Type, Predicate<Type>, Func<Type, Type>> register, string name, Predicate<Type> accepts = null)
	{
		Type node = EngineNode(name);
		if (node != null)
		{
			register(node, accepts, null);
		}
	}

	/// <summary>
	/// The node component named like the given name (case and generic arity aside); one in the
	/// given namespace wins over others. Null mapping when there is none.
	/// </summary>
	public static ProtoFluxTypeMapping MapNode(string name, string @namespace)
	{
		string plain = PlainName(name);
		Type[] matches = bindings.Where(t => string.Equals(PlainName(t.Name), plain, StringComparison.OrdinalIgnoreCase)).ToArray();
		Type type = matches.FirstOrDefault(t => t.Namespace == @namespace) ?? matches.FirstOrDefault();
		return type == null ? default : new ProtoFluxTypeMapping(type);
	}

	/// <summary>
	/// The runtime node a node component binds: the N of its ProtoFluxNode&lt;N&gt; base, as a generic
	/// definition when the component is one. Null for other types, and for a component whose
	/// generic parameters are not N's in the same order.
	/// </summary>
	private static Type BoundNode(Type type)
	{
		if (type.IsAbstract || !typeof(ProtoFluxNode).IsAssignableFrom(type))
		{
			return null;
		}
		for (Type b = type.BaseType; b != null; b = b.BaseType)
		{
			if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(ProtoFluxNode<>))
			{
				Type node = b.GetGenericArguments()[0];
				if (!type.IsGenericTypeDefinition)
				{
					return node;
				}
				return node.IsGenericType && node.GetGenericArguments().SequenceEqual(type.GetGenericArguments()) ? node.GetGenericTypeDefinition() : null;
			}
		}
		return null;
	}

	private static string PlainName(string name)
	{
		int backtick = name.IndexOf('`');
		return backtick >= 0 ? name.Substring(0, backtick) : name;
	}
}
