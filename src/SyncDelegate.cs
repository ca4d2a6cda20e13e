/*
 * Stores a delegate as three fields plus a cache: the target RefID, the method name, the static
 * declaring type, and the last resolved delegate. Every write goes through SetData, which returns
 * early when nothing differs. Otherwise it updates the fields inside a modification bracket,
 * invalidates and raises SyncElementChanged. Reading Target resolves lazily by reflection through
 * FindMethod. Saving, loading and network encoding carry only the three fields, so the receiver
 * rebuilds the delegate itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A synchronized delegate: a method of an element of the world (kept as the element's RefID and
/// the method name), or a static method (its type and name). A delegate to anything else works
/// on this machine only and is neither synced nor saved.
/// </summary>
public partial class SyncDelegate<T> : ConflictingSyncElement, ISyncDelegate where T : class, Delegate
{
	/// <summary>
	/// FindMethod combines these flags with DeclaredOnly and walks base types itself, one type at a
	/// time.
	/// </summary>
	private const BindingFlags METHOD_FLAGS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

	private RefID targetID;

	private string methodName;

	private Type staticType;

	/// <summary>
	/// Null means either not resolved yet or resolution failed. A failed resolution is retried on
	/// every Target read.
	/// </summary>
	private T cached;

	public Type TargetType => typeof(T);

	public string MethodName
	{
		get
		{
			return methodName;
		}
		set
		{
			// Keeps the target and type. The cache is dropped, because SetData stores a null
			// resolved delegate.
			SetData(targetID, value, staticType);
		}
	}

	public Type Type
	{
		get
		{
			return staticType;
		}
		set
		{
			// Setting a static type clears the target RefID.
			SetData(RefID.Null, methodName, value);
		}
	}

	public bool IsStaticReference => staticType != null;

	public T Target
	{
		get
		{
			if (cached == null && methodName != null)
			{
				cached = Resolve();
			}
			return cached;
		}
		set
		{
			if (IsDriven && !ActiveLink.IsModificationAllowed)
			{
				return;
			}
			if (value == null)
			{
				SetData(RefID.Null, null, null);
			}
			else if (value.Target == null)
			{
				// A delegate with no target is a static method, so its declaring type is stored.
				SetData(RefID.Null, value.Method.Name, value.Method.DeclaringType, value);
			}
			else if (value.Target is IWorldElement element && element.World == World)
			{
				// An instance method on an element of this world is stored by RefID, with no
				// static type.
				SetData(element.ReferenceID, value.Method.Name, null, value);
			}
			else
			{
				// For any other delegate all three fields are null and only the cache holds it.
				// Target still returns it locally, but State reports Null and nothing is encoded
				// or saved.
				SetData(RefID.Null, null, null, value);
			}
		}
	}

	public Delegate Method
	{
		get
		{
			return Target;
		}
		set
		{
			// Throws on the wrong delegate type. TrySet returns false instead.
			if (value != null && !(value is T))
			{
				throw new ArgumentException($"{value} is not a {typeof(T)}");
			}
			Target = (T)value;
		}
	}

	/// <summary>
	/// The element whose method is referenced; null for static and local delegates.
	/// </summary>
	IWorldElement ISyncRef.Target
	{
		get
		{
			IWorldElement element = World?.ReferenceController.GetObjectOrNull(in targetID);
			// A removed element reads as null here, while RawTarget still returns it.
			return element == null || element.IsRemoved ? null : element;
		}
		set
		{
			// Keeps the method name but clears any static type, turning the delegate into an
			// instance reference.
			SetData(value?.ReferenceID ?? RefID.Null, methodName, null);
		}
	}

	IWorldElement ISyncRef.RawTarget => World?.ReferenceController.GetObjectOrNull(in targetID);

	public RefID Value
	{
		get
		{
			return targetID;
		}
		set
		{
			SetData(value, methodName, null);
		}
	}

	public ReferenceState State
	{
		get
		{
			// The checks run in order: no name gives Null; an instance reference whose object is
			// not found gives Waiting; otherwise resolution decides between Available and Invalid.
			if (methodName == null)
			{
				return ReferenceState.Null;
			}
			if (staticType == null && World?.ReferenceController.GetObjectOrNull(in targetID) == null)
			{
				return ReferenceState.Waiting;
			}
			return Target == null ? ReferenceState.Invalid : ReferenceState.Available;
		}
	}

	public bool TrySet(Delegate target)
	{
		if (target != null && !(target is T))
		{
			return false;
		}
		Target = (T)target;
		return true;
	}

	public bool TrySet(IWorldElement target)
	{
		// Only elements of this world are accepted. Null is accepted and clears the target.
		if (target != null && target.World != World)
		{
			return false;
		}
		((ISyncRef)this).Target = target;
		return true;
	}

	public void Clear()
	{
		Target = null;
	}

	private T Resolve()
	{
		if (staticType != null)
		{
			MethodInfo method = FindMethod(staticType, BindingFlags.Static);
			// Because binding failures don't throw, a method that cannot bind to T resolves to
			// null.
			return method == null ? null : (T)Delegate.CreateDelegate(typeof(T), method, throwOnBindFailure: false);
		}
		object target = World?.ReferenceController.GetObjectOrNull(in targetID);
		if (target == null)
		{
			return null;
		}
		MethodInfo instanceMethod = FindMethod(target.GetType(), BindingFlags.Instance);
		return instanceMethod == null ? null : (T)Delegate.CreateDelegate(typeof(T), target, instanceMethod, throwOnBindFailure: false);
	}

	/// <summary>
	/// The method with the stored name (or an old name from its SyncMethod attribute) whose
	/// parameters fit the delegate.
	/// </summary>
	private MethodInfo FindMethod(Type type, BindingFlags flags)
	{
		// The delegate's parameter types come from its Invoke method.
		ParameterInfo[] parameters = typeof(T).GetMethod("Invoke").GetParameters();
		for (Type t = type; t != null; t = t.BaseType)
		{
			foreach (MethodInfo method in t.GetMethods(METHOD_FLAGS | flags | BindingFlags.DeclaredOnly))
			{
				// A stored name "Foo" still finds a method now called "Bar" when Bar's SyncMethod
				// attribute lists "Foo" among its OldNames. The first match, searching from the
				// most derived type, wins.
				bool nameMatches = method.Name == methodName || (method.GetCustomAttribute<SyncMethod>()?.OldNames?.Contains(methodName) ?? false);
				if (nameMatches && ParametersMatch(method.GetParameters(), parameters))
				{
					return method;
				}
			}
		}
		return null;
	}

	private static bool ParametersMatch(ParameterInfo[] a, ParameterInfo[] b)
	{
		if (a.Length != b.Length)
		{
			return false;
		}
		for (int i = 0; i < a.Length; i++)
		{
			// Each method parameter must accept the delegate's argument. A method taking object
			// matches a delegate passing string, but not the other way round. Return types are
			// left for CreateDelegate to check.
			if (!a[i].ParameterType.IsAssignableFrom(b[i].ParameterType))
			{
				return false;
			}
		}
		return true;
	}

	private void SetData(RefID id, string name, Type type, T resolved = null)
	{
		// With no new delegate given, equal fields keep the current cache. A different delegate
		// for the same fields still replaces the cache.
		if (id == targetID && name == methodName && type == staticType && (resolved == null || resolved == cached))
		{
			return;
		}
		BeginModification();
		try
		{
			targetID = id;
			methodName = name;
			staticType = type;
			// A null here makes the next Target read resolve again.
			cached = resolved;
			InvalidateSyncElement();
		}
		finally
		{
			EndModification();
		}
		SyncElementChanged();
	}

	protected override DataTreeNode InternalSave(SaveControl control)
	{
		DataTreeDictionary dictionary = new DataTreeDictionary();
		dictionary.Add("Target", control.SaveReference(targetID));
		dictionary.Add("Method", new DataTreeValue(methodName));
		dictionary.Add("Type", control.SaveType(staticType));
		return dictionary;
	}

	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		DataTreeDictionary dictionary = (DataTreeDictionary)node;
		Type type = control.DecodeType(dictionary.TryGetNode("Type")).type;
		// The RefID stays null at this point. The target is requested from the load control only
		// when no static type was stored.
		SetData(RefID.Null, dictionary.TryGetNode("Method")?.LoadString(), type);
		if (type == null)
		{
			control.RequestReference(dictionary["Target"], this);
		}
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		SyncDelegate<T> other = (SyncDelegate<T>)source;
		// The other side's cached delegate is shared as well, so a local-only delegate carries
		// over even though its fields are all null.
		SetData(other.targetID, other.methodName, other.staticType, other.cached);
	}

	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		writer.Write7BitEncoded((ulong)targetID);
		// A null name or type is written as an empty string, and decoding turns an empty string
		// back into null.
		writer.Write(methodName ?? "");
		writer.Write(staticType?.AssemblyQualifiedName ?? "");
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		RefID id = (RefID)reader.Read7BitEncoded();
		string name = reader.ReadString();
		string typeName = reader.ReadString();
		// Type.GetType returns null for a type name it cannot find, so that delegate then reads as
		// an instance reference.
		SetData(id, name.Length == 0 ? null : name, typeName.Length == 0 ? null : Type.GetType(typeName));
	}

	protected override void InternalEncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		InternalEncodeFull(writer, outboundMessage);
	}

	protected override void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		InternalDecodeFull(reader, inboundMessage);
	}

	/// <summary>
	/// Empty because nothing is tracked between syncs.
	/// </summary>
	protected override void InternalClearDirty()
	{
	}
}
