using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Elements.Core;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine;

/// <summary>
/// A world: its slot hierarchy under <see cref="RootSlot"/>, its users, and the update loop that
/// runs its components. The world is the parent of its top-level elements (the slot and user
/// bags); slots hang in a hierarchy under the root slot.
/// </summary>
public partial class World : IWorldElement
{
	public enum WorldState
	{
		Initializing,
		Waiting,
		Running,
		Failed
	}

	public enum WorldFocus
	{
		Background,
		Focused,
		Overlay,
		PrivateOverlay,
		Unfocused
	}

	public enum WorldEvent
	{
		OnFocusChanged,
		OnWorldDestroy,
		OnUserJoined,
		OnUserLeft,
		OnUserSpawn,
		OnWorldSaved
	}

	/// <summary>
	/// The stages of one update, in order.
	/// </summary>
	public enum RefreshStage
	{
		SynchronousActions,
		Coroutines,
		Startups,
		Updates,
		Changes,
		SyncQueue
	}

	private readonly SlotBag slots = new SlotBag();

	private readonly UserBag users = new UserBag();

	private readonly List<(Action action, IUpdatable updatable)> synchronousActions = new List<(Action, IUpdatable)>();

	private readonly Dictionary<string, (Component owner, int version)> keys = new Dictionary<string, (Component, int)>();

	private readonly Stopwatch stageStopwatch = new Stopwatch();

	private int updateDepth;

	public Engine Engine { get; private set; }

	public WorldManager WorldManager => Engine?.WorldManager;

	public ReferenceController ReferenceController { get; private set; }

	public TypeManager Types { get; private set; }

	public UpdateManager UpdateManager { get; private set; }

	public CoroutineManager Coroutines { get; private set; }

	public TimeController Time { get; private set; }

	public Slot RootSlot { get; private set; }

	public User LocalUser { get; private set; }

	public User HostUser { get; private set; }

	public WorldState State { get; private set; }

	private WorldFocus focus;

	private readonly List<IWorldEventReceiver> eventReceivers = new List<IWorldEventReceiver>();

	/// <summary>
	/// How the world is shown to the local user; the event receivers hear of each change.
	/// </summary>
	public WorldFocus Focus
	{
		get
		{
			return focus;
		}
		internal set
		{
			if (focus != value)
			{
				focus = value;
				RaiseWorldEvent(WorldEvent.OnFocusChanged, (IWorldEventReceiver r) => r.OnFocusChanged(value));
			}
		}
	}

	/// <summary>
	/// Whether this machine decides the world's state; a world not joined from elsewhere.
	/// </summary>
	public bool IsAuthority { get; private set; } = true;

	/// <summary>
	/// Whether a session exchanges the world's changes with other machines, so changes are
	/// recorded for it.
	/// </summary>
	public bool IsSynchronized { get; set; }

	public bool IsDestroyed { get; private set; }

	public bool IsDisposed => IsDestroyed;

	public double[] StageUpdateTime { get; } = new double[Enum.GetValues<RefreshStage>().Length];

	public int LastSynchronousActions { get; private set; }

	public int LastCoroutines { get; private set; }

	public int LastCommonUpdates { get; private set; }

	public int LastChanges { get; private set; }

	public IEnumerable<User> AllUsers => users.Values;

	public int UserCount => users.Count;

	public event Action<World> WorldDestroyed;

	/// <summary>
	/// Raised when a user leaves the world, before they are disposed.
	/// </summary>
	public event Action<User> UserLeft;

	/// <summary>
	/// Raised for each component attached anywhere in the world, with its slot.
	/// </summary>
	public event SlotComponentEvent ComponentAdded;

	private InputBindingManager input;

	private AudioManager audio;

	private RenderManager render;

	private DynamicBoneChainManager dynamicBones;

	private ProtoFluxController protoFlux;

	private WorldAssetManager assetManager;

	private ChangedHierarchyEventManager changedHierarchyEvents;

	/// <summary>
	/// The world's input bindings and input groups (made on first use).
	/// </summary>
	public InputBindingManager Input => input ??= new InputBindingManager(this);

	/// <summary>
	/// The world's audio space (made on first use).
	/// </summary>
	public AudioManager Audio => audio ??= new AudioManager(this);

	/// <summary>
	/// What of the world is rendered and how (made on first use).
	/// </summary>
	public RenderManager Render => render ??= new RenderManager(this);

	public DynamicBoneChainManager DynamicBones => dynamicBones ??= new DynamicBoneChainManager(this);

	public ProtoFluxController ProtoFlux => protoFlux ??= new ProtoFluxController(this);

	/// <summary>
	/// Set while ProtoFlux runs a long blocking task in the world, so it doesn't run another.
	/// </summary>
	public bool IsRunningLongBlockingTask { get; set; }

	/// <summary>
	/// The external link into this world, once it is started.
	/// </summary>
	public ResoniteLinkHost ResoniteLink { get; private set; }

	/// <summary>
	/// Opens the external link into this world (on the port, or one free).
	/// </summary>
	public void StartResoniteLink(int? port = null)
	{
		if (ResoniteLink != null)
		{
			throw new InvalidOperationException("ResoniteLink is already running in this world");
		}
		ResoniteLinkHost host = new ResoniteLinkHost(this);
		if (host.Start(port))
		{
			ResoniteLink = host;
		}
		else
		{
			host.Dispose();
		}
	}

	/// <summary>
	/// The world's assets: those loading and loaded, and the shared ones.
	/// </summary>
	public WorldAssetManager AssetManager => assetManager ??= new WorldAssetManager(this);

	/// <summary>
	/// Tells handlers of changes under the slots they watch.
	/// </summary>
	public ChangedHierarchyEventManager ChangedHierarchyEvents => changedHierarchyEvents ??= new ChangedHierarchyEventManager(this);

	public InputInterface InputInterface => Engine.InputInterface;

	public PermissionController Permissions { get; private set; }

	public WorldConfiguration Configuration { get; private set; }

	/// <summary>
	/// The slot the world's shared assets are kept under.
	/// </summary>
	public Slot AssetsSlot => RootSlot.FindChildOrAdd("Assets");

	/// <summary>
	/// A local slot (never synchronized or saved) for things only this machine has.
	/// </summary>
	public Slot LocalSlot => localSlot == null || localSlot.IsDestroyed ? (localSlot = AddLocalSlot("Local")) : localSlot;

	private Slot localSlot;

	/// <summary>
	/// Where the local user's own things go: under their user root's parent, else the root slot.
	/// </summary>
	public Slot LocalUserSpace => LocalUser?.Root?.Slot.Parent ?? RootSlot;

	/// <summary>
	/// The shortest, longest and running mean seconds of each update stage.
	/// </summary>
	public double[] MinStageUpdateTime { get; } = Enumerable.Repeat(double.MaxValue, Enum.GetValues<RefreshStage>().Length).ToArray();

	public double[] MaxStageUpdateTime { get; } = new double[Enum.GetValues<RefreshStage>().Length];

	public double[] AvgStageUpdateTime { get; } = new double[Enum.GetValues<RefreshStage>().Length];

	/// <summary>
	/// The seconds the last update of the world took.
	/// </summary>
	public double LastUpdateTime { get; private set; }

	public double AudioUpdateTime { get; private set; }

	public int LastTotalSlots => slots.Count;

	public int LastMovedSlots { get; internal set; }

	public int LastColliderUpdates { get; internal set; }

	public int LastConnectorUpdates { get; internal set; }

	public int LastAudioStreamUnderruns { get; private set; }

	private int audioStreamUnderruns;

	/// <summary>
	/// What the world's ProtoFlux did in the last update; its controller counts them.
	/// </summary>
	public int LastRebuiltNodeGroups { get; set; }

	public int LastDirtyNodes { get; set; }

	public int LastUpdatedNodeGroups { get; set; }

	public int LastUpdatedNodes { get; set; }

	public int LastContinuousChangeNodeGroups { get; set; }

	public int LastChangedNodeGroups { get; set; }

	public int LastChangedNodes { get; set; }

	public int LastNodeEvents { get; set; }

	public int LastUpdatedDriveNodes { get; set; }

	/// <summary>
	/// An audio stream of the world ran out of buffered audio.
	/// </summary>
	public void AudioStreamUnderrun()
	{
		System.Threading.Interlocked.Increment(ref audioStreamUnderruns);
	}

	RefID IWorldElement.ReferenceID => RefID.Null;

	World IWorldElement.World => this;

	IWorldElement IWorldElement.Parent => null;

	bool IWorldElement.IsLocalElement => false;

	bool IWorldElement.IsPersistent => true;

	bool IWorldElement.IsRemoved => IsDestroyed;

	/// <summary>
	/// Makes an empty world with its root slot and a local user that hosts it.
	/// </summary>
	public World(Engine engine, string name = "World")
	{
		Engine = engine;
		ReferenceController = new ReferenceController(this);
		Types = new TypeManager(this);
		UpdateManager = new UpdateManager(this);
		Coroutines = new CoroutineManager(this);
		Time = new TimeController(this);
		slots.Initialize(this, this);
		slots.EndInitPhase();
		users.Initialize(this, this);
		users.EndInitPhase();
		slots.OnElementAdded += SlotAdded;
		users.OnElementAdded += UserAdded;
		RootSlot = CreateSlot(isRoot: true);
		RootSlot.Name = "Root";
		Configuration = new WorldConfiguration();
		Configuration.Initialize(this, this);
		Configuration.EndInitPhase();
		Permissions = new PermissionController();
		Permissions.Initialize(this, this);
		Permissions.EndInitPhase();
		SessionId = GenerateSessionId();
		Name = name;
		LocalUser = CreateUser();
		LocalUser.SetupLocalUser(engine);
		HostUser = LocalUser;
		InitializeAllocationForLocalUser();
		State = WorldState.Running;
	}

	private void SlotAdded(ISyncBag bag, RefID key, Slot slot, bool isNew)
	{
		if (slot.World == null)
		{
			ReferenceController.AllocationBlockBegin(in key);
			try
			{
				slot.Initialize(this);
			}
			finally
			{
				ReferenceController.AllocationBlockEnd();
			}
		}
	}

	private void UserAdded(ISyncBag bag, RefID key, User user, bool isNew)
	{
		if (user.World == null)
		{
			ReferenceController.AllocationBlockBegin(in key);
			try
			{
				user.Initialize(this, (byte)(users.Count - 1));
			}
			finally
			{
				ReferenceController.AllocationBlockEnd();
			}
		}
		RaiseWorldEvent(WorldEvent.OnUserJoined, (IWorldEventReceiver r) => r.OnUserJoined(user));
	}

	internal void RaiseComponentAdded(Component component)
	{
		ComponentAdded?.Invoke(component.Slot, component);
	}

	/// <summary>
	/// Receivers hear of the world events they have handlers for.
	/// </summary>
	public void RegisterEventReceiver(IWorldEventReceiver receiver)
	{
		eventReceivers.Add(receiver);
	}

	public void UnregisterEventReceiver(IWorldEventReceiver receiver)
	{
		eventReceivers.Remove(receiver);
	}

	/// <summary>
	/// The authority spawns a user (the world's spawners give them a root) when it first sees them
	/// without a root, and again once the root they had is gone (a respawn).
	/// </summary>
	private void SpawnUsers()
	{
		foreach (User user in new List<User>(users.Values))
		{
			if (user.Root != null)
			{
				userSpawns[user] = true;
			}
			else if (!userSpawns.TryGetValue(user, out bool hadRoot) || hadRoot)
			{
				RaiseWorldEvent(WorldEvent.OnUserSpawn, (IWorldEventReceiver r) => r.OnUserSpawn(user));
				userSpawns[user] = user.Root != null;
			}
		}
	}

	// Whether each user had a root when last spawned or seen.
	private readonly Dictionary<User, bool> userSpawns = new Dictionary<User, bool>();

	private void RaiseWorldEvent(WorldEvent worldEvent, Action<IWorldEventReceiver> action)
	{
		foreach (IWorldEventReceiver receiver in eventReceivers.ToArray())
		{
			if (!receiver.IsRemoved && receiver.HasEventHandler(worldEvent))
			{
				try
				{
					action(receiver);
				}
				catch (Exception ex)
				{
					UniLog.Error($"Exception running {worldEvent} on {receiver}:\n{ex}");
				}
			}
		}
	}

	/// <summary>
	/// Creates a slot registered with the world, not yet in the hierarchy; local slots are never
	/// synchronized.
	/// </summary>
	internal Slot CreateSlot(bool isRoot = false, bool local = false)
	{
		Slot slot = new Slot(isRoot);
		if (local)
		{
			ReferenceController.LocalAllocationBlockBegin();
		}
		try
		{
			slots.Add(ReferenceController.PeekID(), slot, isNew: true, dontSync: local);
		}
		finally
		{
			if (local)
			{
				ReferenceController.LocalAllocationBlockEnd();
			}
		}
		return slot;
	}

	internal void SlotRemoved(Slot slot)
	{
		slots.Remove(slot.ReferenceID, dontSync: slot.IsLocalElement);
	}

	private User CreateUser()
	{
		User user = new User();
		users.Add(ReferenceController.PeekID(), user, isNew: true);
		return user;
	}

	/// <summary>
	/// Gives the local user its own allocation range, so elements it makes carry its user byte.
	/// </summary>
	public void InitializeAllocationForLocalUser()
	{
		ReferenceController.SetAllocationRange(LocalUser.AllocationID, LocalUser.AllocationIDStart);
	}

	public User GetUserByAllocationID(byte allocationID)
	{
		foreach (User user in users.Values)
		{
			if (user.AllocationID == allocationID)
			{
				return user;
			}
		}
		return null;
	}

	public Slot AddSlot(string name = "Slot", bool persistent = true)
	{
		return RootSlot.AddSlot(name, persistent);
	}

	public Slot AddLocalSlot(string name = "Slot", bool persistent = false)
	{
		return RootSlot.AddLocalSlot(name, persistent);
	}

	/// <summary>
	/// Runs the action in the world's next update (as the updatable's code, when given), or right
	/// away when asked to and already inside the world's update. A destroyed world drops it unless
	/// told to take it even so.
	/// </summary>
	public void RunSynchronously(Action action, bool immediatellyIfPossible = false, IUpdatable updatable = null, bool evenIfDestroyed = false)
	{
		if (IsDestroyed && !evenIfDestroyed)
		{
			return;
		}
		if (immediatellyIfPossible && updateDepth > 0 && Coroutines.IsOnWorldThread)
		{
			RunAction(action, updatable);
			return;
		}
		lock (synchronousActions)
		{
			synchronousActions.Add((action, updatable));
		}
	}

	public Coroutine RunInSeconds(float seconds, Action action)
	{
		return Coroutines.RunInSeconds(seconds, action);
	}

	public Coroutine RunInUpdates(int updates, Action action)
	{
		return Coroutines.RunInUpdates(updates, action);
	}

	private void RunAction(Action action, IUpdatable updatable)
	{
		try
		{
			if (updatable != null)
			{
				if (updatable.IsRemoved)
				{
					return;
				}
				Coroutines.RunAs(updatable, action);
			}
			else
			{
				action();
			}
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception running synchronous action of {updatable}:\n{ex}");
		}
	}

	/// <summary>
	/// One update of the world: queued synchronous actions, coroutines and tasks, startups of new
	/// components, component updates, and the changes stage.
	/// </summary>
	public void Update()
	{
		if (IsDestroyed)
		{
			return;
		}
		updateDepth++;
		Stopwatch updateStopwatch = Stopwatch.StartNew();
		BeginSessionUpdate();
		try
		{
			Time.Update();
			debug?.Update();
			// A joined world's local user is written once the host's state is in.
			if (State == WorldState.Running)
			{
				LocalUser?.UpdateLocalState();
			}
			LastSynchronousActions = RunStage(RefreshStage.SynchronousActions, RunSynchronousActions);
			LastCoroutines = RunStage(RefreshStage.Coroutines, () => Coroutines.Update(Time.Delta));
			RunStage(RefreshStage.Startups, UpdateManager.RunStartups);
			if (IsAuthority && State == WorldState.Running)
			{
				SpawnUsers();
			}
			input?.Update();
			foreach (User user in users.Values)
			{
				user.UpdateStreams();
			}
			LastDirtyNodes = 0;
			LastRebuiltNodeGroups = 0;
			LastUpdatedDriveNodes = 0;
			LastCommonUpdates = RunStage(RefreshStage.Updates, UpdateManager.RunUpdates);
			dynamicBones?.Update();
			LastChanges = RunStage(RefreshStage.Changes, UpdateManager.RunChanges);
			physics?.Update();
			if (protoFlux != null)
			{
				protoFlux.RebuildAndCleanup();
				protoFlux.RunNodeEvents();
				protoFlux.RunNodeUpdates();
				protoFlux.RunContinuousChanges();
				protoFlux.RunDiscreteChanges();
			}
			ResoniteLink?.Update();
			if (assetManager != null)
			{
				assetManager.Update();
				assetManager.SendAssetProviderChanges();
			}
			// The materials whose changes were queued go to the renderer in one batch.
			render?.Materials?.ProcessUpdate();
			if (audio != null)
			{
				Stopwatch audioStopwatch = Stopwatch.StartNew();
				audio.Update();
				AudioUpdateTime = audioStopwatch.Elapsed.TotalSeconds;
			}
			LastAudioStreamUnderruns = System.Threading.Interlocked.Exchange(ref audioStreamUnderruns, 0);
			if (!IsSynchronized)
			{
				RunStage(RefreshStage.SyncQueue, delegate
				{
					Coroutines.ExecuteSyncQueue();
					return 0;
				});
			}
		}
		finally
		{
			updateDepth--;
			LastUpdateTime = updateStopwatch.Elapsed.TotalSeconds;
			EndSessionUpdate();
		}
	}

	/// <summary>
	/// The session (if the world has one) stops applying received messages while the world
	/// updates, and sends the update's changes after it.
	/// </summary>
	partial void BeginSessionUpdate();

	partial void EndSessionUpdate();

	private int RunStage(RefreshStage stage, Func<int> run)
	{
		stageStopwatch.Restart();
		int count = run();
		double time = stageStopwatch.Elapsed.TotalSeconds;
		int index = (int)stage;
		StageUpdateTime[index] = time;
		MinStageUpdateTime[index] = Math.Min(MinStageUpdateTime[index], time);
		MaxStageUpdateTime[index] = Math.Max(MaxStageUpdateTime[index], time);
		AvgStageUpdateTime[index] = AvgStageUpdateTime[index] * 0.95 + time * 0.05;
		return count;
	}

	private int RunSynchronousActions()
	{
		(Action action, IUpdatable updatable)[] actions;
		lock (synchronousActions)
		{
			actions = synchronousActions.ToArray();
			synchronousActions.Clear();
		}
		foreach (var (action, updatable) in actions)
		{
			RunAction(action, updatable);
		}
		return actions.Length;
	}

	/// <summary>
	/// A component's update code threw: it is handled as its ExceptionHandling attribute says
	/// (disabled by default).
	/// </summary>
	internal void UpdatableFailed(IUpdatable updatable, Exception exception)
	{
		UniLog.Error($"Exception in update of {updatable}:\n{exception}");
		if (!(updatable is Component component) || component.IsDestroyed)
		{
			return;
		}
		ExceptionAction action = ((ExceptionHandlingAttribute)Attribute.GetCustomAttribute(component.GetType(), typeof(ExceptionHandlingAttribute), inherit: true))?.Action ?? ExceptionAction.Disable;
		switch (action)
		{
			case ExceptionAction.Disable:
				component.Enabled = false;
				break;
			case ExceptionAction.DeactivateSlot:
				component.Slot.ActiveSelf = false;
				break;
			case ExceptionAction.Destroy:
				component.Destroy();
				break;
			case ExceptionAction.DestroySlot:
				component.Slot.Destroy();
				break;
			case ExceptionAction.DestroyUserRoot:
				(component.Slot.ActiveUserRoot?.Slot ?? component.Slot).Destroy();
				break;
		}
	}

	/// <summary>
	/// Gives the key to the component unless a component holds it with the same or a higher
	/// version, or onlyFree is asked and it is held at all.
	/// </summary>
	public bool RequestKey(Component component, string key, int version = 0, bool onlyFree = false)
	{
		if (keys.TryGetValue(key, out var holder) && holder.owner != component && !holder.owner.IsRemoved)
		{
			if (onlyFree || holder.version >= version)
			{
				return false;
			}
		}
		keys[key] = (component, version);
		return true;
	}

	public Component KeyOwner(string key)
	{
		return keys.TryGetValue(key, out var holder) && !holder.owner.IsRemoved ? holder.owner : null;
	}

	public bool IsKeyInUse(string key)
	{
		return KeyOwner(key) != null;
	}

	public int KeyVersion(string key)
	{
		return KeyOwner(key) != null ? keys[key].version : 0;
	}

	public void RemoveKey(string key)
	{
		keys.Remove(key);
	}

	internal void RemoveKeysOf(Component component)
	{
		List<string> owned = new List<string>();
		foreach (var pair in keys)
		{
			if (pair.Value.owner == component)
			{
				owned.Add(pair.Key);
			}
		}
		foreach (string key in owned)
		{
			keys.Remove(key);
		}
	}

	/// <summary>
	/// Runs the action on every registered element of type T.
	/// </summary>
	public void ForeachWorldElement<T>(Action<T> action, Slot root = null) where T : class, IWorldElement
	{
		List<T> list = new List<T>();
		foreach (var pair in ReferenceController.AllObjects)
		{
			if (pair.Value is T element && (root == null || element == root || element.IsChildOfElement(root) || (element.FindNearestParent<Slot>()?.IsChildOf(root, includeSelf: true) ?? false)))
			{
				list.Add(element);
			}
		}
		foreach (T element in list)
		{
			action(element);
		}
	}

	public void ReplaceReferenceTargets(IWorldElement oldTarget, IWorldElement newTarget)
	{
		ReplaceReferenceTargets(new Dictionary<IWorldElement, IWorldElement> { { oldTarget, newTarget } }, replaceLocalRoot: true);
	}

	/// <summary>
	/// Points every reference at an old target to its new one, where the new one fits the
	/// reference. References outside replaceRoot, and local ones unless asked, stay. The old
	/// targets something was moved from are added to replacedReferenceTargets.
	/// </summary>
	public void ReplaceReferenceTargets(Dictionary<IWorldElement, IWorldElement> replacements, bool replaceLocalRoot, Slot replaceRoot = null, HashSet<IWorldElement> replacedReferenceTargets = null)
	{
		List<ISyncRef> references = new List<ISyncRef>();
		foreach (var pair in ReferenceController.AllObjects)
		{
			if (pair.Value is ISyncRef reference && reference.Target != null && replacements.ContainsKey(reference.Target))
			{
				references.Add(reference);
			}
		}
		foreach (ISyncRef reference in references)
		{
			if (!replaceLocalRoot && reference.IsLocalElement)
			{
				continue;
			}
			if (replaceRoot != null && !(reference.FindNearestParent<Slot>()?.IsChildOf(replaceRoot, includeSelf: true) ?? false))
			{
				continue;
			}
			IWorldElement oldTarget = reference.Target;
			IWorldElement newTarget = replacements[oldTarget];
			if (reference.TrySet(newTarget))
			{
				replacedReferenceTargets?.Add(oldTarget);
			}
		}
	}

	/// <summary>
	/// Saves the whole world: the slot hierarchy and its components, with the engine version,
	/// feature flags and type table that Load reads.
	/// </summary>
	public DataTreeNode Save(SaveControl control)
	{
		control.StartSaving();
		DataTreeDictionary root = new DataTreeDictionary();
		root.Add("VersionNumber", Engine.VersionNumber);
		root.Add("FeatureFlags", control.StoreFeatureFlags(Engine));
		root.Add("Slots", RootSlot.Save(control));
		DataTreeList types = new DataTreeList();
		DataTreeDictionary typeVersions = new DataTreeDictionary();
		control.StoreTypeData(types, typeVersions);
		root.Add("Types", types);
		root.Add("TypeVersions", typeVersions);
		control.FinishSave();
		return root;
	}

	/// <summary>
	/// Loads a saved world into this one: the saved root slot's contents go into the root slot.
	/// </summary>
	public void Load(DataTreeNode node, LoadControl control)
	{
		DataTreeDictionary root = (DataTreeDictionary)node;
		control.TryLoadVersion(root);
		control.LoadTypeData(root.TryGetList("Types"), root.TryGetDictionary("TypeVersions"));
		DataTreeDictionary featureFlags = root.TryGetDictionary("FeatureFlags");
		if (featureFlags != null)
		{
			control.LoadFeatureFlags(featureFlags);
			control.InitializeLoaders();
		}
		RootSlot.Load(root["Slots"], control);
		control.FinishLoad();
	}

	/// <summary>
	/// Saves the world with a new reference translator, without unresolved references.
	/// </summary>
	public DataTreeDictionary SaveWorld()
	{
		SaveControl control = new SaveControl(this, this, new ReferenceTranslator(), RootSlot.GetComponent<UnresolvedReferences>());
		DataTreeDictionary saved = (DataTreeDictionary)Save(control);
		RaiseWorldEvent(WorldEvent.OnWorldSaved, (IWorldEventReceiver r) => r.OnWorldSaved());
		return saved;
	}

	public void ChildChanged(IWorldElement child)
	{
	}

	public string GetSyncMemberName(ISyncMember member)
	{
		if (member == slots)
		{
			return "Slots";
		}
		if (member == Configuration)
		{
			return "Configuration";
		}
		if (member == Permissions)
		{
			return "Permissions";
		}
		return member == users ? "Users" : null;
	}

	/// <summary>
	/// Destroys the world: its slots and users go, and it leaves its world manager.
	/// </summary>
	public void Destroy()
	{
		if (IsDestroyed)
		{
			return;
		}
		RaiseWorldEvent(WorldEvent.OnWorldDestroy, (IWorldEventReceiver r) => r.OnWorldDestroy());
		RootSlot.Destroy();
		IsDestroyed = true;
		State = WorldState.Failed;
		foreach (User user in new List<User>(users.Values))
		{
			user.Dispose();
		}
		ResoniteLink?.Dispose();
		ResoniteLink = null;
		input?.Dispose();
		audio?.Dispose();
		render?.Dispose();
		protoFlux?.Dispose();
		assetManager?.Dispose();
		physics?.Dispose();
		WorldDestroyed?.Invoke(this);
		WorldManager?.WorldDestroyed(this);
	}

	public override string ToString()
	{
		return "World " + Name;
	}
}
