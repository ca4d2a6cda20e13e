using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of everything in a world that holds sync members: components, slots, users, sync objects.
/// The sync members are the worker's instance fields of sync member types, base class first and in
/// declaration order, or in the order a generated <see cref="GetSyncMember(int)"/> gives them. A
/// generated <see cref="InitializeSyncMembers"/> may create them; any still missing afterwards are
/// created here, and the worker keeps them in that order.
/// </summary>
public abstract partial class Worker : IWorker
{
	private sealed class MemberInfo
	{
		public FieldInfo field;

		public string name;

		public string[] oldNames;

		public object defaultValue;

		public bool hasDefault;

		public bool nonPersistent;

		public bool dontCopy;

		public bool nonDrivable;
	}

	private static readonly Dictionary<Type, MemberInfo[]> memberInfoCache = new Dictionary<Type, MemberInfo[]>();

	private MemberInfo[] memberInfos;

	private ISyncMember[] syncMembers;

	public World World { get; private set; }

	public IWorldElement Parent { get; private set; }

	public RefID ReferenceID { get; private set; }

	public Engine Engine => World?.Engine;

	public Type WorkerType => GetType();

	public string WorkerTypeName => WorkerType.FullName;

	public virtual string Name => WorkerType.Name;

	/// <summary>
	/// The version of the worker's saved data; loading code compares it with the saved one.
	/// </summary>
	public virtual int Version => 0;

	public bool IsLocalElement => ReferenceID.IsLocalID;

	public virtual bool IsPersistent => true;

	public bool IsDisposed { get; private set; }

	public virtual bool IsRemoved => IsDisposed;

	/// <summary>
	/// Raised when the worker is being disposed, before its members go.
	/// </summary>
	public event Action<Worker> Disposing;

	public int SyncMemberCount => syncMembers?.Length ?? 0;

	public IEnumerable<ISyncMember> SyncMembers => syncMembers ?? Array.Empty<ISyncMember>();

	/// <summary>
	/// Generated workers create their sync member fields here. The base creates none: the fields
	/// still missing afterwards are created when the worker is initialized.
	/// </summary>
	protected virtual void InitializeSyncMembers()
	{
	}

	private static MemberInfo[] GetMemberInfos(Type type)
	{
		lock (memberInfoCache)
		{
			if (memberInfoCache.TryGetValue(type, out var infos))
			{
				return infos;
			}
			List<Type> hierarchy = new List<Type>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				hierarchy.Insert(0, t);
			}
			List<MemberInfo> list = new List<MemberInfo>();
			foreach (Type t in hierarchy)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!typeof(ISyncMember).IsAssignableFrom(field.FieldType) || field.FieldType.IsInterface || field.FieldType.IsAbstract)
					{
						continue;
					}
					// A private field that is neither readonly nor made by the type's generated
					// InitializeSyncMembers only caches or points back at a worker held elsewhere
					if (!field.IsInitOnly && !field.IsPublic && t.GetMethod(nameof(InitializeSyncMembers), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) == null)
					{
						continue;
					}
					MemberInfo info = new MemberInfo
					{
						field = field,
						name = field.Name,
						nonPersistent = field.IsDefined(typeof(NonPersistentAttribute), false),
						dontCopy = field.IsDefined(typeof(DontCopyAttribute), false),
						nonDrivable = field.IsDefined(typeof(NonDrivableAttribute), false)
					};
					List<string> oldNames = new List<string>();
					foreach (OldNameAttribute oldName in field.GetCustomAttributes<OldNameAttribute>(false))
					{
						oldNames.AddRange(oldName.OldNames);
					}
					info.oldNames = oldNames.ToArray();
					DefaultValueAttribute defaultValue = field.GetCustomAttribute<DefaultValueAttribute>(false);
					if (defaultValue != null && defaultValue.Apply)
					{
						info.hasDefault = true;
						info.defaultValue = defaultValue.Default;
					}
					list.Add(info);
				}
			}
			// A generated GetSyncMember gives each member its index: the members follow it, read off a spare worker.
			if (type.GetMethod(nameof(GetSyncMember), new Type[] { typeof(int) }).DeclaringType != typeof(Worker))
			{
				Worker worker = (Worker)TypeManager.Instantiate(type);
				worker.InitializeSyncMembers();
				ISyncMember[] members = new ISyncMember[list.Count];
				for (int i = 0; i < members.Length; i++)
				{
					list[i].field.SetValue(worker, list[i].field.GetValue(worker) ?? Activator.CreateInstance(list[i].field.FieldType));
				}
				for (int i = 0; i < members.Length; i++)
				{
					members[i] = worker.GetSyncMember(i);
				}
				list.Sort((MemberInfo a, MemberInfo b) => Array.IndexOf(members, a.field.GetValue(worker)).CompareTo(Array.IndexOf(members, b.field.GetValue(worker))));
			}
			infos = list.ToArray();
			memberInfoCache.Add(type, infos);
			return infos;
		}
	}

	/// <summary>
	/// The fields of the worker type's sync members, in member order.
	/// </summary>
	internal static FieldInfo[] GetSyncMemberFields(Type type)
	{
		MemberInfo[] infos = GetMemberInfos(type);
		FieldInfo[] fields = new FieldInfo[infos.Length];
		for (int i = 0; i < infos.Length; i++)
		{
			fields[i] = infos[i].field;
		}
		return fields;
	}

	/// <summary>
	/// The index of the worker's first sync method the filter takes, or -1.
	/// </summary>
	public int IndexOfSyncMethod(Predicate<SyncMethodInfo> filter)
	{
		return WorkerInitializer.GetInitInfo(GetType()).syncMethods.FindIndex(filter);
	}

	/// <summary>
	/// The sync method at the index, with a delegate of it bound to this worker.
	/// </summary>
	public void GetSyncMethodData(int index, out SyncMethodInfo info, out Delegate method)
	{
		info = WorkerInitializer.GetInitInfo(GetType()).syncMethods[index];
		method = WorkerInitializer.CreateSyncMethodDelegate(info, this);
	}

	/// <summary>
	/// The worker's sync members of type T.
	/// </summary>
	public IEnumerable<T> GetSyncMembers<T>() where T : class
	{
		foreach (ISyncMember member in SyncMembers)
		{
			if (member is T typed)
			{
				yield return typed;
			}
		}
	}

	/// <summary>
	/// The worker's members and their values, one a line, e.g. for logging a broken worker.
	/// </summary>
	public string MembersToString()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.AppendLine(ToString());
		for (int i = 0; i < SyncMemberCount; i++)
		{
			ISyncMember member = GetSyncMember(i);
			builder.AppendLine($"{GetSyncMemberName(i)}: {(member is IField field ? field.BoxedValue : member)}");
		}
		return builder.ToString();
	}

	/// <summary>
	/// Takes a RefID, registers with the world and sets up the sync members under this worker.
	/// Members get their RefIDs right after the worker's own, in member order.
	/// </summary>
	protected void InitializeWorker(IWorldElement parent)
	{
		if (World != null)
		{
			throw new InvalidOperationException("Worker is already initialized: " + this);
		}
		Parent = parent;
		World = parent.World;
		ReferenceID = World.ReferenceController.AllocateID();
		World.ReferenceController.RegisterReference(this);
		InitializeSyncMembers();
		memberInfos = GetMemberInfos(GetType());
		syncMembers = new ISyncMember[memberInfos.Length];
		for (int i = 0; i < memberInfos.Length; i++)
		{
			MemberInfo info = memberInfos[i];
			ISyncMember member = (ISyncMember)info.field.GetValue(this);
			if (member == null)
			{
				member = (ISyncMember)Activator.CreateInstance(info.field.FieldType);
				info.field.SetValue(this, member);
			}
			syncMembers[i] = member;
		}
		for (int i = 0; i < syncMembers.Length; i++)
		{
			ISyncMember member = syncMembers[i];
			member.Initialize(World, this);
			MemberInfo info = memberInfos[i];
			if (member is SyncElement element)
			{
				if (info.nonPersistent)
				{
					element.MarkNonPersistent();
				}
				if (info.dontCopy)
				{
					element.MarkDontCopy();
				}
				if (info.nonDrivable)
				{
					element.MarkNonDrivable();
				}
			}
			if (info.hasDefault && member is IField field)
			{
				field.BoxedValue = ConvertDefault(info.defaultValue, field.ValueType);
			}
		}
		OnInit();
	}

	/// <summary>
	/// Called once the worker's members are set up, before anything else runs on it; the worker
	/// sets its members' starting values here.
	/// </summary>
	protected virtual void OnInit()
	{
	}

	private static object ConvertDefault(object value, Type type)
	{
		if (value == null || type.IsInstanceOfType(value))
		{
			return value;
		}
		if (type.IsEnum)
		{
			return Enum.ToObject(type, value);
		}
		return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Ends the init phase of every sync member, so their changes raise events from now on.
	/// </summary>
	protected void EndInitializationStageForMembers()
	{
		if (syncMembers == null)
		{
			return;
		}
		foreach (ISyncMember member in syncMembers)
		{
			if (member.IsInInitPhase)
			{
				member.EndInitPhase();
			}
		}
	}

	public virtual ISyncMember GetSyncMember(int index)
	{
		return syncMembers[index];
	}

	/// <summary>
	/// Finds a member by its field name, or by a name it had before (OldName); null when none.
	/// </summary>
	public ISyncMember GetSyncMember(string name)
	{
		int index = IndexOfMember(name);
		return index < 0 ? null : GetSyncMember(index);
	}

	private int IndexOfMember(string name)
	{
		if (memberInfos == null)
		{
			return -1;
		}
		for (int i = 0; i < memberInfos.Length; i++)
		{
			if (memberInfos[i].name == name)
			{
				return i;
			}
		}
		for (int i = 0; i < memberInfos.Length; i++)
		{
			if (Array.IndexOf(memberInfos[i].oldNames, name) >= 0)
			{
				return i;
			}
		}
		return -1;
	}

	public string GetSyncMemberName(int index)
	{
		return memberInfos[index].name;
	}

	public FieldInfo GetSyncMemberFieldInfo(int index)
	{
		return memberInfos[index].field;
	}

	public FieldInfo GetSyncMemberFieldInfo(string name)
	{
		int index = IndexOfMember(name);
		return index < 0 ? null : memberInfos[index].field;
	}

	public virtual string GetSyncMemberName(ISyncMember member)
	{
		if (syncMembers == null)
		{
			return null;
		}
		int index = Array.IndexOf(syncMembers, member);
		return index < 0 ? null : memberInfos[index].name;
	}

	public IField TryGetField(string name)
	{
		return GetSyncMember(name) as IField;
	}

	public IField<T> TryGetField<T>(string name)
	{
		return GetSyncMember(name) as IField<T>;
	}

	/// <summary>
	/// Runs the action on every member of type T, also inside nested sync objects and the elements
	/// of lists, bags and dictionaries.
	/// </summary>
	public void ForeachSyncMember<T>(Action<T> action) where T : class
	{
		foreach (ISyncMember member in SyncMembers)
		{
			ForeachSyncMember(member, action);
		}
	}

	private static void ForeachSyncMember<T>(IWorldElement element, Action<T> action) where T : class
	{
		if (element is T match)
		{
			action(match);
		}
		switch (element)
		{
			case Worker worker:
				worker.ForeachSyncMember(action);
				break;
			case ISyncList list:
				for (int i = 0; i < list.Count; i++)
				{
					ForeachSyncMember(list.GetElement(i), action);
				}
				break;
			case ISyncDictionary dictionary:
				foreach (ISyncMember value in dictionary.Values)
				{
					ForeachSyncMember(value, action);
				}
				break;
		}
	}

	/// <summary>
	/// Runs the action on every member of type T registered under the worker, at any depth.
	/// </summary>
	public void ForeachRegisteredSyncMember<T>(Action<T> action) where T : class
	{
		ForeachSyncMember(action);
	}

	/// <summary>
	/// Copies the values of the source's members into the members of the same name and type here;
	/// the source may be of another type.
	/// </summary>
	public void CopyProperties(Worker source)
	{
		CopyValues(source, delegate(ISyncMember from, ISyncMember to)
		{
			to.CopyValues(from);
		}, allowTypeMismatch: true);
	}

	/// <summary>
	/// Whether the other worker is of the same type and its public members hold the same values
	/// (fields the same value, references the same target, lists the same elements).
	/// </summary>
	public bool PublicMembersEqual(Worker other)
	{
		if (other == null || other.GetType() != GetType())
		{
			return false;
		}
		for (int i = 0; i < SyncMemberCount; i++)
		{
			if (memberInfos[i].field.IsPublic && !MembersEqual(GetSyncMember(i), other.GetSyncMember(i)))
			{
				return false;
			}
		}
		return true;
	}

	private static bool MembersEqual(IWorldElement a, IWorldElement b)
	{
		switch (a)
		{
			case IField field:
				return b is IField otherField && Equals(field.BoxedValue, otherField.BoxedValue);
			case ISyncRef reference:
				return b is ISyncRef otherReference && reference.Target == otherReference.Target;
			case ISyncList list:
			{
				if (!(b is ISyncList otherList) || list.Count != otherList.Count)
				{
					return false;
				}
				for (int i = 0; i < list.Count; i++)
				{
					if (!MembersEqual(list.GetElement(i), otherList.GetElement(i)))
					{
						return false;
					}
				}
				return true;
			}
			case Worker worker:
				return b is Worker otherWorker && worker.PublicMembersEqual(otherWorker);
			default:
				return true;
		}
	}

	protected virtual void SyncMemberChanged(IChangeable member)
	{
	}

	public virtual void ChildChanged(IWorldElement child)
	{
		if (child is IChangeable changeable)
		{
			SyncMemberChanged(changeable);
		}
	}

	/// <summary>
	/// Adds every element the members reference (or only asset providers), recursing into sync
	/// objects and collections.
	/// </summary>
	public void GetReferencedObjects(List<IWorldElement> referencedObjects, bool assetRefOnly, bool persistentOnly = true, bool skipDontCopy = false)
	{
		for (int i = 0; i < SyncMemberCount; i++)
		{
			if (skipDontCopy && memberInfos[i].dontCopy)
			{
				continue;
			}
			CollectReferences(GetSyncMember(i), referencedObjects, assetRefOnly, persistentOnly, skipDontCopy);
		}
	}

	private static void CollectReferences(IWorldElement element, List<IWorldElement> referencedObjects, bool assetRefOnly, bool persistentOnly, bool skipDontCopy)
	{
		if (element == null || (persistentOnly && !element.IsPersistent))
		{
			return;
		}
		switch (element)
		{
			case ISyncRef syncRef:
				if (syncRef.Target != null && (!assetRefOnly || syncRef.Target.GetType().GetInterface("IAssetProvider") != null))
				{
					referencedObjects.Add(syncRef.Target);
				}
				break;
			case IWorker worker:
				worker.GetReferencedObjects(referencedObjects, assetRefOnly, persistentOnly, skipDontCopy);
				break;
			case ISyncList list:
				for (int i = 0; i < list.Count; i++)
				{
					CollectReferences(list.GetElement(i), referencedObjects, assetRefOnly, persistentOnly, skipDontCopy);
				}
				break;
			case ISyncDictionary dictionary:
				foreach (ISyncMember value in dictionary.Values)
				{
					CollectReferences(value, referencedObjects, assetRefOnly, persistentOnly, skipDontCopy);
				}
				break;
		}
	}

	/// <summary>
	/// Copies the values of the source's sync members into this worker's, member by member. Workers
	/// of another type only copy the members whose names match, when allowed.
	/// </summary>
	public void CopyValues(Worker source)
	{
		CopyValues(source, (ISyncMember from, ISyncMember to) => to.CopyValues(from), allowTypeMismatch: false);
	}

	public void CopyValues(Worker source, Action<ISyncMember, ISyncMember> copy, bool allowTypeMismatch)
	{
		if (source == null)
		{
			throw new ArgumentNullException(nameof(source));
		}
		bool sameType = source.GetType() == GetType();
		if (!sameType && !allowTypeMismatch)
		{
			throw new ArgumentException($"Cannot copy values from {source.GetType()} to {GetType()}");
		}
		for (int i = 0; i < SyncMemberCount; i++)
		{
			if (memberInfos[i].dontCopy)
			{
				continue;
			}
			ISyncMember from = sameType ? source.GetSyncMember(i) : source.GetSyncMember(memberInfos[i].name);
			ISyncMember to = GetSyncMember(i);
			if (from != null && from.GetType() == to.GetType())
			{
				copy(from, to);
			}
		}
	}

	/// <summary>
	/// Saves the worker as a dictionary: its ID under "ID" and each persistent member under its
	/// name.
	/// </summary>
	public virtual DataTreeNode Save(SaveControl control)
	{
		DataTreeDictionary dictionary = new DataTreeDictionary();
		dictionary.Add("ID", control.SaveReference(ReferenceID));
		control.RegisterTypeVersion(WorkerType, Version);
		OnSaving(control);
		for (int i = 0; i < SyncMemberCount; i++)
		{
			ISyncMember member = GetSyncMember(i);
			if (member.IsPersistent || control.SaveNonPersistent)
			{
				dictionary.Add(GetSyncMemberName(i), member.Save(control));
			}
		}
		return dictionary;
	}

	/// <summary>
	/// Associates the saved ID with this worker's RefID, so references to it resolve, then loads
	/// each member found under its name or an old name. Members missing from the data keep their
	/// values.
	/// </summary>
	public virtual void Load(DataTreeNode node, LoadControl control)
	{
		DataTreeDictionary dictionary = (DataTreeDictionary)node;
		DataTreeNode id = dictionary.TryGetNode("ID");
		if (id != null)
		{
			control.AssociateReference(ReferenceID, id);
		}
		OnLoading(node, control);
		for (int i = 0; i < SyncMemberCount; i++)
		{
			ISyncMember member = GetSyncMember(i);
			DataTreeNode memberNode = dictionary.TryGetNode(memberInfos[i].name);
			if (memberNode == null)
			{
				foreach (string oldName in memberInfos[i].oldNames)
				{
					memberNode = dictionary.TryGetNode(oldName);
					if (memberNode != null)
					{
						break;
					}
				}
			}
			if (memberNode != null)
			{
				member.Load(memberNode, control);
			}
		}
	}

	protected virtual void OnSaving(SaveControl control)
	{
	}

	/// <summary>
	/// Runs before the members load, with the worker's whole saved node.
	/// </summary>
	protected virtual void OnLoading(DataTreeNode node, LoadControl control)
	{
	}

	/// <summary>
	/// Disposes the members and leaves the world's registry. The worker can't be used afterwards.
	/// </summary>
	public virtual void Dispose()
	{
		if (IsDisposed)
		{
			return;
		}
		IsDisposed = true;
		try
		{
			Disposing?.Invoke(this);
			OnDispose();
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception in OnDispose of {this}:\n{ex}");
		}
		if (syncMembers != null)
		{
			foreach (ISyncMember member in syncMembers)
			{
				(member as SyncElement)?.PrepareDestroy();
			}
			foreach (ISyncMember member in syncMembers)
			{
				member.Dispose();
			}
		}
		World?.ReferenceController.UnregisterReference(this);
	}

	protected virtual void OnDispose()
	{
	}

	public TimeController Time => World.Time;

	public User LocalUser => World.LocalUser;

	/// <summary>
	/// The root of the local user's presence in the world, once they have one.
	/// </summary>
	public UserRoot LocalUserRoot => LocalUser?.Root;

	/// <summary>
	/// Where things the local user spawns for themselves go.
	/// </summary>
	public Slot LocalUserSpace => World.LocalUserSpace;

	public InputInterface InputInterface => Engine.InputInterface;

	public AudioSystem AudioSystem => Engine.AudioSystem;

	public EngineSkyFrostInterface Cloud => Engine.Cloud;

	public InputBindingManager Input => World.Input;

	public AudioManager Audio => World.Audio;

	public PermissionController Permissions => World.Permissions;

	public DebugManager Debug => World.Debug;

	/// <summary>
	/// Set while a change to the worker waits in the world's permission validations.
	/// </summary>
	public bool IsScheduledForValidation { get; internal set; }

	/// <summary>
	/// Whether the world's permissions let the local user (or, when ownerIsWarden is set, the user
	/// the worker belongs to) do what the check asks of the validators of type P for this worker.
	/// </summary>
	public bool CheckPermission<P>(Predicate<P> check, bool? ownerIsWarden = null) where P : class, IWorkerPermissions
	{
		User user = null;
		if (ownerIsWarden == true)
		{
			user = this as User ?? this.FindNearestParent<Slot>()?.ActiveUser;
		}
		return World.Permissions.Check<P>((IWorker)this, check, user);
	}

	/// <summary>
	/// Runs the action in the world's next update (as this worker's code, when it is updatable),
	/// or right away when asked to and already inside the world's update.
	/// </summary>
	public void RunSynchronously(Action action, bool immediatellyIfPossible = false)
	{
		World.RunSynchronously(action, immediatellyIfPossible, this as IUpdatable);
	}

	public Coroutine RunInSeconds(float seconds, Action action)
	{
		return World.Coroutines.RunInSeconds(seconds, action, this as IUpdatable);
	}

	public Coroutine RunInUpdates(int updates, Action action)
	{
		return World.Coroutines.RunInUpdates(updates, action, this as IUpdatable);
	}

	public Coroutine StartCoroutine(IEnumerator<Context> coroutine)
	{
		return World.Coroutines.StartCoroutine(coroutine, this as IUpdatable);
	}

	/// <summary>
	/// Runs the task on the world's update, its awaits coming back to it.
	/// </summary>
	public Task StartTask(Func<Task> task)
	{
		return World.Coroutines.StartTask(task, this as IUpdatable);
	}

	public Task<T> StartTask<T>(Func<Task<T>> task)
	{
		return World.Coroutines.StartTask(task, this as IUpdatable);
	}

	public Task StartTask<A>(Func<A, Task> task, A argument)
	{
		return World.Coroutines.StartTask(() => task(argument), this as IUpdatable);
	}

	/// <summary>
	/// Runs the task on the engine's update rather than the world's, so it goes on when the world
	/// is gone.
	/// </summary>
	public Task StartGlobalTask(Func<Task> task)
	{
		return Engine.GlobalCoroutineManager.StartTask(task);
	}

	public Task<T> StartGlobalTask<T>(Func<Task<T>> task)
	{
		return Engine.GlobalCoroutineManager.StartTask(task);
	}

	/// <summary>
	/// Runs the action on a background thread.
	/// </summary>
	public void RunInBackground(Action action)
	{
		Engine.WorkProcessor.Enqueue(action, WorkType.Asynchronous);
	}

	/// <summary>
	/// Completes after the seconds of world time; awaited on the world's update, the code after it
	/// runs there too.
	/// </summary>
	public Task DelaySeconds(float seconds)
	{
		TaskCompletionSource<bool> completion = new TaskCompletionSource<bool>();
		World.Coroutines.RunInSeconds(seconds, () => completion.TrySetResult(true));
		return completion.Task;
	}

	public override string ToString()
	{
		return $"{WorkerType.Name} ({ReferenceID})";
	}
}
