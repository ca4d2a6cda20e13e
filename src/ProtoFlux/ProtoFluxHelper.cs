/*
 * Keeps static registries that turn value types and ProtoFlux runtime node types into concrete
 * node or binding component types. The Register* methods fill per-category lists of NodeTypeRecord
 * and a runtime-to-binding dictionary. The Get*Node lookups scan those lists in insertion order
 * and return the first record that accepts the type, closing generic definitions on the way.
 * Initialize must run before MapNode: it adds mapper delegates (one direct, two found by
 * reflection), installs culture and to-string configuration, and builds a lowercase name index
 * from the worker types. MapNode then resolves a name by direct lookup, then by rewriting the
 * name, then by asking the mappers in order.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace FenrefenEngine.ProtoFlux
{
    // Helpers for auto-registering ProtoFlux bindings
    public static class ProtoFluxHelper
    {
        /// <summary>
        /// Registration order is priority: GetNodeForType returns the first record in a list that
        /// accepts a type, so earlier registrations shadow later ones.
        /// </summary>
        private static List<NodeTypeRecord> inputNodes = new List<NodeTypeRecord>();
        private static List<NodeTypeRecord> displayNodes = new List<NodeTypeRecord>();
        private static List<NodeTypeRecord> sourceNodes = new List<NodeTypeRecord>();
        private static List<NodeTypeRecord> driverNodes = new List<NodeTypeRecord>();
        private static List<NodeTypeRecord> localNodes = new List<NodeTypeRecord>();
        private static List<NodeTypeRecord> storeNodes = new List<NodeTypeRecord>();
        private static List<NodeTypeRecord> dataModelStoreNodes = new List<NodeTypeRecord>();
        
        /// <summary>
        /// Keys are either closed runtime types or open generic definitions; GetBindingForNode
        /// tries the exact key before the definition.
        /// </summary>
        private static Dictionary<Type, Type> protoFluxToBindingMapping = new Dictionary<Type, Type>();
        /// <summary>
        /// Keyed by the lowercased worker name without its generic arity suffix, so lookups are
        /// case-insensitive; on a name clash the first worker added is kept.
        /// </summary>
        private static Dictionary<string, Type> protoFluxNodes = new Dictionary<string, Type>();

        /// <summary>
        /// Filled by Initialize and consulted by MapNode in that order: ProtoFluxMapper.MapNode
        /// first, then the two reflected mappers.
        /// </summary>
        private static List<NodeMapper> nodeMappers = new List<NodeMapper>();

        /// <summary>
        /// Each single-type slot stays null until its Register* method sets it, and setting one a
        /// second time throws.
        /// </summary>
        public static System.Type SyncCallInput { get; private set; } = null;
        public static System.Type AsyncCallInput { get; private set; } = null;
        public static System.Type CallDisplay { get; private set; } = null;

        public static System.Type ReferenceSource { get; private set; } = null;

        public static System.Type StartAsyncTask { get; private set; } = null;

        public static IDynamicImpulseHandler DynamicImpulseHandler { get; private set; } = null;

        public static string PROTOFLUX_ROOT = "ProtoFlux/Runtimes/Execution/Nodes";

        /// <summary>
        /// Sorts longer strings first and breaks length ties with string.CompareTo. For a = "Write"
        /// and b = "ValueWrite", 5.CompareTo(10) is -1, negated to 1, so "Write" sorts after
        /// "ValueWrite".
        /// </summary>
        public static int CompareNodeList(string a, string b)
        {
            var compare = -a.Length.CompareTo(b.Length);
            if (compare != 0)
                return compare;

            return a.CompareTo(b);
        }

        /// <summary>
        /// Returns null when no registered input record accepts the type, as do the other
        /// GetNodeForType wrappers.
        /// </summary>
        public static System.Type GetInputNode(System.Type inputType)
        {
            return GetNodeForType(inputType, inputNodes);
        }

        public static System.Type GetDisplayNode(System.Type displayType)
        {
            return GetNodeForType(displayType, displayNodes);
        }

        public static System.Type GetDriverNode(System.Type targetType)
        {
            return GetNodeForType(targetType, driverNodes);
        }

        public static System.Type GetSourceNode(System.Type targetType)
        {
            return GetNodeForType(targetType, sourceNodes);
        }

        // inputType could be Typed or Dynamic, 
        public static System.Type GetRelayNode(System.Type inputType)
        {
            try
            {
                // Either GetBindingForNode throws because no binding is registered, or
                // MakeGenericType throws because inputType breaks the binding's generic
                // constraints; both cases fall through to the object relay.
                return GetBindingForNode(typeof(ValueRelay<>)).MakeGenericType(inputType);
            }
            catch
            {
                // This is fine because ObjectRelay will also be used for value types
            }

            // if reached here, none of relay nodes were applicable for this casting
            return GetBindingForNode(typeof(ObjectRelay<>)).MakeGenericType(inputType);
        }

        // inputType could be Typed or Dynamic
        public static System.Type GetGlobalRefWriteNode(System.Type inputType)
        {
            try
            {
                // The context type is always the first generic argument; a failure here falls back
                // to the object variant below, which can itself throw.
                return GetBindingForNode(typeof(WriteValueToGlobal<,>)).MakeGenericType(typeof(FenrefenEngineContext), inputType);
            }
            catch
            {
                // This is fine because ObjectWriteToGlobal will also be used for value types
            }

            // if reached here, none of value write nodes were applicable for this casting
            return GetBindingForNode(typeof(WriteObjectToGlobal<,>)).MakeGenericType(typeof(FenrefenEngineContext), inputType);
        }

        public static System.Type GetLocalNode(System.Type valueType)
        {
            return GetNodeForType(valueType, localNodes);
        }

        public static System.Type GetStoreNode(System.Type valueType)
        {
            return GetNodeForType(valueType, storeNodes);
        }
        public static System.Type GetDataModelStoreNode(System.Type valueType)
        {
            return GetNodeForType(valueType, dataModelStoreNodes);
        }

        /// <summary>
        /// For a record whose base type is a generic definition, the instantiated type is returned
        /// only if IsValidGenericType(true) accepts it. If instantiation throws or the type is
        /// rejected, the scan moves on to later records rather than stopping. A non-generic base
        /// type is returned as-is once its checker accepts.
        /// </summary>
        private static System.Type GetNodeForType(System.Type type, List<NodeTypeRecord> list)
        {
            foreach (var inputNode in list)
            {
                if (inputNode.CanHandleType(type))
                {
                    if (inputNode.baseType.IsGenericTypeDefinition)
                    {
                        try
                        {
                            var instType = inputNode.InstanceType(type);
                            if (instType.IsValidGenericType(true))
                                return instType;
                        }
                        catch { }
                        continue;
                    }

                    return inputNode.baseType;
                }
            }

            return null;
        }

        public static void RegisterBinding(Type runtimeType, Type bindingType)
        {
            // Dictionary.Add throws ArgumentException if runtimeType is already mapped, so each
            // runtime type can be bound once.
            protoFluxToBindingMapping.Add(runtimeType, bindingType);
        }

        /// <summary>
        /// The checker and instancer are stored on the record and used by GetNodeForType; calling
        /// these Register methods in a different order changes which node wins for types that
        /// several records accept.
        /// </summary>
        public static void RegisterInputNode(Type baseType, Predicate<Type> typeChecker = null, Func<Type, Type> typeInstancer = null)
        {
            inputNodes.Add(new NodeTypeRecord(baseType, typeChecker, typeInstancer));
        }

        public static void RegisterDisplayNode(Type baseType, Predicate<Type> typeChecker = null, Func<Type, Type> typeInstancer = null)
        {
            displayNodes.Add(new NodeTypeRecord(baseType, typeChecker, typeInstancer));
        }

        public static void RegisterDriverNode(Type baseType, Predicate<Type> typeChecker = null, Func<Type, Type> typeInstancer = null)
        {
            driverNodes.Add(new NodeTypeRecord(baseType, typeChecker, typeInstancer));
        }

        public static void RegisterSourceNode(Type baseType, Predicate<Type> typeChecker = null, Func<Type, Type> typeInstancer = null)
        {
            sourceNodes.Add(new NodeTypeRecord(baseType, typeChecker, typeInstancer));
        }

        public static void RegisterLocalNode(Type baseType, Predicate<Type> typeChecker = null, Func<Type, Type> typeInstancer = null)
        {
            localNodes.Add(new NodeTypeRecord(baseType, typeChecker, typeInstancer));
        }

        public static void RegisterStoreNode(Type baseType, Predicate<Type> typeChecker = null, Func<Type, Type> typeInstancer = null)
        {
            storeNodes.Add(new NodeTypeRecord(baseType, typeChecker, typeInstancer));
        }

        public static void RegisterDataModelStoreNode(Type baseType, Predicate<Type> typeChecker = null, Func<Type, Type> typeInstancer = null)
        {
            dataModelStoreNodes.Add(new NodeTypeRecord(baseType, typeChecker, typeInstancer));
        }

        public static void RegisterCallNode(Type type)
        {
            // Guards the single call-input slot; the next four methods keep the same one-time rule
            // for their own slots.
            if (SyncCallInput != null)
                throw new InvalidOperationException("Call node already registered");
            SyncCallInput = type;
        }

        public static void RegisterAsyncCallNode(Type type)
        {
            if (AsyncCallInput != null)
                throw new InvalidOperationException("AsyncCallInput node already registered");
            AsyncCallInput = type;
        }

        public static void RegisterCallDisplayNode(Type type)
        {
            if (CallDisplay != null)
                throw new InvalidOperationException("CallDisplay node already registered");
            CallDisplay = type;
        }

        public static void RegisterReferenceSourceNode(Type type)
        {
            if (ReferenceSource != null)
                throw new InvalidOperationException("ReferenceSource node already registered");
            ReferenceSource = type;
        }

        public static void RegisterStartAsyncTaskNode(Type type)
        {
            if (StartAsyncTask != null)
                throw new InvalidOperationException("StartAsyncTask node already registered");
            StartAsyncTask = type;
        }

        /// <summary>
        /// The handler instance is stored, not a type, and like the type slots it can be registered
        /// only once.
        /// </summary>
        public static void RegisterDynamicImpulseHandler(IDynamicImpulseHandler handler)
        {
            if (DynamicImpulseHandler != null)
                throw new InvalidOperationException("DynamicImpulseHandler already registered");
            DynamicImpulseHandler = handler;
        }

        /// <summary>
        /// Example: if ValueRelay&lt;int&gt; has no entry but ValueRelay&lt;&gt; maps to B&lt;&gt;,
        /// the result is B&lt;int&gt;, closed with the node's own generic arguments. B&lt;&gt; must
        /// have the same number of type parameters as the node, or MakeGenericType throws.
        /// </summary>
        public static Type GetBindingForNode(Type nodeType)
        {
            if (protoFluxToBindingMapping.TryGetValue(nodeType, out var binding))
                return binding;

            // try handle generic types
            if (nodeType.IsGenericType)
            {
                var node = nodeType.GetGenericTypeDefinition();
                if (protoFluxToBindingMapping.TryGetValue(node, out binding))
                    return binding.MakeGenericType(nodeType.GetGenericArguments());
            }

            // Reached when neither the exact type nor its generic definition is mapped; the count
            // in the message helps tell an empty registry from a missing entry.
            throw new ArgumentException($"Binding does not exist for node of type: {nodeType}. Current binding count: {protoFluxToBindingMapping.Count}");
        }

        public static void Initialize(Type[] workers)
        {
            // FENREFEN
            nodeMappers.Add(ProtoFluxMapper.MapNode);

            // First throws InvalidOperationException unless an assembly whose full name contains
            // this text is already loaded in the AppDomain. The mapper type is then found by name
            // within it.
            var PFImplType = AppDomain.CurrentDomain.GetAssemblies()
                        .First(a => a.FullName.Contains("ProtoFlux.Nodes.FenrefenEngine"))
                        .GetType("ProtoFlux.Nodes.FenrefenEngine.ProtoFluxMapper");

            // Initialize on the reflected type is optional (invoked only if found), but MapNode
            // must exist with a signature matching NodeMapper for CreateDelegate to succeed.
            var PFImpl_Init = PFImplType.GetMethod("Initialize", BindingFlags.Public | BindingFlags.Static);
            PFImpl_Init?.Invoke(null, null);
            var PFImpl_MapNode = PFImplType.GetMethod("MapNode", BindingFlags.Public | BindingFlags.Static);
            nodeMappers.Add(PFImpl_MapNode.CreateDelegate(typeof(NodeMapper)) as NodeMapper);

            // BINDINGS
            var BindingImplType = AppDomain.CurrentDomain.GetAssemblies()
                        .First(a => a.FullName.Contains("ProtoFluxBindings"))
                        .GetType("ProtoFluxBindings.ProtoFluxMapper");

            // Same pattern as above for the bindings assembly; its mapper is appended after the
            // previous one, so it is asked last by MapNode.
            var BindingImpl_Init = BindingImplType.GetMethod("Initialize", BindingFlags.Public | BindingFlags.Static);
            BindingImpl_Init?.Invoke(null, null);
            var BindingImpl_MapNode = BindingImplType.GetMethod("MapNode", BindingFlags.Public | BindingFlags.Static);
            nodeMappers.Add(BindingImpl_MapNode.CreateDelegate(typeof(NodeMapper)) as NodeMapper);

            // One instance serves as both the to-string wrapper and the culture provider for the
            // ProtoFlux core configuration.
            var cfg = new ProtoFluxConfig();
            global::ProtoFlux.Nodes.Core.Configuration.ToStringWrapper = cfg;
            global::ProtoFlux.Nodes.Core.Configuration.ActiveCultureProvider = cfg;

            int nodeCount = 0;
            foreach (var w in workers)
            {
                // Only concrete types deriving from ProtoFluxNode go into the name index.
                if (w.IsAbstract || !typeof(ProtoFluxNode).IsAssignableFrom(w))
                    continue;

                var wName = w.Name;
                var backtick = wName.IndexOf('`');
                // A backtick past index 0 marks a generic type name. Generic MethodProxy and
                // FunctionProxy types are skipped entirely, and other names lose their arity
                // suffix, e.g. "ValueWrite`1" becomes "ValueWrite".
                if (backtick > 0)
                {
                    if (wName.Contains("MethodProxy") || wName.Contains("FunctionProxy"))
                        continue;
                    wName = wName.Substring(0, backtick);
                }

                // Names listed here are left out of the index. MapNode therefore cannot resolve
                // them by direct lookup and passes them on to the name rewrites and the mappers.
                switch (wName)
                {
                    case "ValueIndirectWriteLatch":
                    case "FireOnLocalObjectChange":
                    case "ObjectIndirectWriteLatch":
                    case "ValueIndirectWrite":
                    case "ObjectIndirectWrite":
                    case "ValueWriteLatch":
                    case "FireOnLocalTrue":
                    case "ObjectWriteLatch":
                    case "FireOnLocalFalse":
                    case "ValueWrite":
                    case "DelayValue":
                    case "ObjectWrite":
                    case "ValueIncrement":
                    case "ValueDecrement":
                    case "ValueIndirectDecrement":
                    case "ValueIndirectIncrement":
                    case "ExternalImpulseDisplay":
                    case "FireOnLocalValueChange":
                    case "NewLine":
                    case "ToLower":
                    case "ToUpper":
                    case "DynamicImpulseReceiverWithValue":
                    case "DynamicImpulseTriggerWithValue":
                    case "UpdatesDelayWithValue":
                        continue;
                }

                nodeCount++;
                // Lowercasing here matches the lowercased lookups in MapNode; a second type with
                // the same short name is only logged and does not replace the first.
                wName = wName.ToLower();
                if (!protoFluxNodes.ContainsKey(wName))
                {
                    protoFluxNodes.Add(wName, w);
                }
                else
                {
                    var existingType = protoFluxNodes[wName];
                    UniLog.Log($"DUPLICATE: {w.Namespace}.{w.Name}, Exiting: {existingType.Namespace}.{existingType.Name}");
                }
            }
        }

        private class ProtoFluxConfig : global::ProtoFlux.Nodes.Core.IToStringWrapper, global::ProtoFlux.Nodes.Core.ICultureProvider
        {
            /// <summary>
            /// Uses the active locale setting's culture when one is available and falls back to the
            /// thread's current culture otherwise.
            /// </summary>
            public CultureInfo GetActiveCulture => Settings.GetActiveSetting<LocaleSettings>()?.ActiveCulture ?? CultureInfo.CurrentCulture;

            /// <summary>
            /// Boxes the value so the ToStringWrap extension can be applied to any T.
            /// </summary>
            public object WrapToString<T>(T value) => ((object)value).ToStringWrap();
        }

        public static ProtoFluxTypeMapping MapNode(string name, string @namespace)
        {
            // The unmodified name is kept because the mappers receive the original name, not the
            // rewritten one.
            var gNodeName = name;

            // A direct hit needs the name without an arity suffix, since index keys have none.
            if (protoFluxNodes.TryGetValue(name.ToLower(), out var first))
            {
                return first;
            }

            // Remove `int backtick
            var nameBacktick = name.IndexOf('`');
            // Strips the arity suffix only when the backtick is not the first character, matching
            // the rule used when the index was built.
            if (nameBacktick > 0)
            {
                name = name.Substring(0, nameBacktick);
            }

            // The rewrites run in a fixed order, and Replace changes every occurrence, not just
            // the matched prefix or suffix. Example: "ConstructFloat3_Node" becomes
            // "PackFloat3_Node", then loses "_Node" to give "PackFloat3", which is then looked up
            // as "packfloat3".
            name = name.Replace("SmallerOrEqual", "LessOrEqual");
            if (name.StartsWith("Construct"))
            {
                name = name.Replace("Construct", "Pack");
            }
            if (name.StartsWith("Deconstruct"))
            {
                name = name.Replace("Deconstruct", "Unpack");
            }
            if (name.Contains("MouseButton"))
            {
                name = name.Replace("MouseButton", "Mouse");
            }
            // Remove _Node
            if (name.EndsWith("_Node"))
            {
                // Five characters is the length of "_Node"; the following check for "Node" still
                // runs on the shortened name.
                name = name.Substring(0, name.Length - 5);
            }
            // Remove Node
            if (name.EndsWith("Node"))
            {
                name = name.Substring(0, name.Length - 4);
            }
            if (name.EndsWith("Constant"))
            {
                // The check looks only at the suffix, but Replace removes "Constant" wherever it
                // appears in the name.
                name = name.Replace("Constant", "");
            }
            if (name.StartsWith("Playback"))
            {
                name = name.Replace("Playback", "");
            }
            if (name.Contains("Collision"))
            {
                name = name.Replace("Collision", "Contact");
            }
            name = name.Replace("Tooltip", "Tool");

            // Second lookup against the rewritten name, still case-insensitive.
            if (protoFluxNodes.TryGetValue(name.ToLower(), out first))
            {
                return first;
            }

            foreach (var map in nodeMappers)
            {
                // Mappers are tried in registration order and the first non-null result is
                // returned; if none matches, the default ProtoFluxTypeMapping is returned.
                var result = map(gNodeName, @namespace);
                if (!result.IsNull)
                {
                    return result;
                }
            }

            return default;
        }
        
        public static void InjectInputValue<T>(this SyncRef<INodeValueOutput<T>> input, T value) where T : unmanaged
        {
            // An input that is already connected is left untouched, so calling this again has no
            // effect.
            if (input.Target != null) return;
            // The new input node goes on a child slot of the input's parent slot, and GetInputNode
            // chooses the node type for T.
            var node = input.Slot.Parent.AddSlot("INJECTED FOR BACKWARDS COMPATIBILITY", true).AttachComponent(GetInputNode(typeof(T)), true) as IInput<T>;
            node.Value = value;
            // TrySet can refuse the node, for example when the node type does not fit the
            // reference; that case throws instead of leaving the input unconnected.
            if (!input.TrySet(node))
                throw new Exception($"Failed to set input: {input}");
        }
        
        /// <summary>
        /// Object-output counterpart of the method above, without the unmanaged constraint; it
        /// follows the same steps and failure rule.
        /// </summary>
        public static void InjectInputValue<T>(this SyncRef<INodeObjectOutput<T>> input, T value)
        {
            if (input.Target != null) return;
            var node = input.Slot.Parent.AddSlot("INJECTED FOR BACKWARDS COMPATIBILITY", true).AttachComponent(GetInputNode(typeof(T)), true) as IInput<T>;
            node.Value = value;
            if (!input.TrySet(node))
                throw new Exception($"Failed to set input: {input}");
        }
    }
}
