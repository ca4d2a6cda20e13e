using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Represents a control unit for controlling worker loading
/// </summary>
public class LoadControl
{
    /// <summary>
    /// The world that's currently being loaded
    /// </summary>
    public World World { get; private set; }
    
    /// <summary>
    /// Resonite version that is being loaded
    /// </summary>
    public VersionNumber AppVersion { get; private set; }

    /// <summary>
    /// Indexed by the integer written for each saved type, in the order the type list was read;
    /// entries whose type failed to decode stay in place as TypeData with a null type so later
    /// indices still line up.
    /// </summary>
    private List<TypeData> types;
    /// <summary>
    /// Keyed by the decoded type; several saved typenames can map to one type, in which case the
    /// highest version wins.
    /// </summary>
    private Dictionary<Type, int> typeVersions;
    private Dictionary<string, int> legacyTypeVersions;
    /// <summary>
    /// Null until LoadFeatureFlags runs, so GetFeatureFlag reports every flag as unregistered
    /// before that.
    /// </summary>
    private Dictionary<string, int> featureFlags;
    
    /// <summary>
    /// All registered feature flags (<see cref="WorldHeader.RegisteredFeatureFlags"/>) and their respective values (<see cref="WorldHeader.FeatureFlagValues"/>)
    /// </summary>
    public IReadOnlyDictionary<string, int> FeatureFlags => featureFlags;
    
    /// <summary>
    /// Description of the resource this world is from before being loaded -- might be <c>null</c> if unknown
    /// </summary>
    public IRecord SourceRecord { get; private set; }

    /// <summary>
    /// Target that is used to schedule the loaded element. This must be set before any loading is done.
    /// </summary>
    public IWorldElement LoadRoot { get; private set; }
    
    /// <summary>
    /// Slot that <see cref="LoadRoot"/> belongs to
    /// </summary>
    public Slot LoadRootSlot => LoadRoot as Slot ?? (LoadRoot as World)?.RootSlot;

    /// <summary>
    /// Translator that is used to resolve references during load, must be provided when this load control is being constructed
    /// </summary>
    public ReferenceTranslator ReferenceTranslator { get; private set; }
    
    /// <summary>
    /// Optional filter that is used to determine if a type is allowed to be loaded or not
    /// </summary>
    /// <remarks>Set to null to allow all types</remarks>
    public Predicate<Type> TypeFilter { get; private set; }
    
    /// <summary>
    /// Determines if this load control is operating in legacy type management mode (type replacements)
    /// </summary>
    public bool LegacyTypes { get; private set; }
    
    /// <summary>
    /// Allows you to pass additional data into the load process. Useful for worker constructors.
    /// </summary>
    public object CustomLoadData { get; private set; }
    
    /// <summary>
    /// Allows you to pass additional data into the load process. Useful for worker constructors.
    /// </summary>
    /// <param name="data">The data you wish to pass into the load process</param>
    public void SetCustomLoadData(object data)
    {
        CustomLoadData = data;
    }
    
    /// <summary>
    /// Clears the added data.
    /// </summary>
    public void ClearCustomLoadData()
    {
        CustomLoadData = null;
    }

    /// <summary>
    /// Determines if loaded references get associated with the identifiers they were saved with
    /// </summary>
    public bool AssociateReferences = true;
    
    /// <summary>
    /// Creates a new LoadControl
    /// </summary>
    /// <param name="world">World to read the elements into</param>
    /// <param name="refTranslator">Reference translator to use for loading</param>
    /// <param name="appVersion">The application version load control is initialized with</param>
    /// <param name="sourceRecord">Description of the resource this world is from before being loaded -- might be null if unknown</param>
    /// <param name="typeFilter">Type filter that should be used during load</param>
    public LoadControl(World world, ReferenceTranslator refTranslator, VersionNumber appVersion, IRecord sourceRecord = null, Predicate<Type> typeFilter = null)
    {
        World = world;
        AppVersion = appVersion;
        ReferenceTranslator = refTranslator;
        TypeFilter = typeFilter;
        SourceRecord = sourceRecord;
        UniLog.Log($"Source record: {SourceRecord}");
    }

    /// <summary>
    /// Sets the load root for this load control, can only be done once
    /// </summary>
    /// <param name="element">Root to schedule the load of this world to</param>
    public void SetLoadRoot(IWorldElement element)
    {
        // Throws on a second call, so the load root cannot be swapped partway through a load.
        if (LoadRoot != null)
            throw new InvalidOperationException("LoadRoot was already set");
        LoadRoot = element;
    }

    /// <summary>
    /// Checks if a type is allowed to be loaded
    /// </summary>
    /// <param name="type">Type to check</param>
    /// <returns>True if it should be loaded</returns>
    public bool AllowType(Type type)
    {
        // A null filter lets every type through.
        return TypeFilter?.Invoke(type) ?? true;
    }

    /// <summary>
    /// Special loaders can be overriden in custom LoadControl to load special Worker data (eg. Legacy systems)
    /// </summary>
    private List<IWorkerLoader> customWorkerLoaders = new List<IWorkerLoader>();
    
    /// <summary>
    /// Default worker loader, which just creates a worker of the type specified by the given WorkerData
    /// </summary>
    private DefaultWorkerLoader defaultLoader = new DefaultWorkerLoader();

    /// <summary>
    /// Custom loaders are asked in the order they were added and the first one that accepts wins;
    /// the default loader is used only when none accepts.
    /// </summary>
    internal IWorkerLoader FindLoader(WorkerSaveLoad.WorkerData data)
    {
        foreach (var loader in customWorkerLoaders)
        {
            var loaderType = loader.CanLoad(data);
            if (loaderType)
                return loader;
        }
        
        return defaultLoader;
    }    
    
        /// <summary>
        /// Decodes a type from a previously saved node
        /// </summary>
        /// <param name="node">Node to decode type from</param>
        /// <returns>Decoded type, may return null</returns>
        public TypeData DecodeType(DataTreeNode node)
        {
            if (node == null)
                return default;

            // Legacy mode stores the full typename in each node instead of an index into the type
            // table.
            if (LegacyTypes)
            {
                string typename;

                typename = node.LoadString();
                if (string.IsNullOrEmpty(typename))
                    // VERY IMPORTANT!
                    // Do NOT return TypeData(null). Existing games depend on a null TypeData being returned as default(struct)
                    // TypeData.Type is used a lot and throwing a null exception will most probably break a lot of things
                    // eg... personal cloud home, avatar spawn points...
                    return default;

                // Saves made before the ColorManagement flag existed get their legacy color
                // typename rewritten to colorX before decoding.
                if (!GetFeatureFlag("ColorManagement").HasValue)
                {
                    typename = typename.Replace(TypeManager.LegacyMatchColor, "Elements.Core.colorX");
                }

                return new TypeData(World.Types.DecodeLegacyType(typename), typename);
            }

            // A negative index marks a saved null type; a non-negative index must fall within the
            // loaded type table.
            int index = node.LoadInt();
            if (index >= 0)
            {
                return types[index];
            }
            // VERY IMPORTANT!
            // Do NOT return TypeData(null). Existing games depend on a null TypeData being returned as default(struct)
            // TypeData.Type is used a lot and throwing a null exception will most probably break a lot of things
            // eg... personal cloud home, avatar spawn points...
            return default;
        }

        /// <summary>
        /// Associates local reference with reference read for it
        /// </summary>
        /// <param name="localReference">Local reference</param>
        /// <param name="globalReference">Reference that was read for it</param>
        /// <param name="isAdditionalReference">Only associate this reference if the object has no association at all. If it has any assocation (not only with this GUID), don't associate the new GUID!</param>
        public void AssociateReference(RefID localReference, DataTreeNode globalReference, bool isAdditionalReference = false)
        {
            if (localReference == RefID.Null)
                return;

            // When association is turned off, saved identifiers are dropped and the loaded
            // references keep only their local IDs.
            if (!AssociateReferences)
                return;
            try
            {
                // A node that does not parse as a Guid throws ArgumentException (FormatException
                // derives from it) and is skipped; a node that is not a DataTreeValue throws
                // InvalidCastException, which is not caught.
                DataTreeValue dataNode = (DataTreeValue)globalReference;
                Guid value = new Guid(dataNode.Extract<string>());
                ReferenceTranslator.Associate(localReference, value, isAdditionalReference);
            }
            catch (ArgumentException)
            {
                // Do nothing, invalid ID, maybe an old world
            }
        }

        /// <summary>
        /// Requests a reference to be resolved for an <see cref="ISyncRef"/>
        /// </summary>
        /// <param name="globalReference">Reference in the saved file (global reference)</param>
        /// <param name="requestee">SyncRef to be written to when the reference is resolved</param>
        public void RequestReference(DataTreeNode globalReference, ISyncRef requestee)
        {
            // A null value writes RefID.Null at once; otherwise the requestee is filled in when
            // the translator resolves the Guid.
            if (globalReference is DataTreeValue value)
            {
                if (value.IsNull)
                {
                    requestee.Value = RefID.Null;
                    return;
                }
                
                Guid globalRef = new Guid(value.Extract<string>());
                ReferenceTranslator.Request(globalRef, requestee);
                return;
            }
            
            // The dictionary form is unwrapped through its Target child; a dictionary without
            // Target leaves the requestee untouched.
            if (globalReference is DataTreeDictionary dict)
            {
                var target = dict.TryGetNode("Target");
                if (target != null)
                {
                    RequestReference(target, requestee);
                }
            }
        }


        /// <summary>
        /// Tries loading the version of the engine the save was made with
        /// </summary>
        /// <param name="dict">Dictionary containing the version number</param>
        public void TryLoadVersion(DataTreeDictionary dict)
        {
            string version = null;
            // The VersionNumber key takes precedence; older saves store the version under some key
            // ending in " Version".
            var newNode = dict.TryGetNode("VersionNumber");
            if (newNode != null)
            {
                version = newNode.LoadString();
            }
            else // Otherwise, load old version
            {
                var node = dict.Children.FirstOrDefault(k => k.Key.EndsWith(" Version")).Value;
                if (node != null)
                {
                    version = node.LoadString();
                    // For example "Beta 2024.1.2 " becomes "2024.1.2" before parsing.
                    version = version.Replace("Beta ", "").Trim();
                }
            }

            if (version != null)
            {
                try
                {
                    // On a parse failure AppVersion keeps the value passed to the constructor.
                    AppVersion = VersionNumber.Parse(version);
                }
                catch (FormatException fe)
                {
                    UniLog.Warning($"Invalid version string: {version}\n{fe}");
                    return;
                }
            }
        }

        /// <summary>
        /// Loads the types from a saved dictionary and a saved map of type versions
        /// </summary>
        /// <param name="typeList">Dictionary containing all the type for this object</param>
        /// <param name="versionsDict">Dictionary containing a map of type versions with typenames as keys</param>
        public void LoadTypeData(DataTreeList typeList, DataTreeDictionary versionsDict)
        {
            if (typeList != null)
            {
                // Types are appended, so calling this more than once extends the same index table.
                if (types == null)
                    types = new List<TypeData>();

                foreach (DataTreeNode node in typeList)
                {
                    string typename = node.LoadString();
                    Type type = World.Types.DecodeType(typename);
                    if (type == null)
                    {
                        UniLog.Warning("Failed to decode type: " + typename);
                    }
                    else if (!type.IsValidGenericType())
                    {
                        // Try replacing incompatible type
                        type = WorkerInitializer.ResolveReplacement(type, AppVersion, FeatureFlags);
                        // We check again, if the type is still incompatible - reject it
                        if (!type.IsValidGenericType())
                        {
                            UniLog.Warning("Loaded type is not valid generic instance: " + type);
                            // The entry is still added with a null type to keep the indices
                            // aligned.
                            type = null;
                        }
                    }

                    types.Add(new TypeData(type, typename));
                }
            }

            if (versionsDict != null)
            {
                if (typeVersions == null)
                    typeVersions = new Dictionary<Type, int>();

                foreach (KeyValuePair<string, DataTreeNode> pair in versionsDict.Children)
                {
                    Type type = LegacyTypes ? World.Types.DecodeLegacyType(pair.Key) : World.Types.DecodeType(pair.Key);
                    int version = pair.Value.LoadInt();
                    
                    // Handle legacy
                    legacyTypeVersions ??= new Dictionary<string, int>();
                    // Recorded under the raw key even when the type can't be decoded; a duplicate
                    // key throws.
                    legacyTypeVersions.Add(pair.Key, version);
                    
                    // Undecodable typenames get only a legacy entry.
                    if(type == null)
                        continue;
                    
                    if (typeVersions.TryGetValue(type, out var existingVersion))
                    {
                        UniLog.Warning(
                            "Version table contains multiple typenames that map to the same type. This usually means that a type has been mapped to another version. Highest version is going to be used. Loaders should take care to distinguish the version.\n" +
                            $"Conflicting typename: {pair.Key}. Type: {type} Existing version: {existingVersion}. New Version: {version}");
                        if (version > existingVersion)
                        {
                            typeVersions[type] = version;
                        }
                    }
                    else
                    {
                        typeVersions.Add(type, version);
                    }
                }
            }
        }

        /// <summary>
        /// Loads feature flags from a dictionary
        /// </summary>
        /// <param name="dict">DataTreeDictionary containing the names and values of the features that were registered when the save was made</param>
        public void LoadFeatureFlags(DataTreeDictionary dict)
        {
            // Handle across multiple loads
            featureFlags ??= new Dictionary<string, int>();

            foreach (KeyValuePair<string, DataTreeNode> pair in dict.Children)
            {
                var featureTag = pair.Key;
                var featureValue = pair.Value.LoadInt();
                // Dictionary.Add throws if the same flag shows up again across repeated loads.
                featureFlags.Add(featureTag, featureValue);
                UniLog.Log($"FeatureFlag: {featureTag} = {featureValue}");
            }
        }

        /// <summary>
        /// Initializes the legacy worker loaders. Must be called after LoadTypeData and LoadFeatureFlags.
        /// </summary>
        public void InitializeLoaders()
        {
            if (!GetFeatureFlag("ProtoFlux").HasValue)
            {
                UniLog.Log("Adding legacy content ProtoFlux loader");
                // The second argument is true when the save predates ColorManagement.
                customWorkerLoaders.Add(new LegacyProtoFluxLoader(World.Engine, !GetFeatureFlag("ColorManagement").HasValue));
            }
           
            if (!GetFeatureFlag("PhotonDust").HasValue)
            {
                UniLog.Log("Adding legacy content PhotonDust loader");
                customWorkerLoaders.Add(new LegacyPhotonDustLoader(World));
            }

            if (!GetFeatureFlag("TypeManagement").HasValue)
            {
                // Saves without TypeManagement switch DecodeType to reading typenames instead of
                // indices.
                LegacyTypes = true;
            }
        }

        /// <summary>
        /// Gets the version of a particular type, 0 being the default version
        /// </summary>
        /// <typeparam name="T">Type that you want to get the version for</typeparam>
        /// <returns>The version of the type, in the context of the record being loaded -- or 0 default type version</returns>
        public int GetTypeVersion<T>()
        {
            return GetTypeVersion(typeof(T));
        }

        /// <summary>
        /// Returns 0 for a type that isn't in the version table, or when no table was loaded.
        /// </summary>
        public int GetTypeVersion(Type type)
        {
            if (typeVersions == null)
                return 0;

            if (typeVersions.TryGetValue(type, out var version)) return version;

            return 0;
        }

        /// <summary>
        /// Returns the version of the first typename that matches the filter, following dictionary
        /// enumeration order, or 0 if nothing matches.
        /// </summary>
        public int GetLegacyTypeVersion(Predicate<string> filter)
        {
            if (legacyTypeVersions == null)
                return 0;


            foreach (var (tn, v) in legacyTypeVersions)
            {
                if (filter(tn))
                {
                    return v;
                }
            }

            return 0;
        }
        
        /// <summary>
        /// Gets a feature flag by its name represented as a string.
        /// </summary>
        /// <remarks>Feature flags are registered in <see cref="WorldHeader.RegisteredFeatureFlags"/> list where each string is a name of the feature.</remarks>
        /// <param name="feature">Name of the registered feature flag (case-sensitive)</param>
        /// <returns>Value of the feature flag (<see cref="WorldHeader.FeatureFlagValues"/>), <c>null</c> if not registered.</returns>
        public int? GetFeatureFlag(string feature)
        {
            if (featureFlags == null)
                return null;

            return featureFlags.TryGetValue(feature, out var version) ? version : null;
        }

        /// <summary>
        /// Generates a human-readable report of unresolved references
        /// </summary>
        /// <returns>The report</returns>
        public string GenerateUnresolvedReferencesReport()
        {
            StringBuilder bld = new StringBuilder();
            var requests = ReferenceTranslator.GetUnresolvedRequests();
            bld.AppendLine($"Unresolved count: {requests.Count}");
            foreach(var pair in requests)
            {
                bld.AppendLine($"\t{pair.Key} ({pair.Value.Count})");
                foreach(var requestee in pair.Value)
                {
                    bld.AppendLine($"\t\t{requestee.Name}");
                }
            }
            return bld.ToString();
        }

        /// <summary>
        /// Stores all the unresolved reference requests on the root slot of the given world for future resolution in a UnresolvedReferences component
        /// </summary>
        /// <param name="world">Loaded world</param>
        public void StoreUnresolvedReferences(World world)
        {
            Stopwatch watch = Stopwatch.StartNew();
            var unresolved = ReferenceTranslator.GetUnresolvedRequests();

            if (unresolved.Count > 0)
            {
                var holder = world.RootSlot.GetComponentOrAttach<UnresolvedReferences>();
                foreach (var pair in unresolved)
                {
                    foreach (var requestee in pair.Value)
                    {
                        // Each unresolved Guid is handed to the UnresolvedReferences holder, which
                        // supplies the value written into the reference.
                        var value = holder.TranslateReference(pair.Key.ToString());
                        if (requestee is IReadOnlyRef readOnlyRef)
                        {
                            // Read-only references are made writeable just for this assignment and
                            // then locked again.
                            readOnlyRef.Writeable = true;
                            requestee.Value = value;
                            readOnlyRef.Writeable = false;
                        }
                        else
                        {
                            requestee.Value = value;
                        }

                        holder.TranslateReference(value);
                    }
                }
            }

            watch.Stop();
            UniLog.Log($"Unresolved count: {unresolved.Count.ToString()}, Processed in: {watch.Elapsed.ToString()}");
        }

        private Dictionary<IWorldElement, IWorldElement> transferReferences;
        private Dictionary<IWorldElement, Action<bool>> transferReferenceCallbacks;

        /// <summary>
        /// Used to transfer references to the new target element by replacing their targets after the load is done
        /// </summary>
        /// <param name="originalTarget">The original target that's expected as the reference target</param>
        /// <param name="newTarget">The new replacement element that became the reference target</param>
        /// <param name="onTransferred">Optional callback to run after the transfer is done, with boolean indicating if it was successful</param>
        public void TransferReferences(IWorldElement originalTarget, IWorldElement newTarget, Action<bool> onTransferred = null)
        {
            if(transferReferences == null)
                transferReferences = new Dictionary<IWorldElement, IWorldElement>();

            // Each original target can be registered only once; a second registration throws.
            transferReferences.Add(originalTarget, newTarget);
            if (onTransferred != null)
            {
                if(transferReferenceCallbacks == null)
                    transferReferenceCallbacks = new Dictionary<IWorldElement, Action<bool>>();
                transferReferenceCallbacks.Add(originalTarget, onTransferred);
            }
        }

        /// <summary>
        /// Helper method to transfer field and its references to another field.
        /// Calling this has the same effect as doing <c>TransferReferences(original, target)</c> followed by <c>target.Value = original.Value</c>
        /// </summary>
        /// <param name="originalField">Original field to transfer from (which still refers to a potentially paused object)</param>
        /// <param name="newField">New field to transfer to</param>
        /// <param name="onTransferred">Optional callback to run after the transfer is done, with boolean indicating if it was successful</param>
        public void TransferField<T>(IField<T> originalField, IField<T> newField, Action<bool> onTransferred = null)
        {
            // The value is copied right away, but the references are only moved during FinishLoad.
            newField.Value = originalField.Value;
            TransferReferences(originalField, newField, onTransferred);
        }

        /// <summary>
        /// Runs an action on the worker after load is done
        /// </summary>
        /// <param name="worker">Worker to run the action on</param>
        /// <param name="action">Action to run</param>
        /// <param name="orderOffset">Keep at 0 for fully-generic operations, can be tweaked for more precise operations if necessary</param>
        public void OnLoaded(Worker worker, Action action, int orderOffset = 0)
        {
            onLoaded ??= Pool.BorrowDictionaryList<int, LoadedAction>();
            // Entries that share an order offset run in the order they were added; lower offsets
            // run first.
            onLoaded.Add(orderOffset, new LoadedAction(worker, action));
        }

        private readonly struct LoadedAction(Worker worker, Action action)
        {
            public readonly Worker worker = worker;
            public readonly Action action = action;
        }
        
        private DictionaryList<int, LoadedAction> onLoaded;

        /// <summary>
        /// Deferred actions run before reference transfers, so the actions still see the original
        /// reference targets.
        /// </summary>
        internal void FinishLoad()
        {
            // Run actions
            if (onLoaded != null)
            {
                // Sort the actions by the keys
                var keys = Pool.BorrowList<int>();
                foreach(var pair in onLoaded)
                    keys.Add(pair.Key);
                keys.Sort();

                // Run the actions
                foreach (var key in keys)
                {
                    foreach (var action in onLoaded.TryGetList(key))
                    {
                        // Actions whose worker was removed during load are skipped; actions with a
                        // null worker always run.
                        if (action.worker != null && action.worker.IsRemoved)
                            continue;
                        try
                        {
                            // One failing action is logged and does not stop the rest.
                            action.action();
                        }
                        catch (Exception e)
                        {
                            UniLog.Error($"Exception when running post-load action. Worker:\n{action.worker}\n\nOrderOffset: {key}\nException:\n{e}");
                        }
                    }
                }

                // The list is returned to the pool and cleared, so anything queued after this
                // won't run.
                Pool.Return(ref onLoaded);
            }
            
            if(transferReferences != null)
            {
                // Take note if anything was transferred, only allocate if we have to
                HashSet<IWorldElement> replacedReferenceTargets = null; 
                // The replaced-target set is borrowed only when some callback needs to know the
                // outcome.
                if (transferReferenceCallbacks != null)
                    replacedReferenceTargets = Pool.BorrowHashSet<IWorldElement>();

                // Move references over and trigger the rebuilds
                World.ReplaceReferenceTargets(transferReferences, false, replacedReferenceTargets: replacedReferenceTargets);

                // Notify individual transfer callbacks. Do this after we know all the references have been transferred.
                if (replacedReferenceTargets != null)
                {
                    foreach (var callbackPair in transferReferenceCallbacks)
                    {
                        // Did we transfer anything when we were replacing reference targets?
                        var wasReferenceTransferred = replacedReferenceTargets.Contains(callbackPair.Key);
                        // Receives false when nothing referenced the original target, so nothing
                        // was moved.
                        callbackPair.Value(wasReferenceTransferred);
                    }
                }

                if(replacedReferenceTargets != null)
                    Pool.Return(ref replacedReferenceTargets);
            }
        }
}
