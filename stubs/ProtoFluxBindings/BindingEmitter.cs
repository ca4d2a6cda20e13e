// Replacement for ProtoFluxBindings: the node components of the nodes no component is written for
// (the many method proxy variants, most library nodes), made when the plug-in initializes, the way
// a binding generator would write them: a class named like the node, generic like it, deriving from
// ProtoFluxNode<node> and holding one sync member per node member under the same name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFluxBindings;

internal static class BindingEmitter
{
	// The runtime takes longer to create each type the more its dynamic module holds (the 3,000
	// components took 15 s in one module), so they are made in modules of a hundred.
	private const int TYPES_PER_MODULE = 100;

	private static ModuleBuilder module;

	private static int moduleTypes;

	/// <summary>
	/// Whether a component can carry every member of the node: a public top-level node without
	/// node references or output lists.
	/// </summary>
	public static bool CanBind(Type node)
	{
		if (node.IsAbstract || !node.IsPublic || !typeof(Node).IsAssignableFrom(node))
		{
			return false;
		}
		NodeMetadata metadata = NodeMetadata.Get(node);
		return metadata.References.Count == 0 && metadata.OutputLists.Count == 0;
	}

	/// <summary>Makes the component class of a node type (a generic definition when the node is one).</summary>
	public static Type Emit(Type node)
	{
		string name = node.Name;
		string ns = "FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes" + SubNamespace(node.Namespace);
		if (module == null || moduleTypes++ == TYPES_PER_MODULE)
		{
			moduleTypes = 1;
			module = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("ProtoFluxBindings.Generated"), AssemblyBuilderAccess.Run).DefineDynamicModule("ProtoFluxBindings.Generated");
		}
		TypeBuilder type = module.DefineType(ns + "." + name, TypeAttributes.Public | TypeAttributes.Class);
		Type[] nodeParameters = node.IsGenericTypeDefinition ? node.GetGenericArguments() : Type.EmptyTypes;
		Dictionary<Type, Type> map = new Dictionary<Type, Type>();
		if (nodeParameters.Length > 0)
		{
			GenericTypeParameterBuilder[] parameters = type.DefineGenericParameters(nodeParameters.Select(p => p.Name).ToArray());
			for (int i = 0; i < parameters.Length; i++)
			{
				map.Add(nodeParameters[i], parameters[i]);
			}
			for (int i = 0; i < parameters.Length; i++)
			{
				parameters[i].SetGenericParameterAttributes(nodeParameters[i].GenericParameterAttributes & GenericParameterAttributes.SpecialConstraintMask);
				Type[] constraints = nodeParameters[i].GetGenericParameterConstraints().Select(c => Substitute(c, map)).ToArray();
				Type baseConstraint = constraints.FirstOrDefault(c => !c.IsInterface);
				if (baseConstraint != null)
				{
					parameters[i].SetBaseTypeConstraint(baseConstraint);
				}
				parameters[i].SetInterfaceConstraints(constraints.Where(c => c.IsInterface).ToArray());
			}
		}
		Type boundNode = Substitute(node, map);
		Type baseType = typeof(ProtoFluxNode<>).MakeGenericType(boundNode);
		type.SetParent(baseType);
		Type output = node.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ITypedOutput<>))?.GetGenericArguments()[0];
		if (output != null)
		{
			type.AddInterfaceImplementation((IsValueFunction(node) ? typeof(INodeValueOutput<>) : typeof(INodeObjectOutput<>)).MakeGenericType(Substitute(output, map)));
		}
		if (typeof(IOperation).IsAssignableFrom(node))
		{
			type.AddInterfaceImplementation(typeof(INodeOperation));
		}
		foreach (FieldInfo field in NodeFields(node))
		{
			type.DefineField(field.Name, Substitute(MemberType(field.FieldType), map), FieldAttributes.Public | FieldAttributes.InitOnly);
		}
		type.SetCustomAttribute(new CustomAttributeBuilder(typeof(CategoryAttribute).GetConstructor(new[] { typeof(string[]) }), new object[] { new[] { "ProtoFlux/Runtimes/Execution/Nodes" + SubNamespace(node.Namespace).Replace('.', '/') } }));
		ConstructorInfo baseConstructor = typeof(ProtoFluxNode<>).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, Type.EmptyTypes);
		ILGenerator il = type.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, Type.EmptyTypes).GetILGenerator();
		il.Emit(OpCodes.Ldarg_0);
		// The base of a non-generic node's component is a closed type of its own, not one built on the component.
		il.Emit(OpCodes.Call, nodeParameters.Length > 0 ? TypeBuilder.GetConstructor(baseType, baseConstructor) : baseType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, Type.EmptyTypes));
		il.Emit(OpCodes.Ret);
		return type.CreateType();
	}

	/// <summary>
	/// The namespace under the node libraries' roots: "ProtoFlux.Runtimes.Execution.Nodes.Math"
	/// gives ".Math", the engine's and other nodes go under ".FenrefenEngine".
	/// </summary>
	private static string SubNamespace(string ns)
	{
		const string root = "ProtoFlux.Runtimes.Execution.Nodes";
		return ns != null && ns.StartsWith(root) ? ns.Substring(root.Length) : ".FenrefenEngine";
	}

	private static bool IsValueFunction(Type node)
	{
		for (Type t = node.BaseType; t != null; t = t.BaseType)
		{
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ValueFunctionNode<,>))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>The node's member fields, base class first, in declaration order.</summary>
	private static IEnumerable<FieldInfo> NodeFields(Type node)
	{
		Type[] kinds = { typeof(IInputElement), typeof(IOutput), typeof(IImpulseElement), typeof(IOperation), typeof(IGlobalRefElement), typeof(IInputList), typeof(IImpulseList) };
		List<Type> hierarchy = new List<Type>();
		for (Type t = node; t != null && t != typeof(object); t = t.BaseType)
		{
			hierarchy.Insert(0, t);
		}
		return hierarchy.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).Where(f => kinds.Any(k => k.IsAssignableFrom(f.FieldType)));
	}

	/// <summary>The sync member type that carries a node member of the given type.</summary>
	private static Type MemberType(Type fieldType)
	{
		Type definition = fieldType.IsGenericType ? fieldType.GetGenericTypeDefinition() : fieldType;
		Type argument = fieldType.IsGenericType ? fieldType.GetGenericArguments()[0] : null;
		if (definition == typeof(ValueInput<>))
		{
			return typeof(SyncRef<>).MakeGenericType(typeof(INodeValueOutput<>).MakeGenericType(argument));
		}
		if (definition == typeof(ObjectInput<>))
		{
			return typeof(SyncRef<>).MakeGenericType(typeof(INodeObjectOutput<>).MakeGenericType(argument));
		}
		if (definition == typeof(ValueOutput<>))
		{
			return typeof(NodeValueOutput<>).MakeGenericType(argument);
		}
		if (definition == typeof(ObjectOutput<>))
		{
			return typeof(NodeObjectOutput<>).MakeGenericType(argument);
		}
		if (definition == typeof(GlobalRef<>))
		{
			return typeof(SyncRef<>).MakeGenericType(typeof(IGlobalValueProxy<>).MakeGenericType(argument));
		}
		if (definition == typeof(ValueInputList<>))
		{
			return typeof(SyncRefList<>).MakeGenericType(typeof(INodeValueOutput<>).MakeGenericType(argument));
		}
		if (definition == typeof(ObjectInputList<>))
		{
			return typeof(SyncRefList<>).MakeGenericType(typeof(INodeObjectOutput<>).MakeGenericType(argument));
		}
		if (typeof(IImpulseList).IsAssignableFrom(fieldType))
		{
			return typeof(SyncRefList<INodeOperation>);
		}
		if (typeof(IImpulseElement).IsAssignableFrom(fieldType))
		{
			return typeof(SyncRef<INodeOperation>);
		}
		if (fieldType == typeof(AsyncOperation))
		{
			return typeof(AsyncNodeOperation);
		}
		return typeof(SyncNodeOperation);
	}

	/// <summary>The type with the node's generic parameters replaced by the component's.</summary>
	private static Type Substitute(Type type, Dictionary<Type, Type> map)
	{
		if (map.TryGetValue(type, out Type mapped))
		{
			return mapped;
		}
		if (type.IsArray)
		{
			return Substitute(type.GetElementType(), map).MakeArrayType();
		}
		if (type.IsGenericType && type.ContainsGenericParameters)
		{
			return type.GetGenericTypeDefinition().MakeGenericType(type.GetGenericArguments().Select(a => Substitute(a, map)).ToArray());
		}
		return type;
	}
}
