/*
 * Records the spawning or destruction of a slot or component so that either can be reversed; the
 * mode decides whether Redo or Undo is the one that destroys. Destroying saves the target and its
 * dependent components into a data tree and destroys the target. A background task then writes the
 * tree to the local database and, back in the world, stores the resulting URI and a reference
 * table extracted from the save. Restoring waits for any such save, loads the tree, recreates the
 * target under its former parent and reattaches dependency components that were not already
 * loaded. _isSaving, _savedObject and _referenceTable are the state the two paths share.
 */
using Elements.Core;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.Undo;

[Category("Undo/Actions")]
public class SpawnOrDestroy : Component, IUndoable
{
    public enum Mode
    {
        Spawn,
        Destroy
    }

    public readonly SyncRef<Worker> Target;
    public readonly SyncRef<Slot> TargetParent;
    public readonly SyncDelegate<Action<Worker>> _onRestored;
    protected readonly Sync<Mode> _mode;
    protected readonly Sync<bool> _preserveAssets;
    protected readonly Sync<bool> _sendDestroyingEvents;
    protected readonly Sync<Uri> _savedObject;
    protected readonly Sync<bool> _isComponent;
    protected readonly SyncRef<SavedReferenceTable> _referenceTable;
    protected readonly Sync<bool> _isSaving;
    protected readonly Sync<string> _description;
    [DefaultValue(true)]
    protected readonly Sync<bool> _performed;

    /// <summary>
    /// Falls back to the world root for a slot but not for a component, which needs a slot; a null
    /// result makes the action invalid.
    /// </summary>
    public Slot ActualTargetParent
    {
        get
        {
            Slot slot = TargetParent.Target;
            if (slot != null)
            {
                return slot;
            }
            if (_isComponent.Value)
            {
                return null;
            }
            return World.RootSlot;
        }
    }
    /// <summary>
    /// A save still in progress counts as restorable, since _savedObject is only set when it
    /// completes.
    /// </summary>
    public bool IsActionValid => (Target.Target != null || _savedObject.Value != null || _isSaving.Value) && ActualTargetParent != null;
    public string Description
    {
        // The key comes from the mode, giving Undo.Spawn or Undo.Destroy.
        get => _description.Value ?? LocaleHelper.GetLocalized(this, $"Undo.{_mode.Value}", format: null, args: ("name", "object"));
        set => _description.Value = value;
    }
    public bool IsPerformed => _performed;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Defaults to sending destroying events; DestroyObject overrides this with its argument.
        _sendDestroyingEvents.Value = true;
    }

    public void Redo()
    {
        switch (_mode.Value)
        {
            case Mode.Spawn:
                RestoreTarget();
                break;
            case Mode.Destroy:
                DestroyTarget();
                break;
        }

        _performed.Value = true;
    }

    public void Undo()
    {
        switch (_mode.Value)
        {
            case Mode.Spawn:
                DestroyTarget();
                break;
            case Mode.Destroy:
                RestoreTarget();
                break;
        }

        _performed.Value = false;
    }

    public void DestroyTarget()
    {
        // Set first so that a restore started meanwhile waits for the URI instead of finding
        // nothing.
        _isSaving.Value = true;
        var slot = Target.Target as Slot;
        var component = Target.Target as Component;

        // For a component the hierarchy starts at its slot; removedElements then holds that
        // hierarchy and is handed to the dependency collection.
        var root = slot ?? component?.Slot;

        var world = World;
        var removedElements = Pool.BorrowHashSet<Slot>();
        root?.GenerateHierarchy(removedElements, false);
        var dependencies = new DependencyCollection(root, true, true, removedElements);

        // The same saveControl later supplies the feature flags, the type data and the reference
        // table, so the background task keeps using it.
        SaveControl saveControl = new SaveControl(world, (IWorldElement)slot ?? component, new ReferenceTranslator());
        saveControl.SaveNonPersistent = true;

        DataTreeNode rootNode = null;
        DataTreeList dependencyNodes = new DataTreeList();

        if (slot != null)
        {
            slot.CollectDependencies(slot, in dependencies);
            rootNode = slot.Save(saveControl);
            if (_preserveAssets)
                slot.DestroyPreservingAssets(sendDestroyingEvents: _sendDestroyingEvents.Value);
            else
                slot.Destroy(_sendDestroyingEvents.Value);
        }
        else if (component != null)
        {
            // A component is saved as a single worker and destroyed without the slot-level
            // options.
            component.Slot.CollectDependencies(component, in dependencies);
            rootNode = WorkerSaveLoad.SaveWorker(component, saveControl);
            component.Destroy();
        }
        else
        {
            // With no live target there is nothing to save, so the flag set above is cleared and
            // any earlier saved state is dropped.
            _isSaving.Value = false;
            _savedObject.Value = null;
            _referenceTable.Target = null;
        }

        var elements = DependencyCollection.GetDependenciesAndReturn(ref dependencies);
        foreach (var iWorldElement in elements)
        {
            // The collection holds the target itself too; it is saved as the root node above.
            if (iWorldElement == ((IWorldElement)slot ?? component))
                continue;
            // Each other dependency is saved as a component node; these nodes become the Assets
            // list that restore reattaches.
            dependencyNodes.Add(WorkerSaveLoad.SaveWorker(iWorldElement as Component, saveControl));
        }

        // The pooled collections are returned here and must not be used afterwards.
        Pool.Return<IWorldElement>(ref elements);
        Pool.Return(ref removedElements);

        if (rootNode != null)
        {
            // Only a saved root starts the task; the nodes are held by the closure because the
            // target is already destroyed.
            StartTask(async () =>
            {
                // Building and writing the tree happen off the world update; synced fields are
                // written only after returning with ToWorld.
                await default(ToBackground);

                // Root node
                DataTreeDictionary data = new DataTreeDictionary();
                data.Add("Root", rootNode);

                data.Add("FeatureFlags", saveControl.StoreFeatureFlags(Engine));

                // Save type data
                var types = new DataTreeList();
                data.Add("Types", types);

                var typeVersions = new DataTreeDictionary();
                data.Add("TypeVersions", typeVersions);

                saveControl.StoreTypeData(types, typeVersions);

                if (dependencyNodes.Count > 0)
                {
                    data.Add("Assets", dependencyNodes);
                }

                var graph = new SavedGraph(data);
                Uri savedUrl = await Engine.LocalDB.SaveAssetAsync(graph, Engine).ConfigureAwait(false);

                await default(ToWorld);
                _savedObject.Value = savedUrl;
                _referenceTable.Target = this.Slot.AttachComponent<SavedReferenceTable>();
                // Set together with the URI, so the restore path reads a matching pair.
                _isComponent.Value = component != null;
                // Captures the references recorded during the save, so that restore can fill a new
                // load control with them.
                _referenceTable.Target.Extract(saveControl);
                _isSaving.Value = false;
            });
        }
    }

    public void RestoreTarget()
    {
        StartTask(RestoreTargetAsync);
    }

    private async Task RestoreTargetAsync()
    {
        // An undo issued right after a destroy arrives while the save task is still running;
        // polling once per update until the flag clears ensures the URI and the reference table
        // are set.
        while (_isSaving)
        {
            await default(NextUpdate);
        }

        if (_savedObject.Value == null)
        {
            return;
        }

        await default(ToBackground);
        string file = await Engine.AssetManager.GatherAssetFile(_savedObject.Value);
        // If the file cannot be gathered, restore stops here and keeps _savedObject, so a later
        // restore tries again.
        if (string.IsNullOrEmpty(file))
        {
            return;
        }
        DataTreeDictionary data = (DataTreeDictionary)DataTreeConverter.Load(file);

        LoadControl loadControl = new LoadControl(World, new ReferenceTranslator(), Engine.Version);
        loadControl.SetCustomLoadData(this);

        loadControl.LoadFeatureFlags((DataTreeDictionary)data["FeatureFlags"]);
        // Feature flags and type data are loaded before InitializeLoaders and before any node is
        // read.
        loadControl.LoadTypeData(data.TryGetList("Types"), (DataTreeDictionary)data["TypeVersions"]);

        loadControl.InitializeLoaders();
        var root = data["Root"];
        var assets = data.TryGetList("Assets");

        await default(ToWorld);
        // The saved references are applied before anything loads, so IDs captured at save time can
        // be translated.
        _referenceTable.Target.Fill(loadControl);

        if (_isComponent.Value)
        {
            var workerData = WorkerSaveLoad.ExtractWorker(root, loadControl);
            if (workerData.IsValid)
            {
                var component = ActualTargetParent.AttachComponent(workerData.workerType);
                loadControl.SetLoadRoot(component);
                component.Load(workerData.loadNode, loadControl);
                Target.Target = component;
            }
            else
            {
                UniLog.Warning($"Exception restoring target, component type failed to resolve: {workerData.workerTypename}");
            }
        }
        else
        {
            // A slot is restored into a new unnamed child of the parent, which Load then fills
            // from the saved data.
            Slot slot = ActualTargetParent.AddSlot("");
            loadControl.SetLoadRoot(slot);
            slot.Load(root, loadControl);
            Target.Target = slot;
        }

        if (assets != null)
        {
            Slot assetSlot = null;
            foreach (DataTreeNode node in assets)
            {
                var workerData = WorkerSaveLoad.ExtractWorker(node, loadControl);
                var refId = workerData.PeekWorkerID();
                // An ID already in the translator was loaded with the root, so only dependencies
                // missing from it are recreated.
                if (!loadControl.ReferenceTranslator.Contains(refId))
                {
                    if (assetSlot == null)
                    {
                        // Created lazily and only once, so no empty slot appears when every asset
                        // is already present.
                        assetSlot = World.AssetsSlot.AddSlot($"Undo {ReferenceID} Missing Assets");
                    }
                    if (workerData.IsValid)
                    {
                        var component = assetSlot.AttachComponent(workerData.workerType);
                        component.Load(workerData.loadNode, loadControl);
                    }
                    else
                    {
                        UniLog.Warning($"Failed restoring target asset, component type failed to resolve: {workerData.workerTypename}");
                    }
                }
            }
        }

        // Clearing the URI makes a repeated restore return early; the table belonged to this save
        // and is destroyed with it; the callback receives the newly created target.
        _savedObject.Value = null;
        _referenceTable.Target?.Destroy();
        _onRestored.Target?.Invoke(Target.Target);
    }

    public void ObjectSpawned(Worker worker, Action<Worker> onRestored = null)
    {
        SetReference(worker);
        _onRestored.Target = onRestored;

        // A spawn has already happened, so nothing is saved or destroyed here; Undo will do both.
        _mode.Value = Mode.Spawn;
    }

    public void DestroyObject(Worker worker, bool sendDestroyingEvents = true, Action<Worker> onRestored = null)
    {
        _mode.Value = Mode.Destroy;
        // The options are set before DestroyTarget, which reads them.
        _sendDestroyingEvents.Value = sendDestroyingEvents;
        _onRestored.Target = onRestored;
        SetReference(worker);
        DestroyTarget();
    }

    public void DestroyPreservingAssets(Slot slot)
    {
        _mode.Value = Mode.Destroy;
        _preserveAssets.Value = true;
        SetReference(slot);
        DestroyTarget();
    }

    private void SetReference(Worker worker)
    {
        Target.Target = worker;
        if (worker is Component component)
        {
            TargetParent.Target = component.Slot;
        }
        else
        {
            // Any worker that is not a Component is cast to Slot; any other type throws
            // InvalidCastException.
            Slot slot = (Slot)worker;
            TargetParent.Target = slot.Parent;
        }
    }
}
