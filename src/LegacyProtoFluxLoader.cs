/*
 * Loads saved legacy node components as current ProtoFlux node types and then repairs the links
 * between them. As an IWorkerLoader, CanLoad decides which saved type names this loader claims,
 * and FindType rewrites each legacy type name and maps it to a current node binding. LoadWorker
 * then loads the component data, matches renamed members to leftover legacy keys by name
 * similarity, and records each new-to-legacy rename. Work that needs other workers to exist is
 * queued with loadControl.OnLoaded: it rewires unresolved impulses, global refs and references,
 * often by adding helper nodes on new sibling slots, and breaks impulse loops in invalid groups
 * with call relays. The static primitives list serves type-name lookups, and processedGroups, held
 * per loader instance, keeps any group from being repaired twice.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;
using static FenrefenEngine.UnresolvedReferences;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ExecutionNodes = ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFluxReflection = ProtoFlux.Core.ReflectionHelper;

namespace FenrefenEngine;

public class LegacyProtoFluxLoader : IWorkerLoader
{
    /// <summary>
    /// Kind of member a name refers to. LoadWorker takes the kind of unmapped members from the live
    /// member collections, and guesses the kind of legacy keys from the saved data, where only
    /// Impulse, Input and Unknown are produced.
    /// </summary>
    private enum ElementType
    {
        Unknown,
        Input,
        Output,
        Impulse,
        Operation,
        Reference,
        GlobalRef,
        InputList,
        OutputList,
        ImpulseList,
        OperationList,
        GlobalRefList
    }

    /// <summary>
    /// Member name paired with its kind. List.Remove, as used by remapNormal, goes through
    /// EqualityComparer&lt;T&gt;.Default, so entries are compared through this Equals by name and
    /// kind.
    /// </summary>
    private struct Element : IEquatable<Element>
    {
        public string name;
        public ElementType type;

        public Element(string name, ElementType type = ElementType.Unknown)
        {
            this.name = name;
            this.type = type;
        }

        public bool Equals(Element other)
        {
            return name == other.name && type == other.type;
        }

        public override string ToString()
        {
            return $"{name} ({type})";
        }
    }

    /// <summary>
    /// A primitive type together with its name in lower case and in capitalized form, the two forms
    /// ExtractBakedInType searches legacy node names for.
    /// </summary>
    private readonly struct TypePair
    {
        public readonly string lowerCaseName;
        public readonly string capitalizedName;
        public readonly Type type;

        public TypePair(string name, Type type)
        {
            lowerCaseName = name.ToLower();
            capitalizedName = StringHelper.Capitalize(name);
            this.type = type;
        }
    }

    public Engine Engine { get; private set; }

    /// <summary>
    /// Filled once by the static constructor and sorted longest name first. ExtractBakedInType
    /// returns the first hit, so this order decides which type a name resolves to.
    /// </summary>
    private static List<TypePair> primitives;

    /// <summary>
    /// Closed bindings of the generic equality node for floatQ, followed by doubleQ and the two
    /// inequality forms. FindType compares its mapped result against these four and substitutes
    /// approximate-comparison nodes for them.
    /// </summary>
    private static readonly Type floatQEqualsBinding = ProtoFluxHelper.GetBindingForNode(typeof(ExecutionNodes.ValueEquals<>)).MakeGenericType(typeof(floatQ));

    private static readonly Type doubleQEqualsBinding = ProtoFluxHelper.GetBindingForNode(typeof(ExecutionNodes.ValueEquals<>)).MakeGenericType(typeof(doubleQ));

    private static readonly Type floatQNotEqualsBinding = ProtoFluxHelper.GetBindingForNode(typeof(ExecutionNodes.ValueNotEquals<>)).MakeGenericType(typeof(floatQ));

    private static readonly Type doubleQNotEqualsBinding = ProtoFluxHelper.GetBindingForNode(typeof(ExecutionNodes.ValueNotEquals<>)).MakeGenericType(typeof(doubleQ));

    /// <summary>
    /// Set per loader; when true, FindType rewrites color type names to their colorX forms before
    /// mapping.
    /// </summary>
    private bool upgradeColorX;

    /// <summary>
    /// Builds the primitive table from the engine primitive group plus "dummy" and "object". The
    /// sort negates the length comparison, so names end up ordered by descending length. A
    /// 6-character name is therefore tested before a 5-character name it starts with, and the
    /// longer, more specific match wins in ExtractBakedInType.
    /// </summary>
    static LegacyProtoFluxLoader()
    {
        Type[] types = GenericTypesAttribute.GetTypes(GenericTypesAttribute.Group.EnginePrimitives);
        primitives = new List<TypePair>();
        Type[] array = types;
        foreach (Type type in array)
        {
            primitives.Add(new TypePair(type.GetNiceName(), type));
        }

        primitives.Add(new TypePair("dummy", typeof(dummy)));
        primitives.Add(new TypePair("object", typeof(object)));
        primitives.Sort((TypePair a, TypePair b) => -a.lowerCaseName.Length.CompareTo(b.lowerCaseName.Length));
    }

    /// <summary>
    /// Groups that have already been given loop repair. Add returns false for a group seen before,
    /// so when several nodes of one invalid group finish building, only the first of them repairs
    /// it.
    /// </summary>
    private HashSet<ProtoFluxNodeGroup> processedGroups = new HashSet<ProtoFluxNodeGroup>();

    public LegacyProtoFluxLoader(Engine engine, bool upgradeColorX)
    {
        Engine = engine;
        this.upgradeColorX = upgradeColorX;
    }

    /// <summary>
    /// Loads one worker from its saved dictionary. A worker implementing IProtoFluxLegacyLoader
    /// loads itself and reports renames through the callback. Any other worker is loaded normally,
    /// after which members the data did not fill are paired with leftover legacy keys. In both
    /// cases two deferred callbacks are queued for link repair and loop breaking. The node must be
    /// a DataTreeDictionary, and a worker that loads normally must be a ProtoFluxNode, since both
    /// are cast without checks.
    /// </summary>
    public void LoadWorker(IWorker worker, DataTreeNode node, LoadControl loadControl)
    {
        DataTreeDictionary dict = (DataTreeDictionary)node;
        // All three are created lazily and captured by the local functions below. remappedElements
        // maps a current member name to its legacy key and stays null when nothing was renamed.
        Dictionary<string, string> remappedElements = null;
        List<Element> unmappedElements = null;
        List<Element> candidates = null;
        if (worker is IProtoFluxLegacyLoader protoFluxLegacyLoader)
        {
            try
            {
                protoFluxLegacyLoader.Load(dict, loadControl, delegate (string newName, string oldName)
                {
                    addRemappedElement(newName, oldName);
                });
            }
            catch (Exception ex)
            {
                // The exception is logged rather than rethrown, so the deferred callbacks below
                // are still registered for this worker.
                UniLog.Error($"Exception in loading worker {worker}\n{ex}");
            }
        }
        else
        {
            // After the normal load, every member of every kind whose name is not a key in the
            // saved data is collected into unmappedElements, since the load had nothing to fill it
            // from.
            worker.Load(node, loadControl);
            ProtoFluxNode nodeComponent = (ProtoFluxNode)worker;
            foreach (ISyncRef nodeInput in nodeComponent.NodeInputs)
            {
                addIfUnmapped(nodeInput, ElementType.Input);
            }

            foreach (INodeOutput nodeOutput in nodeComponent.NodeOutputs)
            {
                addIfUnmapped(nodeOutput, ElementType.Output);
            }

            foreach (ISyncRef nodeImpulse in nodeComponent.NodeImpulses)
            {
                addIfUnmapped(nodeImpulse, ElementType.Impulse);
            }

            foreach (ISyncRef nodeReference in nodeComponent.NodeReferences)
            {
                addIfUnmapped(nodeReference, ElementType.Reference);
            }

            foreach (ISyncRef nodeGlobalRef in nodeComponent.NodeGlobalRefs)
            {
                addIfUnmapped(nodeGlobalRef, ElementType.GlobalRef);
            }

            foreach (ISyncList nodeInputList in nodeComponent.NodeInputLists)
            {
                addIfUnmapped(nodeInputList, ElementType.InputList);
            }

            foreach (ISyncList nodeOutputList in nodeComponent.NodeOutputLists)
            {
                addIfUnmapped(nodeOutputList, ElementType.OutputList);
            }

            foreach (ISyncList nodeImpulseList in nodeComponent.NodeImpulseLists)
            {
                addIfUnmapped(nodeImpulseList, ElementType.ImpulseList);
            }

            foreach (ISyncList nodeOperationList in nodeComponent.NodeOperationLists)
            {
                addIfUnmapped(nodeOperationList, ElementType.OperationList);
            }

            foreach (ISyncList nodeGlobalRefList in nodeComponent.NodeGlobalRefLists)
            {
                addIfUnmapped(nodeGlobalRefList, ElementType.GlobalRefList);
            }

            candidates = Pool.BorrowList<Element>();
            foreach (KeyValuePair<string, DataTreeNode> child in dict.Children)
            {
                string key = child.Key;
                // Candidates are saved keys the load did not consume. Keys starting with "_" are
                // skipped, and so are entries whose ID the ReferenceTranslator already holds,
                // because some member was loaded from them. Each remaining dictionary entry must
                // carry an ID string that parses as a Guid, or this line throws.
                if (!key.StartsWith("_") && child.Value is DataTreeDictionary memberData && !loadControl.ReferenceTranslator.Contains(new Guid(memberData.ExtractOrThrow<string>("ID"))))
                {
                    // The kind is guessed from the shape of Data: a Method key marks an impulse,
                    // and a Target key or a bare string parsing as a Guid marks an input
                    // reference. Anything else stays Unknown.
                    ElementType type = ElementType.Unknown;
                    if (child.Value is DataTreeDictionary dataTreeDictionary)
                    {
                        if (dataTreeDictionary.TryGetDictionary("Data")?.ContainsKey("Method") ?? false)
                        {
                            type = ElementType.Impulse;
                        }
                        else if (dataTreeDictionary.TryGetDictionary("Data")?.ContainsKey("Target") ?? false)
                        {
                            type = ElementType.Input;
                        }
                        else if (dataTreeDictionary.TryGetNode("Data") is DataTreeValue dataTreeValue &&
                            dataTreeValue.Value is string text && Guid.TryParse(text, out Guid result))
                        {
                            type = ElementType.Input;
                        }
                    }
                    candidates.Add(new Element(child.Key, type));
                }
            }
            // Both lists are sorted by ascending name length, so the loops below, which walk from
            // the end, try the longest names first.
            candidates.Sort((Element a, Element b) => a.name.Length.CompareTo(b.name.Length));
            if (unmappedElements != null)
            {
                unmappedElements.Sort((Element a, Element b) => a.name.Length.CompareTo(b.name.Length));
                // For each candidate, longest first, the longest unmapped member whose name
                // IsValidCandidate accepts is chosen. Only names are compared here, not kinds.
                // Example: unmapped "Value" and candidate "ValueInput" match because the candidate
                // starts with the member name. Walking backwards keeps index j valid when
                // remapNormal removes the current candidate.
                for (int j = candidates.Count - 1; j >= 0; j--)
                {
                    Element element = candidates[j];
                    Element bestMatch = default;
                    for (int k = unmappedElements.Count - 1; k >= 0; k--)
                    {
                        Element unmapped = unmappedElements[k];
                        if (IsValidCandidate(unmapped, element))
                        {
                            if (bestMatch.name == null)
                            {
                                bestMatch = unmapped;
                            }
                            else if (bestMatch.name.Length < unmapped.name.Length)
                            {
                                bestMatch = unmapped;
                            }
                        }
                    }

                    if (bestMatch.name != null)
                    {
                        remapNormal(bestMatch, element);
                    }
                }

                // When name matching leaves exactly one input on each side, the two are paired
                // regardless of name. The same is then done for impulses, counted afresh after any
                // input pairing.
                if (unmappedElements.Count((Element e) => e.type == ElementType.Input) == 1 &&
                    candidates.Count((Element c) => c.type == ElementType.Input) == 1)
                {
                    remapNormal(unmappedElements.First((Element e) => e.type == ElementType.Input), candidates.First((Element c) => c.type == ElementType.Input));
                }

                if (unmappedElements.Count((Element e) => e.type == ElementType.Impulse) == 1 &&
                    candidates.Count((Element c) => c.type == ElementType.Impulse) == 1)
                {
                    remapNormal(unmappedElements.First((Element e) => e.type == ElementType.Impulse), candidates.First((Element c) => c.type == ElementType.Impulse));
                }

                // With one candidate left, a leftover FormatProvider member is dropped, so it
                // cannot stop the one-to-one pairing below from applying to the other remaining
                // member.
                if (candidates.Count == 1 && unmappedElements.Count > 1)
                {
                    unmappedElements.RemoveAll((Element e) => e.name == "FormatProvider");
                }

                // A last single candidate and a last single member are paired unless
                // ExplicitlyRejectCandidate vetoes that pair.
                if (candidates.Count == 1 && unmappedElements.Count == 1 &&
                    !ExplicitlyRejectCandidate(unmappedElements[0], candidates[0]))
                {
                    remapNormal(unmappedElements[0], candidates[0]);
                }

                if (unmappedElements.Count > 0)
                {
                    UniLog.Log($"Unmapped elements on {worker.WorkerTypeName}:\n{string.Join("\n", unmappedElements)}\n" +
                        $"Remaining candidates: {string.Join("\n", candidates)}");
                }

                // unmappedElements is borrowed only by addIfUnmapped, so this branch runs only
                // when at least one member was unmapped. Otherwise every candidate falls through
                // unmatched to the log below.
                Pool.Return(ref unmappedElements);
            }

            if (candidates.Count > 0)
            {
                UniLog.Log("Unused candidates: " + string.Join("\n", candidates));
            }

            //Associate our reference ID
            if (nodeComponent is INodeOutput && candidates.Count == 1)
            {
                // When the node is itself an output and exactly one legacy key is left, that key's
                // ID is tied to the node's own reference ID. Legacy references to that old element
                // then resolve to the node. The HasReference check skips IDs that already resolve.
                DataTreeValue idNode = (DataTreeValue)((DataTreeDictionary)dict[candidates[0].name])["ID"];
                Guid id = new Guid(idNode.Extract<string>());
                if (!loadControl.ReferenceTranslator.HasReference(id))
                {
                    UniLog.Log($"Associating self-reference with legacy element {candidates[0]}: " + nodeComponent.WorkerType);
                    loadControl.AssociateReference(nodeComponent.ReferenceID, idNode);
                }
            }
            Pool.Return(ref candidates);
        }

        // First deferred pass: it rewires impulses, global refs and plain references that hold a
        // RefID but no resolved target. Saved data is looked up through remap, because it is
        // stored under the legacy key rather than the current member name.
        loadControl.OnLoaded((Worker)worker, delegate
        {
            ProtoFluxNode protoFluxNode = (ProtoFluxNode)worker;
            foreach (ISyncRef nodeImpulse in protoFluxNode.NodeImpulses)
            {
                FixImpulse(protoFluxNode, nodeImpulse, dict.TryGetDictionary(remap(nodeImpulse.Name)), loadControl);
            }

            foreach (ISyncList nodeImpulseList in protoFluxNode.NodeImpulseLists)
            {
                for (int l = 0; l < nodeImpulseList.Count; l++)
                {
                    ISyncRef impulse = (ISyncRef)nodeImpulseList.GetElement(l);
                    // Element l of an impulse list takes the l-th entry of the saved list's Data.
                    // A missing key or a missing list yields null data for FixImpulse.
                    DataTreeDictionary impulseData = dict.TryGetDictionary(remap(nodeImpulseList.Name))?.TryGetList("Data")?[l] as DataTreeDictionary;
                    FixImpulse(protoFluxNode, impulse, impulseData, loadControl);
                }
            }

            foreach (ISyncRef nodeGlobalRef in protoFluxNode.NodeGlobalRefs)
            {
                // A global ref holding a RefID but no Target is repaired when that RefID still
                // names an object. The object is wrapped in a new GlobalReference<T> when T is a
                // world-element type, or in a GlobalValue<T> otherwise, with T taken from the
                // ref's IGlobalValueProxy<T> target type.
                if (nodeGlobalRef.Target == null && !(nodeGlobalRef.Value == RefID.Null))
                {
                    IWorldElement objectOrNull = protoFluxNode.World.ReferenceController.GetObjectOrNull(nodeGlobalRef.Value);
                    if (objectOrNull != null)
                    {
                        Type type = ExtractGlobalProxyType(nodeGlobalRef.TargetType);
                        IGlobalValueProxy globalValueProxy = (typeof(IWorldElement).IsAssignableFrom(type) ?
                            ((IGlobalValueProxy)protoFluxNode.Slot.AttachComponent(typeof(GlobalReference<>).MakeGenericType(type))) :
                            ((IGlobalValueProxy)protoFluxNode.Slot.AttachComponent(typeof(GlobalValue<>).MakeGenericType(type))));
                        nodeGlobalRef.Target = globalValueProxy;
                        // The proxy's value is seeded once, either from the root value of the
                        // nearest enclosing source or from the value of the nearest enclosing
                        // input. When neither exists, a driver node is added that keeps the
                        // proxy's value element driven from the object.
                        ISource nearestParent = objectOrNull.FindNearestParent<ISource>();
                        IInput nearestInput = objectOrNull.FindNearestParent<IInput>();
                        if (nearestParent != null)
                        {
                            globalValueProxy.TrySetValue(nearestParent.BoxedRootValue);
                        }
                        else if (nearestInput != null)
                        {
                            globalValueProxy.TrySetValue(nearestInput.BoxedValue);
                        }
                        else
                        {
                            Slot slot = protoFluxNode.Slot.Parent.AddSlot("INJECTED GLOBALREF DRIVER");
                            slot.CopyTransform(protoFluxNode.Slot);
                            IDrive drive = (IDrive)slot.AttachComponent(ProtoFluxHelper.GetDriverNode(type));
                            ISyncRef driverInput = ((ProtoFluxNode)drive).NodeInputs.First();
                            // A node output can feed the driver directly. Any other object is
                            // first wrapped in a new source node built for its first generic
                            // argument, so the object's type must be generic here.
                            if (objectOrNull is INodeOutput)
                            {
                                driverInput.Target = objectOrNull;
                            }
                            else
                            {
                                ISource nodeOutput = (ISource)protoFluxNode.Slot.Parent.AddSlot("INJECTED SOURCE FOR GLOBALREF DRIVER").AttachComponent(ProtoFluxHelper.GetSourceNode(objectOrNull.GetType().GenericTypeArguments[0]));
                                nodeOutput.TrySetRootSource(objectOrNull);
                                driverInput.Target = nodeOutput;
                            }

                            drive.TrySetRootTarget(globalValueProxy.ValueElement);
                        }
                    }
                }
            }

            // Every sync member is visited by index and handed to FixReference, including each
            // reference element inside lists. FixReference returns at once for references that
            // already resolved.
            for (int m = 0; m < protoFluxNode.SyncMemberCount; m++)
            {
                ISyncMember syncMember = protoFluxNode.GetSyncMember(m);
                if (syncMember is ISyncRef reference)
                {
                    FixReference(reference);
                }
                else if (syncMember is ISyncList list)
                {
                    for (int n = 0; n < list.Count; n++)
                    {
                        ISyncRef listReference = list.GetElement(n) as ISyncRef;
                        if (listReference != null)
                        {
                            FixReference(listReference);
                        }
                    }
                }
            }
        });
        // Second deferred pass: a task polls each update until the node belongs to a built group.
        // If that group is invalid and not yet handled by this loader, it then breaks impulse
        // loops one at a time.
        loadControl.OnLoaded((Worker)worker, delegate
        {
            ProtoFluxNode callRelayNode = (ProtoFluxNode)worker;
            callRelayNode.StartTask(async delegate
            {
                while (callRelayNode.Group == null || !callRelayNode.IsBuilt)
                {
                    await default(NextUpdate);
                }

                if (!callRelayNode.Group.IsValid && processedGroups.Add(callRelayNode.Group))
                {
                    UniLog.Log($"INVALID GROUP: {callRelayNode.Group}. ImpulseError: {callRelayNode.Group.LastImpulseFlowError}");
                    // Each reported loop is broken by inserting a CallRelay, or an AsyncCallRelay
                    // when the loop is async, on the offending impulse. Example: if A's impulse 0
                    // targets B, the chain becomes A to relay to B. The task then waits until
                    // RebuildCount changes, so LastImpulseFlowError describes the rebuilt group.
                    // The loop ends once the error is no longer an impulse loop.
                    while (callRelayNode.Group.LastImpulseFlowError is global::ProtoFlux.Core.ImpulseLoopError loop)
                    {
                        ProtoFluxNode protoFluxNode = callRelayNode.Group.Nodes.First((ProtoFluxNode n) => n.NodeInstance == loop.Node);
                        Slot slot = protoFluxNode.Slot.Parent.AddSlot("INJECTED CALL RELAY");
                        slot.CopyTransform(protoFluxNode.Slot);
                        ISyncRef impulse = protoFluxNode.GetImpulse(loop.ImpulseIndex);
                        ProtoFluxNode relayNode = (ProtoFluxNode)slot.AttachComponent(ProtoFluxHelper.GetBindingForNode(loop.IsAsync ? typeof(ExecutionNodes.AsyncCallRelay) : typeof(ExecutionNodes.CallRelay)));
                        relayNode.GetImpulse(0).Target = impulse.Target;
                        impulse.Target = relayNode;
                        int rebuildCount = callRelayNode.Group.RebuildCount;
                        while (callRelayNode.Group.RebuildCount == rebuildCount)
                        {
                            await default(NextUpdate);
                        }
                    }
                }
            });
        });

        // The worker itself is skipped, and a member counts as unmapped only when its name is not
        // a key of the saved dictionary.
        void addIfUnmapped(IWorldElement element, ElementType type)
        {
            if (!(element == worker) && !dict.ContainsKey(element.Name))
            {
                if (unmappedElements == null)
                {
                    unmappedElements = Pool.BorrowList<Element>();
                }
                unmappedElements.Add(new Element(element.Name, type));
            }
        }

        // Returns the legacy key recorded for a current member name, or the name unchanged when no
        // rename was recorded.
        string remap(string newName)
        {
            if (remappedElements == null)
            {
                return newName;
            }
            if (remappedElements.TryGetValue(newName, out var value))
            {
                return value;
            }
            return newName;
        }

        // Dictionary.Add throws if the same current name is recorded twice.
        void addRemappedElement(string newName, string oldName)
        {
            if (remappedElements == null)
            {
                remappedElements = Pool.BorrowDictionary<string, string>();
            }
            remappedElements.Add(newName, oldName);
        }

        // Records the rename, loads the member from the chosen legacy entry, and removes both from
        // their lists so neither is matched again. It needs both lists to exist, which holds in
        // the only path that calls it.
        void remapNormal(Element element, Element candidate)
        {
            addRemappedElement(element.name, candidate.name);
            ((ProtoFluxNode)worker).GetSyncMember(element.name).Load(dict[candidate.name], loadControl);
            candidates.Remove(candidate);
            unmappedElements.Remove(element);
        }
    }

    /// <summary>
    /// Repairs one impulse that holds a RefID but has no target. When the RefID names a node that
    /// is not an async operation, the Method string in the saved Data is matched to the
    /// longest-named node operation that IsValidCandidate accepts. When it names any other
    /// component, a SyncMethodProxy node stands in, calling a GlobalDelegate loaded from the saved
    /// data. In every case InjectStartAsyncTask runs afterwards, including for impulses that were
    /// already resolved.
    /// </summary>
    private static void FixImpulse(ProtoFluxNode node, ISyncRef impulse, DataTreeDictionary dict, LoadControl control)
    {
        if (impulse.Target == null && impulse.Value != RefID.Null)
        {
            IWorldElement objectOrNull  = impulse.World.ReferenceController.GetObjectOrNull(impulse.Value);
            if (objectOrNull is ProtoFluxNode protoFluxNode)
            {
                // Async operations are left untouched here. InjectStartAsyncTask, below, resolves
                // them through GetTargetAsyncOperation.
                if (!(protoFluxNode is IAsyncNodeOperation))
                {
                    string methodName = ((DataTreeDictionary)dict["Data"]).ExtractOrDefault<string>("Method", null);
                    if (methodName != null)
                    {
                        INodeOperation nodeOperation = null;
                        int longestNameLength = 0;
                        foreach (INodeOperation current in protoFluxNode.NodeOperations)
                        {
                            // Here the legacy method name is the element and the operation name is
                            // the candidate. On equal lengths, the first operation listed is kept.
                            // Example: method "Next" can match an operation named "Pulse" through
                            // the alias list in IsValidCandidate.
                            if (IsValidCandidate(methodName, current.Name) && (nodeOperation == null || current.Name.Length > longestNameLength))
                            {
                                nodeOperation = current;
                                longestNameLength = current.Name.Length;
                            }
                        }

                        if (nodeOperation != null)
                        {
                            impulse.Target = nodeOperation;
                        }
                        else
                        {
                            UniLog.Log($"FAILED TO REMAP IMPULSE {impulse.Name} on {node}\nRawTarget: {protoFluxNode}\nOperation: {methodName}");
                        }
                    }
                }
            }
            else if (objectOrNull is Component)
            {
                Slot slot = node.Slot.Parent.AddSlot("INJECTED SYNCMETHOD PROXY");
                ProtoFluxNode proxyNode = (ProtoFluxNode)slot.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(SyncMethodProxy)));
                GlobalDelegate<Action> globalDelegate = slot.AttachComponent<GlobalDelegate<Action>>();
                // With AssociateReferences switched off, loading the saved impulse data into the
                // delegate does not associate the saved IDs with this new member. The finally
                // block restores the flag even if Load throws, since control is shared by the
                // whole load.
                control.AssociateReferences = false;
                try
                {
                    globalDelegate.Delegate.Load(dict, control);
                }
                finally
                {
                    control.AssociateReferences = true;
                }

                proxyNode.GetGlobalRef(0).Target = globalDelegate;
                impulse.Target = proxyNode;
            }
        }

        InjectStartAsyncTask(node, impulse);
    }

    /// <summary>
    /// When the impulse leads to an async operation, a StartAsyncTask node is placed between them,
    /// so the chain runs from the impulse through the start node to the async operation. Otherwise
    /// nothing changes.
    /// </summary>
    public static void InjectStartAsyncTask(ProtoFluxNode node, ISyncRef impulse)
    {
        IAsyncNodeOperation targetAsyncOperation = GetTargetAsyncOperation(impulse);
        if (targetAsyncOperation == null)
        {
            return;
        }

        Slot slot = node.Slot.Parent.AddSlot("INJECTED START ASYNC TASK");
        slot.CopyTransform(node.Slot);
        ProtoFluxNode protoFluxNode = (ProtoFluxNode)slot.AttachComponent(ProtoFluxHelper.GetBindingForNode(ProtoFluxHelper.StartAsyncTask));
        ISyncRef nodeImpulse = protoFluxNode.NodeImpulses.First();
        nodeImpulse.Target = targetAsyncOperation;
        impulse.Target = protoFluxNode;
        UniLog.Log("Injected Start Async Task " + impulse.Name + " -> " + targetAsyncOperation.Name);
    }

    /// <summary>
    /// Checks the resolved target first. Only when the reference is unresolved does it look at the
    /// raw object its RefID names. It returns null in all other cases.
    /// </summary>
    public static IAsyncNodeOperation GetTargetAsyncOperation(ISyncRef impulse)
    {
        if (impulse.Target is IAsyncNodeOperation asyncNodeOperation)
        {
            return asyncNodeOperation;
        }

        if (impulse.Target == null && impulse.Value != RefID.Null)
        {
            IAsyncNodeOperation rawAsyncOperation = impulse.World.ReferenceController.GetObjectOrNull(impulse.Value) as IAsyncNodeOperation;
            if (rawAsyncOperation != null)
            {
                return rawAsyncOperation;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns T only when the given type is exactly IGlobalValueProxy&lt;T&gt;; a type that merely
    /// implements that interface gives null. The two helpers below follow the same rule for
    /// INodeObjectOutput&lt;T&gt; and INodeValueOutput&lt;T&gt;.
    /// </summary>
    public static Type ExtractGlobalProxyType(Type type)
    {
        if (!type.IsGenericType)
        {
            return null;
        }

        if (type.GetGenericTypeDefinition() != typeof(IGlobalValueProxy<>))
        {
            return null;
        }

        return type.GenericTypeArguments[0];
    }

    /// <summary>
    /// Value outputs are tried first. The result is null when the type is neither output interface.
    /// </summary>
    public static Type ExtractNodeOutputType(Type type)
    {
        return ExtractNodeValueOutputType(type) ?? ExtractNodeObjectOutputType(type);
    }

    public static Type ExtractNodeObjectOutputType(Type type)
    {
        if (!type.IsGenericType)
        {
            return null;
        }

        if (type.GetGenericTypeDefinition() != typeof(INodeObjectOutput<>))
        {
            return null;
        }

        return type.GenericTypeArguments[0];
    }

    public static Type ExtractNodeValueOutputType(Type type)
    {
        if (!type.IsGenericType)
        {
            return null;
        }

        if (type.GetGenericTypeDefinition() != typeof(INodeValueOutput<>))
        {
            return null;
        }

        return type.GenericTypeArguments[0];
    }

    /// <summary>
    /// Rewires a reference that kept a RefID but has no target, trying the cases below in order and
    /// stopping at the first that sets the target. Many cases add an adapter node on a new slot
    /// beside the reference's slot, with the transform copied. Missing objects and
    /// UnresolvedReference placeholders are left as they are. Exceptions are logged rather than
    /// thrown, so one reference that fails does not stop the remaining members.
    /// </summary>
    public static void FixReference(ISyncRef reference)
    {
        if (reference.Target != null)
        {
            return;
        }

        if (reference.Value == RefID.Null)
        {
            return;
        }

        IWorldElement objectOrNull = reference.World.ReferenceController.GetObjectOrNull(reference.Value);
        if (objectOrNull == null)
        {
            return;
        }

        if (objectOrNull is UnresolvedReference)
        {
            return;
        }

        try
        {
            // If the raw object is a node while an output is expected, setting its output directly
            // is tried first. When that set fails, the later cases work on the output instead of
            // the node.
            IWorldElement remappedOutput = GetRemappedOutput(reference, objectOrNull);
            if (remappedOutput != objectOrNull && reference.TrySet(remappedOutput))
            {
                return;
            }

            objectOrNull = remappedOutput;

            Slot slot = reference.FindNearestParent<Slot>();
            Type type = objectOrNull.GetType();
            Type valueOutputType = ExtractNodeValueOutputType(reference.TargetType);
            Type objectOutputType = ExtractNodeObjectOutputType(reference.TargetType);
            Type targetGenericDefinition = null;
            if (type.IsGenericType)
            {
                targetGenericDefinition = type.GetGenericTypeDefinition();
            }

            // A data model store is replaced by its root element.
            if (objectOrNull is IDataModelStore dataModelStore)
            {
                reference.TrySet(dataModelStore.RootDataModelElement);
                return;
            }
            else if (targetGenericDefinition == ProtoFluxHelper.GetBindingForNode(typeof(ValueSource<>)) || targetGenericDefinition == ProtoFluxHelper.GetBindingForNode(typeof(ObjectValueSource<>)))
            {
                Type fieldOutputType = ExtractNodeObjectOutputType(reference.TargetType);
                if (fieldOutputType.IsGenericType)
                {
                    Type outputGenericDefinition = fieldOutputType.GetGenericTypeDefinition();
                    if (outputGenericDefinition == typeof(IField<>) || outputGenericDefinition == typeof(IValue<>))
                    {
                        Slot fieldSourceSlot = slot.Parent.AddSlot("INJECTED FieldSource");
                        fieldSourceSlot.CopyTransform(slot);
                        ISource fieldSource = (ISource)fieldSourceSlot.AttachComponent(ProtoFluxHelper.GetSourceNode(fieldOutputType));
                        fieldSource.TrySetRootSource(((ISource)objectOrNull).RootSourceReference.Target);
                        reference.Target = fieldSource;
                        return;
                    }
                }
            }

            // When the reference expects a variable, slot and user sources get their own
            // as-variable adapters. Element sources, and any object exposing an
            // INodeObjectOutput<T>, go through InjectAsVariable, which returns false for element
            // types it cannot adapt so that the next case is tried.
            if (objectOutputType != null && objectOutputType.IsGenericType && objectOutputType.GetGenericTypeDefinition() == typeof(global::ProtoFlux.Runtimes.Execution.IVariable<,>))
            {
                if (type == ProtoFluxHelper.GetBindingForNode(typeof(SlotRefSource)))
                {
                    Slot referenceVariableSlot = slot.Parent.AddSlot("INJECTED ReferenceAsVariable");
                    referenceVariableSlot.CopyTransform(slot);
                    ProtoFluxNode referenceVariable = (ProtoFluxNode)referenceVariableSlot.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(ReferenceAsVariable<>)).MakeGenericType(typeof(Slot)));
                    referenceVariable.NodeInputs.First().Target = GetRemappedOutput(reference, objectOrNull);
                    reference.Target = referenceVariable;
                    return;
                }

                if (type == ProtoFluxHelper.GetBindingForNode(typeof(UserRefSource)))
                {
                    Slot userRefVariableSlot = slot.Parent.AddSlot("INJECTED UserRefAsVariable");
                    userRefVariableSlot.CopyTransform(slot);
                    ProtoFluxNode userRefVariable = (ProtoFluxNode)userRefVariableSlot.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(UserRefAsVariable)));
                    userRefVariable.NodeInputs.First().Target = GetRemappedOutput(reference, objectOrNull);
                    reference.Target = userRefVariable;
                    return;
                }

                if (targetGenericDefinition == ProtoFluxHelper.GetBindingForNode(typeof(ElementSource<>)))
                {
                    Type genericTypeArguments = type.GenericTypeArguments[0];
                    if (InjectAsVariable(reference, slot, genericTypeArguments, objectOrNull))
                    {
                        return;
                    }
                }

                foreach (Type item in type.EnumerateInterfacesRecursively())
                {
                    if (item.IsGenericType && item.GetGenericTypeDefinition() == typeof(INodeObjectOutput<>))
                    {
                        Type outputElementType = item.GenericTypeArguments[0];
                        if (InjectAsVariable(reference, slot, outputElementType, objectOrNull))
                        {
                            return;
                        }
                    }
                }
            }

            // A sync reference wanted as a RefID value is wrapped in a RefID source node.
            if (objectOrNull is ISyncRef && valueOutputType == typeof(RefID))
            {
                Slot refIdSourceSlot = slot.Parent.AddSlot("INJECTED FieldSource");
                refIdSourceSlot.CopyTransform(slot);
                ISource source = (ISource)refIdSourceSlot.AttachComponent(ProtoFluxHelper.GetSourceNode(typeof(RefID)));
                source.TrySetRootSource(objectOrNull);
                reference.Target = source;
                return;
            }
            else if (valueOutputType != null && objectOrNull is IField && ((IField)objectOrNull).ValueType == valueOutputType)
            {
                Slot valueSourceSlot = slot.Parent.AddSlot("INJECTED SOURCE");
                valueSourceSlot.CopyTransform(slot);
                UniLog.Log($"INJECTING source for reference {reference.Name} ({reference.TargetType}) on {reference.Parent.Name}");
                ISource valueSource = (ISource)valueSourceSlot.AttachComponent(ProtoFluxHelper.GetSourceNode(valueOutputType));
                valueSource.RootSourceReference.TrySet(objectOrNull);
                reference.Target = valueSource;
                return;
            }
            else if (objectOutputType != null && objectOrNull is IField && ((IField)objectOrNull).ValueType == objectOutputType)
            {
                Slot objectSourceSlot = slot.Parent.AddSlot("INJECTED SOURCE");
                objectSourceSlot.CopyTransform(slot);
                UniLog.Log($"INJECTING source for reference {reference.Name} ({reference.TargetType}) on {reference.Parent.Name}");
                ISource objectSource = (ISource)objectSourceSlot.AttachComponent(ProtoFluxHelper.GetSourceNode(objectOutputType));
                objectSource.RootSourceReference.TrySet(objectOrNull);
                reference.Target = objectSource;
                return;
            }
            else if (objectOrNull is ProtoFluxNode node)
            {
                Type variableInterface = node.NodeType.EnumerateInterfacesRecursively().FirstOrDefault(delegate (Type t)
                {
                    if (!t.IsGenericType)
                    {
                        return false;
                    }

                    if (t.GetGenericTypeDefinition() == typeof(global::ProtoFlux.Runtimes.Execution.IVariable<,>))
                    {
                        return true;
                    }

                    return false;
                });
                if (variableInterface != null)
                {
                    Slot relativeTo = reference.FindNearestParent<Slot>();
                    Slot proxySlot = relativeTo.Parent.AddSlot("INJECTED ReferenceToProxy");
                    proxySlot.CopyTransform(relativeTo);
                    Type proxyType = ProtoFluxHelper.GetBindingForNode(typeof(ExecutionNodes.ReferenceToOutput<>));
                    proxyType = proxyType.MakeGenericType(variableInterface);
                    Component component = proxySlot.AttachComponent(proxyType);
                    reference.Target = component;
                    ((ISyncRef)component.GetSyncMember("Reference")).TrySet(objectOrNull);
                    return;
                }
            }

            // Falling through every case leaves the reference unresolved and only logs it.
            UniLog.Log($"UNSUPPORTED RAW TARGET: " + objectOrNull?.ParentHierarchyToString() + $"\nRAW TARGET TYPE: {objectOrNull?.GetType()}\nREFERENCE: " + reference?.ParentHierarchyToString());
        }
        catch (Exception ex)
        {
            UniLog.Error($"EXCEPTION FIXING REFERENCE: {reference.ParentHierarchyToString()}\nRawTarget: {objectOrNull}\n{ex}", true);
        }
    }

    /// <summary>
    /// Maps a node to one of its outputs when the reference wants an output. A node with a single
    /// output gives that output; otherwise a member named "Output" is used. In every other case the
    /// raw object is returned unchanged, including non-node objects, objects that already are
    /// outputs, and references not typed as INodeValueOutput&lt;T&gt; or
    /// INodeObjectOutput&lt;T&gt;.
    /// </summary>
    private static IWorldElement GetRemappedOutput(ISyncRef reference, IWorldElement rawTarget)
    {
        if (!(rawTarget is ProtoFluxNode protoFluxNode))
        {
            return rawTarget;
        }

        if (!typeof(INodeOutput).IsAssignableFrom(reference.TargetType))
        {
            return rawTarget;
        }

        if (rawTarget is INodeOutput)
        {
            return rawTarget;
        }

        if (ExtractNodeOutputType(reference.TargetType) == null)
        {
            return rawTarget;
        }

        if (protoFluxNode.NodeOutputCount == 1)
        {
            return protoFluxNode.NodeOutputs.First();
        }

        if (protoFluxNode.GetSyncMember("Output") != null)
        {
            return protoFluxNode.GetSyncMember("Output");
        }

        UniLog.Log("UNABLE TO DETERMINE NODE OUTPUT. " + string.Join(", ", protoFluxNode.NodeOutputs.Select((INodeOutput o) => o.Name)));
        return rawTarget;
    }

    /// <summary>
    /// Adds the variable adapter matching the element type. UserRef, ISyncRef&lt;User&gt;,
    /// SyncRef&lt;T&gt;, and IValue&lt;T&gt; or IField&lt;T&gt; each get their own node, whose
    /// first input takes the raw object. For any other type it returns false and changes nothing.
    /// </summary>
    private static bool InjectAsVariable(ISyncRef reference, Slot targetSlot, Type elementType, IWorldElement rawTarget)
    {
        UniLog.Log($"ElementSource: {elementType}");
        if (elementType == typeof(UserRef))
        {
            Slot userRefVariableSlot = targetSlot.Parent.AddSlot("INJECTED UserRefAsVariable");
            userRefVariableSlot.CopyTransform(targetSlot);
            ProtoFluxNode userRefVariable = (ProtoFluxNode)userRefVariableSlot.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(UserRefAsVariable)));
            userRefVariable.NodeInputs.First().Target = rawTarget;
            reference.Target = userRefVariable;
            return true;
        }

        if (elementType == typeof(ISyncRef<User>))
        {
            Slot userVariableSlot = targetSlot.Parent.AddSlot("INJECTED ReferenceAsVariable");
            userVariableSlot.CopyTransform(targetSlot);
            ProtoFluxNode userVariable = (ProtoFluxNode)userVariableSlot.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(ReferenceInterfaceAsVariable<User>)));
            userVariable.NodeInputs.First().Target = rawTarget;
            reference.Target = userVariable;
            return true;
        }

        if (elementType.IsGenericType)
        {
            Type genericDefinition = elementType.GetGenericTypeDefinition();
            if (genericDefinition == typeof(SyncRef<>))
            {
                Type refType = elementType.GenericTypeArguments[0];
                Slot referenceVariableSlot = targetSlot.Parent.AddSlot("INJECTED ReferenceAsVariable");
                referenceVariableSlot.CopyTransform(targetSlot);
                ProtoFluxNode referenceVariable = (ProtoFluxNode)referenceVariableSlot.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(ReferenceAsVariable<>)).MakeGenericType(refType));
                referenceVariable.NodeInputs.First().Target = rawTarget;
                reference.Target = referenceVariable;
                return true;
            }

            if (genericDefinition == typeof(IValue<>) || genericDefinition == typeof(IField<>))
            {
                Type valueType = elementType.GenericTypeArguments[0];
                Slot fieldVariableSlot = targetSlot.Parent.AddSlot("INJECTED FieldAsVariable");
                fieldVariableSlot.CopyTransform(targetSlot);
                ProtoFluxNode fieldVariable = (ProtoFluxNode)fieldVariableSlot.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(FieldAsVariable<>)).MakeGenericType(valueType));
                fieldVariable.NodeInputs.First().Target = rawTarget;
                reference.Target = fieldVariable;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Decides whether this loader claims a saved type. Names containing "ProtoFlux", and the
    /// DefaultUserScale type in the CommonAvatar namespace, are declined. Otherwise the bare name
    /// is claimed when LegacyProtoFluxMapping maps it, or when it is suppressed, so that FindType
    /// can turn it into void.
    /// </summary>
    bool IWorkerLoader.CanLoad(WorkerSaveLoad.WorkerData data)
    {
        if (data.workerTypename.Contains("ProtoFlux"))
        {
            return false;
        }

        if (data.workerTypename.Contains("DefaultUserScale") && data.workerTypename.Contains("FenrefenEngine.CommonAvatar"))
        {
            return false;
        }

        SplitName(data.workerTypename, out var name, out var _, out var _);
        if (!LegacyProtoFluxMapping.ShouldMap(name))
        {
            return LegacyProtoFluxMapping.ShouldSupress(name);
        }

        return true;
    }

    /// <summary>
    /// Turns a legacy type name into a current node type. The string is rewritten first, then
    /// checked for suppression and version-specific renames. Cast nodes are built by hand, and
    /// every other name goes through ProtoFluxHelper.MapNode. Null means no type could be found;
    /// typeof(void) marks a suppressed node.
    /// </summary>
    Type IWorkerLoader.FindType(WorkerSaveLoad.WorkerData data, LoadControl loadControl)
    {
        string name;
        string typeName = data.workerTypename;
        typeName = typeName.Replace("ToolTip", "Tool").Replace("Tooltip", "Tool");
        // Each replacement is guarded so names already in the X form are not rewritten again, and
        // each guard sees the result of the step before. Example: "Add_Color" skips the ".color"
        // step and becomes "Add_ColorX" in the second step. The third step then finds no
        // lower-case "color" to replace.
        if (upgradeColorX)
        {
            if (!typeName.Contains(".colorX"))
            {
                typeName = typeName.Replace(".color", ".colorX");
            }

            if (!typeName.Contains("ColorX"))
            {
                typeName = typeName.Replace("Color", "ColorX");
            }

            if (!typeName.Contains("colorX"))
            {
                typeName = typeName.Replace("color", "colorX");
            }
        }

        // Integer rounding nodes, and casts from float or double to int, are redirected to their
        // Legacy variants. For example, "Cast_float_To_int" becomes "Legacy_Cast_float_To_int".
        typeName = typeName.Replace("RoundToInt", "LegacyRoundToInt").Replace("CeilToInt", "LegacyCeilToInt").Replace("FloorToInt", "LegacyFloorToInt");
        if (typeName.Contains("Cast_float") || typeName.Contains("Cast_double"))
        {
            if (typeName.Contains("_To_int"))
            {
                typeName = typeName.Replace("Cast", "Legacy_Cast");
            }
        }

        SplitName(typeName, out name, out var genericParams, out var @namespace);
        if (LegacyProtoFluxMapping.ShouldSupress(name))
        {
            return typeof(void);
        }

        // These renames apply only when loadControl reports legacy version 0 for a matching type
        // name. In that case, non-Multi XNOR nodes load as XOR, and IsUserPresent loads as
        // IsUserPresentInWorld.
        if (name.StartsWith("XNOR_") && !name.Contains("Multi") && loadControl.GetLegacyTypeVersion((string n) => n.Contains(name)) == 0)
        {
            name = name.Replace("XNOR_", "XOR_");
        }

        if (name == "IsUserPresent" && loadControl.GetLegacyTypeVersion((string n) => n.Contains(name)) == 0)
        {
            name = "IsUserPresentInWorld";
        }

        // CastClass carries two generic arguments, input first and output second. After SplitName,
        // the text "A, a],[B, b" splits on "],[" into "A, a" and "B, b", and each part is decoded
        // as a type.
        if (name == "CastClass")
        {
            string[] genericArgs = genericParams.Split(new string[1] { "],[" }, StringSplitOptions.RemoveEmptyEntries);
            if (genericArgs.Length != 2)
            {
                throw new Exception("Unsupported number of generic parameters for CastClass: " + genericParams);
            }

            Type type = loadControl.World.Types.DecodeLegacyType(genericArgs[0]);
            Type outputType = loadControl.World.Types.DecodeLegacyType(genericArgs[1]);
            if (type == null)
            {
                UniLog.Warning("UNSUPPORTED INPUT class type: " + genericArgs[0]);
                return null;
            }

            if (outputType == null)
            {
                UniLog.Warning("UNSUPPORTED INPUT class type: " + genericArgs[1]);
                return null;
            }

            // A cast to object uses a value-to-object node for enums and unmanaged types, and a
            // nullable-to-object node for nullable types. Every other pair becomes an ObjectCast
            // from input to output.
            if (outputType == typeof(object))
            {
                if (type.IsEnum || ProtoFluxReflection.IsUnmanaged(type))
                {
                    return ProtoFluxHelper.GetBindingForNode(typeof(ValueToObjectCast<>)).MakeGenericType(type);
                }

                if (ProtoFluxReflection.IsNullable(type))
                {
                    return ProtoFluxHelper.GetBindingForNode(typeof(NullableToObjectCast<>).MakeGenericType(Nullable.GetUnderlyingType(type)));
                }
            }

            return ProtoFluxHelper.GetBindingForNode(typeof(ObjectCast<,>)).MakeGenericType(type, outputType);
        }

        // "Cast_X_To_object" names carry the source type inside the name, and the middle part is
        // resolved through ExtractBakedInType.
        if (name.StartsWith("Cast_") && name.EndsWith("_To_object"))
        {
            Type sourceType = ExtractBakedInType(name.Replace("Cast_", "").Replace("_To_object", ""));
            if (sourceType.IsValueType)
            {
                if (ProtoFluxReflection.IsUnmanaged(sourceType))
                {
                    return ProtoFluxHelper.GetBindingForNode(typeof(ValueToObjectCast<>)).MakeGenericType(sourceType);
                }

                if (sourceType.IsNullable())
                {
                    return ProtoFluxHelper.GetBindingForNode(typeof(NullableToObjectCast<>).MakeGenericType(Nullable.GetUnderlyingType(sourceType)));
                }

                UniLog.Log($"UNSUPPORTED TO OBJECT CAST SOURCE TYPE. Name: {name} Generic: {genericParams} Namespace: {@namespace}, GenericArg: {sourceType}");
                return null;
            }

            return ProtoFluxHelper.GetBindingForNode(typeof(ObjectCast<,>)).MakeGenericType(sourceType, typeof(object));
        }

        // All other names are mapped by name and namespace. A generic mapping is closed with
        // MakeGenericType, and any exception from that step is logged and yields null.
        ProtoFluxTypeMapping protoFluxTypeMapping = ProtoFluxHelper.MapNode(name, @namespace);
        if (protoFluxTypeMapping.IsNull)
        {
            UniLog.Log($"MISSING MAPPING. Name: {name} Generic: {genericParams} Namespace: {@namespace}");
            return null;
        }

        try
        {
            if (protoFluxTypeMapping.IsGenericDefinition)
            {
                protoFluxTypeMapping = (ProtoFluxTypeMapping)MakeGenericType(protoFluxTypeMapping, name, genericParams, loadControl);
            }
        }
        catch (Exception ex)
        {
            UniLog.Log($"INVALID GENERICS EXCEPTION. Name: {name}. BaseType: {protoFluxTypeMapping}. GenericParams: {genericParams}\nException: {ex}");
            return null;
        }

        // Equality and inequality nodes on floatQ or doubleQ are swapped for the matching
        // approximate-comparison nodes.
        Type nodeType = protoFluxTypeMapping.GetNodeType();
        if (nodeType == floatQEqualsBinding)
        {
            return ProtoFluxHelper.GetBindingForNode(typeof(Approximately_FloatQ));
        }

        if (nodeType == doubleQEqualsBinding)
        {
            return ProtoFluxHelper.GetBindingForNode(typeof(Approximately_DoubleQ));
        }

        if (nodeType == floatQNotEqualsBinding)
        {
            return ProtoFluxHelper.GetBindingForNode(typeof(ApproximatelyNot_FloatQ));
        }

        if (nodeType == doubleQNotEqualsBinding)
        {
            return ProtoFluxHelper.GetBindingForNode(typeof(ApproximatelyNot_DoubleQ));
        }

        return nodeType;
    }

    /// <summary>
    /// Picks the type argument for a generic mapping: the decoded legacy generic parameter when
    /// there is one, otherwise a primitive named inside the node name. A decoded IValue&lt;User&gt;
    /// becomes ISyncRef&lt;User&gt;, and IValue&lt;T&gt; of a world-element type becomes
    /// SyncRef&lt;T&gt;, which are the element types InjectAsVariable adapts. If neither source
    /// yields a type, the open node type is logged and returned.
    /// </summary>
    public Type MakeGenericType(ProtoFluxTypeMapping mapping, string name, string genericParams, LoadControl control)
    {
        Type type = null;
        if (genericParams != null)
        {
            type = control.World.Types.DecodeLegacyType(genericParams);
            if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IValue<>))
            {
                Type valueType = type.GetGenericArguments()[0];
                if (valueType == typeof(User))
                {
                    type = typeof(ISyncRef<User>);
                }
                else if (typeof(IWorldElement).IsAssignableFrom(valueType))
                {
                    type = typeof(SyncRef<>).MakeGenericType(valueType);
                }
            }

            if (type != null)
            {
                return mapping.MakeGenericType(type);
            }
        }

        Type bakedInType = ExtractBakedInType(name);
        if (bakedInType != null)
        {
            return mapping.MakeGenericType(bakedInType);
        }

        UniLog.Log($"INVALID GENERICS. Name: {name}. Mapper: {mapping}.\nGenericParams: {genericParams}. Type: {type}");
        return mapping.GetNodeType();
    }

    /// <summary>
    /// Returns the first primitive, longest name first, whose lower-case name starts or ends the
    /// lower-cased node name, or whose capitalized name appears in the node name. Example: for
    /// "Add_Float", "add_float" ends with "float", so a primitive named float would match. Returns
    /// null when none does.
    /// </summary>
    public static Type ExtractBakedInType(string name)
    {
        string lowerName = name.ToLower();
        for (int i = 0; i < primitives.Count; i++)
        {
            if (lowerName.StartsWith(primitives[i].lowerCaseName) || lowerName.EndsWith(primitives[i].lowerCaseName) || name.Contains(primitives[i].capitalizedName))
            {
                return primitives[i].type;
            }
        }

        return null;
    }

    /// <summary>
    /// Splits a legacy type name into namespace, bare name, and the text inside the outer brackets
    /// of its generic arguments. Example: for "Ns.Sub.Name`1[[Arg, Asm]]", skipping the backtick
    /// and one arity digit leaves "[[Arg, Asm]]", and trimming two characters from each end gives
    /// "Arg, Asm". "Ns.Sub.Name" then splits at its last dot into "Ns.Sub" and "Name". The arity
    /// must be one digit, and the name must contain a dot or Substring throws.
    /// </summary>
    public static void SplitName(string fullName, out string name, out string genericParams, out string @namespace)
    {
        int backtickIndex = fullName.IndexOf('`');
        if (backtickIndex >= 0)
        {
            genericParams = fullName.Substring(backtickIndex + 2);
            genericParams = genericParams.Substring(2, genericParams.Length - 4);
            fullName = fullName.Substring(0, backtickIndex);
        }
        else
        {
            genericParams = null;
        }

        int lastDotIndex = fullName.LastIndexOf('.');
        @namespace = fullName.Substring(0, lastDotIndex);
        name = fullName.Substring(lastDotIndex + 1);
    }

    /// <summary>
    /// Vetoes the one pairing, FormatProvider with Str, that the one-to-one fallback in LoadWorker
    /// would otherwise make.
    /// </summary>
    private static bool ExplicitlyRejectCandidate(Element element, Element candidate)
    {
        if (element.name == "FormatProvider" && candidate.name == "Str")
        {
            return true;
        }

        return false;
    }

    private static bool IsValidCandidate(Element element, Element candidate)
    {
        return IsValidCandidate(element.name, candidate.name);
    }

    /// <summary>
    /// Decides whether two member names refer to the same thing. In LoadWorker the element is the
    /// current member and the candidate is the legacy key; in FixImpulse they are the saved method
    /// name and an operation name. Names match when equal, when the longer starts or ends with the
    /// shorter, through the alias pairs below, or case-insensitively once "uri" is read as "url".
    /// </summary>
    private static bool IsValidCandidate(string element, string candidate)
    {
        if (element == candidate)
        {
            return true;
        }

        if (element.Length > candidate.Length)
        {
            if (element.StartsWith(candidate))
            {
                return true;
            }

            if (element.EndsWith(candidate))
            {
                return true;
            }
        }

        if (candidate.Length > element.Length)
        {
            if (candidate.StartsWith(element))
            {
                return true;
            }

            if (candidate.EndsWith(element))
            {
                return true;
            }
        }

        // Alias pairs are checked with the roles exactly as written. An element named "Next"
        // returns here, so it matches only "OnDone", "Pulse" or "Impulse" and never reaches the
        // later checks, including the uri and url comparison.
        if (element == "Next")
        {
            return candidate == "OnDone" || candidate == "Pulse" || candidate == "Impulse";
        }

        if (candidate == "Operands")
        {
            return element == "Inputs";
        }

        if (candidate == "DelayTime")
        {
            return element == "DelaySeconds";
        }

        if (candidate == "Delay")
        {
            return element == "Duration";
        }

        if (candidate == "Node" && element == "Side")
        {
            return true;
        }

        if (candidate == "VariableName" && element == "Path")
        {
            return true;
        }

        if (candidate == "OnRead" || candidate == "OnWritten")
        {
            if (element == "OnDone")
            {
                return true;
            }
        }

        if (candidate == "OnReadRequest" || candidate == "OnWriteRequest")
        {
            if (element == "OnRequest")
            {
                return true;
            }
        }

        if (candidate == "Tool" && element == "Tooltip")
        {
            return true;
        }

        string lowerElement = element.ToLower();
        string lowerCandidate = candidate.ToLower();
        // Example: "SourceURI" and "SourceUrl" both become "sourceurl", so they match.
        if (lowerElement.Replace("uri", "url") == lowerCandidate.Replace("uri", "url"))
        {
            return true;
        }

        return false;
    }
}
