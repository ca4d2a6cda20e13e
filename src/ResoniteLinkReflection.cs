/*
 * Answers clients' introspection requests by describing engine types: general type data, enums,
 * generic definitions, components and sync objects with their members and sync methods, and the
 * component library's category tree. Each public request handler decodes a type name through
 * World.Types. RunTask then builds the response on a background task, switches back to the world
 * and sends it, or sends an error response carrying the exception message. All type references go
 * through GetTypeReference, which turns types the world does not support into object or into null.
 * A null propagates upward, so methods, interfaces and generic constraints that involve
 * unsupported types are left out.
 */
using System.Collections.Generic;
using Elements.Core;
using System.Threading.Tasks;
using System;
using EnumsNET;
using System.Reflection;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elements.Data;
using System.Dynamic;
using Elements.Assets;
using Renderite.Shared;
using FenrefenEngine.Store;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.Xml.XPath;
using SkyFrost.Base;
using System.Security.Cryptography;
using ProtoFlux.Core;

namespace FenrefenEngine;

public class ResoniteLinkReflection
{
    public World World => Host.World;

    public Engine Engine => World.Engine;

    public LocalDB LocalDB => Engine.LocalDB;

    public ResoniteLinkHost Host { get; private set; }

    public ResoniteLinkReflection(ResoniteLinkHost host)
    {
        Host = host;
    }

    public void GetTypeDefinition(ResoniteLinkService service, ResoniteLink.GetTypeDefinition request)
    {
        RunTask(service, request,
            () =>
            {
                // A name that decodes to null raises ArgumentException, which RunTask turns into
                // an error response with that message.
                var type = World.Types.DecodeType(request.Type);
                if (type == null)
                    throw new ArgumentException($"{request.Type} is not a valid type");
                return new ResoniteLink.TypeDefinitionData()
                {
                    Definition = GetTypeDefinition(type, true),
                };
            });
    }

    public void GetGenericTypeDefinition(ResoniteLinkService service, ResoniteLink.GetGenericTypeDefinition request)
    {
        RunTask(service, request,
            () =>
            {
                // Expects a constructed generic type and describes its open form; for example, a
                // closed Foo<int> yields the definition of Foo<>. Open definitions and non-generic
                // types are rejected.
                var type = World.Types.DecodeType(request.GenericInstanceType);
                if (type == null)
                    throw new ArgumentException($"{request.GenericInstanceType} is not a valid type");
                if (!type.IsGenericType)
                    throw new ArgumentException("Provided type is not a generic type");
                if (type.IsGenericTypeDefinition)
                    throw new ArgumentException("Provided type is already generic type definition");

                type = type.GetGenericTypeDefinition();

                return new ResoniteLink.TypeDefinitionData
                {
                    Definition = GetTypeDefinition(type, true),
                };
            });
    }

    public void GetEnumDefinition(ResoniteLinkService service, ResoniteLink.GetEnumDefinition request)
    {
        RunTask(service, request, () =>
        {
            var type = World.Types.DecodeType(request.Type);
            return new ResoniteLink.EnumDefinitionData()
            {
                Definition = GetEnumDefinition(type),
            };
        });
    }

    public void GetComponentDefinition(ResoniteLinkService service, ResoniteLink.GetComponentDefinition request)
    {
        RunTask(service, request, () =>
        {
            // Flattened decides whether inherited members and methods are merged in, or only the
            // type's own members are listed together with a base type reference.
            var type = World.Types.DecodeType(request.ComponentType);
            return new ResoniteLink.ComponentDefinitionData()
            {
                Definition = BuildComponentDefinition(type, request.Flattened),
            };
        });
    }

    public void GetSyncObjectDefinition(ResoniteLinkService service, ResoniteLink.GetSyncObjectDefinition request)
    {
        RunTask(service, request, () =>
        {
            var type = World.Types.DecodeType(request.SyncObjectType);
            return new ResoniteLink.SyncObjectDefinitionData()
            {
                Definition = BuildSyncObjectDefinition(type, request.Flattened),
            };
        });
    }

    public void GetComponentList(ResoniteLinkService service, ResoniteLink.GetComponentTypeList request)
    {
        RunTask(service, request, () =>
        {
            // A null, empty or "/" category path selects the root of the component library.
            return BuildComponentList(request.CategoryPath);
        });
    }

    /// <summary>
    /// The task runs on a background task, away from the world. Success is set only after it
    /// returns, and the await on ToWorld resumes before the response is sent. Any exception,
    /// whether thrown by the task or by sending, produces an error response of the same response
    /// type.
    /// </summary>
    private void RunTask<TResponse>(ResoniteLinkService service, ResoniteLink.Message sourceMessage, Func<TResponse> task) where TResponse : ResoniteLink.Response, new()
    {
        World.Coroutines.StartBackgroundTask(
            async () =>
            {
                try
                {
                    var response = task();
                    response.Success = true;

                    await default(ToWorld);

                    service.SendResponse(sourceMessage, response);
                }
                catch (System.Exception e)
                {
                    service.SendErrorResponse<TResponse>(sourceMessage, e.Message);
                }
            }
        );
    }

    /// <summary>
    /// TotalComponentCount is copied from the node, while ComponentTypes lists only the node's
    /// direct elements that the world supports, so the two numbers can differ.
    /// </summary>
    public ResoniteLink.ComponentTypeList BuildComponentList(string path)
    {
        CategoryNode<System.Type> categoryNode;
        if (string.IsNullOrEmpty(path) || path == "/")
        {
            categoryNode = WorkerInitializer.ComponentLibrary;
        }
        else
        {
            categoryNode = WorkerInitializer.ComponentLibrary.GetSubcategory(path);
        }

        var list = new ResoniteLink.ComponentTypeList();
        list.ComponentTypes = new List<string>();
        list.SubCategories = new List<string>();
        list.TotalComponentCount = categoryNode.TotalElementCount;

        foreach (var type in categoryNode.Elements)
        {
            if (World.Types.IsSupported(type))
                list.ComponentTypes.Add(World.Types.EncodeType(type));
        }
        // Only the names of the immediate subcategories are returned, not their contents.
        foreach (var subcategory in categoryNode.Subcategories)
        {
            list.SubCategories.Add(subcategory.Name);
        }

        return list;
    }

    public ResoniteLink.SyncObjectDefinition BuildSyncObjectDefinition(System.Type syncObjectType, bool flattened)
    {
        if (!IsSyncObjectType(syncObjectType))
            throw new ArgumentException("Provided type is not a sync object type");

        var def = new ResoniteLink.SyncObjectDefinition();
        BuildWorkerDefinition(syncObjectType, def, flattened);

        // This tells the client whether the parent type is also a sync object, that is, whether
        // walking up the hierarchy continues.
        def.BaseTypeIsSyncObject = IsSyncObjectType(syncObjectType.BaseType);
        return def;
    }

    public ResoniteLink.ComponentDefinition BuildComponentDefinition(System.Type componentType, bool flattened)
    {
        if (!IsComponentType(componentType))
            throw new ArgumentException("Provided type is not a component type");

        var def = new ResoniteLink.ComponentDefinition();
        BuildWorkerDefinition(componentType, def, flattened);

        // The category path comes from the worker's init info, the same source that supplies its
        // members and methods.
        var workerInfo = WorkerInitializer.GetInitInfo(componentType);
        def.CategoryPath = workerInfo.CategoryPath;

        def.BaseTypeIsComponent = IsComponentType(componentType.BaseType);
        return def;
    }

    private void BuildWorkerDefinition(System.Type workerType, ResoniteLink.WorkerDefinition definition, bool flattened)
    {
        // Non-flattened definitions include a base type reference and only the members declared on
        // the type itself. Flattened definitions include all inherited members and omit the base
        // type.
        definition.Type = GetTypeDefinition(workerType, !flattened);
        definition.Members = CollectMemberDefinitions(workerType, flattened);
        definition.Methods = CollectMethodDefinitions(workerType, flattened);
    }

    static bool IsComponentType(System.Type type)
    {
        // Closed component types are caught by assignability to ComponentBase<Component>. The open
        // ComponentBase<> is compared directly so that it also counts as a component.
        return (typeof(ComponentBase<Component>).IsAssignableFrom(type) || type == typeof(ComponentBase<>));
    }

    static bool IsSyncObjectType(System.Type type)
    {
        return typeof(SyncObject).IsAssignableFrom(type);
    }

    /// <summary>
    /// By default, a base type is kept only if the world supports it, or supports its open
    /// definition when it is generic. A caller-supplied baseTypeFilter replaces that test entirely.
    /// </summary>
    public ResoniteLink.TypeDefinition GetTypeDefinition(System.Type type, bool includeBaseType, System.Predicate<System.Type>? baseTypeFilter = null)
    {
        bool BaseTypeSupported(System.Type type)
        {
            if (baseTypeFilter != null)
                return baseTypeFilter(type);

            if (type.IsGenericType)
                type = type.GetGenericTypeDefinition();

            return World.Types.IsSupported(type);
        }

        // GenericArguments is filled only for closed generic types, and GenericParameters, with
        // their constraints, only for open definitions. Interfaces keep only the direct interfaces
        // whose references resolve in null-on-unsupported mode.
        var def = new ResoniteLink.TypeDefinition
        {
            FullTypeName = World.Types.EncodeType(type),
            Name = type.Name,
            Namespace = type.Namespace,
            AssemblyName = type.Assembly.GetName().Name,

            IsAbstract = type.IsAbstract,
            IsInterface = type.IsInterface,
            IsValueType = type.IsValueType,
            IsEnginePrimitive = Coder.IsEnginePrimitive(type) || typeof(ISphericalHarmonics).IsAssignableFrom(type) || type == typeof(System.Type),
            IsEnum = type.IsEnum,
            IsComponent = IsComponentType(type),
            IsSyncObject = IsSyncObjectType(type),
            IsWorldElement = typeof(IWorldElement).IsAssignableFrom(type),

            IsGenericType = type.IsGenericType,
            IsGenericTypeDefinition = type.IsGenericTypeDefinition,

            GenericArguments = (type.IsGenericType && !type.IsGenericTypeDefinition) ? type.GetGenericArguments().Select(t => GetTypeReference(t)!).ToList() : null,
            GenericParameters = type.IsGenericTypeDefinition ? type.GetGenericArguments().Select(GetGenericParameter).ToList() : null,

            Interfaces = type.EnumerateDirectInterfaces().
                Select(i => GetTypeReference(i, true)).
                Where(i => i != null).
                Select(i => i!).
                ToList()
        };

        // Generic type names carry a backtick and their arity: "Dictionary`2" becomes Name
        // "Dictionary" with DirectGenericParameterCount 2. A name without a backtick gives a count
        // of 0.
        if (type.IsGenericType)
        {
            var nameParts = def.Name.Split('`');
            def.Name = nameParts[0];
            def.DirectGenericParameterCount = nameParts.Length == 1 ? 0 : int.Parse(nameParts[1]);
        }

        // For nested types, the declaring type is sent in encoded form so the client can place the
        // type inside its parent.
        if (type.IsNested)
        {
            def.IsNested = true;
            def.DeclaringType = World.Types.EncodeType(type.DeclaringType);
        }

        // A base type is reported only for reference types that are not engine primitives or
        // interfaces, and never when the base is object or fails the supported test.
        if (includeBaseType && !def.IsEnginePrimitive && !def.IsValueType && !def.IsInterface &&
            type.BaseType != null && type.BaseType != typeof(object) && BaseTypeSupported(type.BaseType))
        {
            def.BaseType = GetTypeReference(type.BaseType, false);
        }

        return def;
    }

    /// <summary>
    /// In default mode this never returns null: an unsupported type becomes a reference to object.
    /// In null-on-unsupported mode, an unsupported type, or any unsupported generic argument,
    /// yields null. Generic parameters keep their bare name, such as "T".
    /// </summary>
    ResoniteLink.TypeReference? GetTypeReference(System.Type type, bool nullOnUnsupported = false)
    {
        var reference = new ResoniteLink.TypeReference();

        if (type.IsGenericParameter)
        {
            reference.Type = type.Name;
            reference.IsGenericParameter = true;
        }
        else if (type.IsGenericType)
        {
            var genericArguments = type.GetGenericArguments();
            type = type.GetGenericTypeDefinition();

            // Support is checked on the open definition, so in default mode an unsupported generic
            // collapses to plain object and its arguments are dropped.
            if (!World.Types.IsSupported(type))
            {
                if (nullOnUnsupported)
                    return null;

                reference.Type = World.Types.EncodeType(typeof(object));
            }
            else
            {
                reference.GenericArguments = new List<ResoniteLink.TypeReference>();

                foreach (var parameter in genericArguments)
                {
                    // In the null-on-unsupported mode an argument can come back null, and then the
                    // containing reference is dropped as well.
                    var argument = GetTypeReference(parameter, nullOnUnsupported);
                    if (argument == null)
                        return null;
                    reference.GenericArguments.Add(argument);
                }

                // The reference records the open type plus a separate argument list, rather than
                // the encoded closed type.
                reference.Type = World.Types.EncodeType(type);
            }
        }
        else if (World.Types.IsSupported(type))
        {
            reference.Type = World.Types.EncodeType(type);
        }
        else
        {
            if (nullOnUnsupported)
                return null;

            reference.Type = World.Types.EncodeType(typeof(object));
        }

        return reference;
    }

    /// <summary>
    /// Produces a closed instance of an open generic type. For a nested value type, the attributes
    /// are read from the declaring type. DefaultGenericTypeAttribute wins; otherwise the first type
    /// from GenericTypesAttribute is used. If neither attribute exists, it throws.
    /// </summary>
    System.Type GetGenericInstance(System.Type type)
    {
        System.Type unmanagedType;
        if (type.IsValueType && type.IsNested)
        {
            unmanagedType = type.DeclaringType;
        }
        else
        {
            unmanagedType = type;
        }

        var defaultAttribute = unmanagedType.GetCustomAttribute<DefaultGenericTypeAttribute>();
        if (defaultAttribute != null)
        {
            return type.MakeGenericType(defaultAttribute.Types);
        }

        var fallbackGenericType = unmanagedType.GetCustomAttribute<GenericTypesAttribute>()?.Types?.FirstOrDefault();
        if (fallbackGenericType != null)
        {
            return type.MakeGenericType(fallbackGenericType);
        }

        throw new InvalidOperationException($"Cannot determine generic instance for type {type}");
    }

    public ResoniteLink.EnumDefinition GetEnumDefinition(System.Type type)
    {
        if (!type.IsEnum)
            throw new ArgumentException("This type is not an enum");

        var def = new ResoniteLink.EnumDefinition();
        // The type definition is taken from the type as given, before any generic closing, so an
        // open enum is still described as open.
        def.Type = GetTypeDefinition(type, false);
        def.BackingType = World.Types.EncodeType(System.Enum.GetUnderlyingType(type));
        def.Values = new Dictionary<string, long>();

        // Values are read from a closed instance when the enum still has open generic parameters.
        if (type.ContainsGenericParameters)
            type = GetGenericInstance(type);

        foreach (var member in EnumsNET.Enums.GetMembers(type, EnumsNET.EnumMemberSelection.All))
        {
            // Each value is widened to long. A ulong value above long.MaxValue makes ToInt64
            // throw, and RunTask reports that as an error.
            def.Values.Add(member.Name, ((IConvertible)member.Value).ToInt64(null));
        }

        // IsFlags is set from the presence of FlagsAttribute on the enum.
        def.IsFlags = type.GetCustomAttribute<FlagsAttribute>() != null;

        return def;
    }

    ResoniteLink.GenericParameter GetGenericParameter(System.Type parameter)
    {
        if (!parameter.IsGenericParameter)
            throw new InvalidOperationException();

        var resp = new ResoniteLink.GenericParameter();
        resp.Name = parameter.Name;

        foreach (var constraint in parameter.GetGenericParameterConstraints())
        {
            // A ValueType constraint is reported as Unmanaged when the parameter carries an
            // attribute named IsUnmanagedAttribute, and as Struct otherwise, never as both.
            if (constraint == typeof(ValueType))
            {
                if (parameter.GetCustomAttributes(true)?.Any(a => a.GetType().Name == "IsUnmanagedAttribute") == true)
                {
                    resp.Unmanaged = true;
                }
                else
                {
                    resp.Struct = true;
                }

                continue;
            }

            // An Enum constraint sets the Enum flag and adds no type reference.
            if (constraint == typeof(Enum))
            {
                resp.Enum = true;
                continue;
            }

            // Other constraints become type references. Unsupported ones are dropped, and Types
            // stays null when none remain.
            var reference = GetTypeReference(constraint, true);
            if (reference != null)
            {
                resp.Types ??= new List<ResoniteLink.TypeReference>();
                resp.Types.Add(reference);
            }
        }

        // The class constraint is read from the parameter's attribute flags, not from the
        // constraint list.
        if (parameter.GenericParameterAttributes.HasFlag(GenericParameterAttributes.ReferenceTypeConstraint))
        {
            resp.Class = true;
        }

        return resp;
    }

    /// <summary>
    /// syncMemberFields and syncMemberNames are parallel arrays read at the same index.
    /// Non-flattened output skips fields declared on base types, and members without a definition
    /// are skipped as well. Names are dictionary keys, so Add throws on a repeated name.
    /// </summary>
    private Dictionary<string, ResoniteLink.MemberDefinition> CollectMemberDefinitions(System.Type containerType, bool flattened)
    {
        var initInfo = WorkerInitializer.GetInitInfo(containerType);
        var memberDefinitions = new Dictionary<string, ResoniteLink.MemberDefinition>();

        for (int i = 0; i < initInfo.syncMemberFields.Length; i++)
        {
            var field = initInfo.syncMemberFields[i];

            if (!flattened && field.DeclaringType != containerType)
                continue;

            var type = field.FieldType;
            var memberDef = BuildMemberDefinition(type, flattened);

            if (memberDef == null)
                continue;

            var name = initInfo.syncMemberNames[i];
            memberDefinitions.Add(name, memberDef);
        }

        return memberDefinitions;
    }

    /// <summary>
    /// Instance and static sync methods are gathered into one list, and static ones are marked with
    /// IsStatic. Either array may be null. A method is dropped when any of its types is
    /// unsupported.
    /// </summary>
    List<ResoniteLink.SyncMethodDefinition> CollectMethodDefinitions(System.Type containerType, bool flattened)
    {
        var initInfo = WorkerInitializer.GetInitInfo(containerType);
        var methods = new List<ResoniteLink.SyncMethodDefinition>();

        if (initInfo.syncMethods != null)
        {
            foreach (var info in initInfo.syncMethods)
            {
                if (!flattened && info.method.DeclaringType != containerType)
                    continue;
                var methodDef = BuildMethodDefinition(info);
                if (methodDef != null)
                    methods.Add(methodDef);
            }
        }

        if (initInfo.staticSyncMethods != null)
        {
            foreach (var info in initInfo.staticSyncMethods)
            {
                if (!flattened && info.method.DeclaringType != containerType)
                    continue;
                var methodDef = BuildMethodDefinition(info);
                if (methodDef != null)
                {
                    methodDef.IsStatic = true;
                    methods.Add(methodDef);
                }
            }
        }

        return methods;
    }

    /// <summary>
    /// The first matching check wins, so this order decides how a type implementing several of
    /// these interfaces is described. For example, a type that is both a SyncObject and an
    /// ISyncList is described as a sync object. Delegates and unmatched types return null and are
    /// left out of the member list.
    /// </summary>
    public ResoniteLink.MemberDefinition? BuildMemberDefinition(System.Type memberType, bool flattened)
    {
        if (typeof(ISyncDelegate).IsAssignableFrom(memberType))
            return null;
        if (typeof(SyncPlayback).IsAssignableFrom(memberType))
            return BuildSyncPlaybackDefinition(memberType);
        if (typeof(SyncObject).IsAssignableFrom(memberType))
            return BuildSyncObjectMemberDefinition(memberType, flattened);
        if (typeof(ISyncDictionary).IsAssignableFrom(memberType))
            return BuildDictionaryDefinition(memberType, flattened);
        if (typeof(ISyncArray).IsAssignableFrom(memberType))
            return BuildArrayDefinition(memberType);
        if (typeof(ISyncList).IsAssignableFrom(memberType))
            return BuildListDefinition(memberType, flattened);
        if (typeof(ISyncRef).IsAssignableFrom(memberType))
            return BuildReferenceDefinition(memberType);
        if (typeof(IField).IsAssignableFrom(memberType))
            return BuildFieldDefinition(memberType);
        if (typeof(EmptySyncElement).IsAssignableFrom(memberType))
            return BuildEmptyElementDefinition(memberType);
        return null;
    }

    public ResoniteLink.FieldDefinition BuildFieldDefinition(System.Type memberType)
    {
        var def = new ResoniteLink.FieldDefinition();
        def.Type = GetTypeReference(memberType)!;

        var interfaces = memberType.EnumerateInterfacesRecursively();
        // The value type is the argument of the IField<> interface found anywhere in the type's
        // interface set.
        var fieldInterface = interfaces.First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IField<>));
        var valueType = fieldInterface.GetGenericArguments()[0];

        def.ValueType = GetTypeReference(valueType)!;
        return def;
    }

    public ResoniteLink.SyncObjectMemberDefinition BuildSyncObjectMemberDefinition(System.Type memberType, bool flattened)
    {
        var def = new ResoniteLink.SyncObjectMemberDefinition();
        def.Type = GetTypeReference(memberType);
        return def;
    }

    public ResoniteLink.SyncPlaybackDefinition BuildSyncPlaybackDefinition(System.Type memberType)
    {
        var def = new ResoniteLink.SyncPlaybackDefinition();
        def.Type = GetTypeReference(memberType)!;
        return def;
    }

    public ResoniteLink.ReferenceDefinition BuildReferenceDefinition(System.Type memberType)
    {
        var def = new ResoniteLink.ReferenceDefinition();
        def.Type = GetTypeReference(memberType)!;

        var interfaces = memberType.EnumerateInterfacesRecursively();
        // The target type is the argument of the ISyncRef<> interface found anywhere in the type's
        // interface set.
        var fieldInterface = interfaces.First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ISyncRef<>));
        var valueType = fieldInterface.GetGenericArguments()[0];

        def.TargetType = GetTypeReference(valueType);
        return def;
    }

    public ResoniteLink.ListDefinition? BuildListDefinition(System.Type memberType, bool flattened)
    {
        var def = new ResoniteLink.ListDefinition();
        def.Type = GetTypeReference(memberType);

        // The element is described recursively as a member, so a list of lists nests definitions.
        // The whole list is dropped if its element has no definition.
        var elementType = memberType.FindGenericBaseClass(typeof(SyncElementList<>)).GetGenericArguments()[0];

        def.ElementDefinition = BuildMemberDefinition(elementType, flattened);
        if (def.ElementDefinition == null)
            return null;

        return def;
    }

    public ResoniteLink.DictionaryDefinition? BuildDictionaryDefinition(System.Type memberType, bool flattened)
    {
        var def = new ResoniteLink.DictionaryDefinition();
        def.Type = GetTypeReference(memberType);

        var dictTypes = memberType.FindGenericBaseClass(typeof(SyncDictionary<,>)).GetGenericArguments();
        var keyType = dictTypes[0];
        var valueType = dictTypes[1];

        // The key is a plain type reference, while the value is a full member definition. The
        // dictionary is dropped if the value has no definition.
        def.KeyType = GetTypeReference(keyType)!;

        def.ElementDefinition = BuildMemberDefinition(valueType, flattened);
        if (def.ElementDefinition == null)
            return null;
        return def;
    }

    public ResoniteLink.ArrayDefinition BuildArrayDefinition(System.Type memberType)
    {
        var def = new ResoniteLink.ArrayDefinition();
        def.Type = GetTypeReference(memberType);

        // Array values are plain type references, not member definitions.
        var valueType = memberType.FindGenericBaseClass(typeof(SyncArray<>)).GetGenericArguments()[0];
        def.ValueType = GetTypeReference(valueType);
        return def;
    }

    public ResoniteLink.EmptyMemberDefinition BuildEmptyElementDefinition(System.Type memberType)
    {
        var def = new ResoniteLink.EmptyMemberDefinition();
        def.Type = GetTypeReference(memberType);

        return def;
    }

    public ResoniteLink.SyncMethodDefinition? BuildMethodDefinition(SyncMethodInfo info)
    {
        var def = new ResoniteLink.SyncMethodDefinition();
        var method = info.method;
        def.Name = method.Name;

        var returnType = method.ReturnType;
        // Task<T> is unwrapped: a method returning Task<int> gets IsAsync true and ReturnType int.
        // A non-generic Task is not unwrapped.
        if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
        {
            def.IsAsync = true;
            returnType = returnType.GetGenericArguments()[0];
        }
        def.ReturnType = GetTypeReference(returnType, true);
        if (def.ReturnType == null)
            return null;

        // One unsupported parameter type drops the whole method. Parameters are keyed by their
        // declared names.
        foreach (var parameter in method.GetParameters())
        {
            var reference = GetTypeReference(parameter.ParameterType, true);
            if (reference == null)
                return null;
            def.Parameters.Add(parameter.Name, reference);
        }

        return def;
    }
}
