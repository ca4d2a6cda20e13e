using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A synchronized reference to an element of the same world, stored as its RefID. A RefID whose
/// element isn't there yet (loading, arriving over the network) is kept and resolved once the
/// element registers.
/// </summary>
public partial class SyncRef<T> : ConflictingSyncElement, ISyncRef<T>, ISyncRef, ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable where T : class, IWorldElement
{
	private RefID targetID;

	private T target;

	public event ReferenceEvent<T> OnTargetChange;

	public Type TargetType => typeof(T);

	/// <summary>
	/// The referenced element, or null when there is none, it was removed or isn't available yet.
	/// </summary>
	public virtual T Target
	{
		get
		{
			T element = RawTarget;
			if (element == null || element.IsRemoved)
			{
				return null;
			}
			return element;
		}
		set
		{
			if (value != null && value.World != World)
			{
				throw new InvalidOperationException($"Cannot reference {value} from another world");
			}
			if (IsDriven && !ActiveLink.IsModificationAllowed && ActiveLink is RefDrive<T> drive && drive.HasReferenceHook)
			{
				drive.RunReferenceHook(this, value);
				return;
			}
			SetReference(value?.ReferenceID ?? RefID.Null);
		}
	}

	/// <summary>
	/// The element with the stored RefID, removed or not; null while it can't be found.
	/// </summary>
	public T RawTarget
	{
		get
		{
			if (target == null && targetID != RefID.Null && World != null && !IsBeingModified)
			{
				target = World.ReferenceController.GetObjectOrNull(in targetID) as T;
				if (target != null)
				{
					OnReferenceChanged(null, target);
					RunObjectAvailable();
				}
			}
			return target;
		}
	}

	IWorldElement ISyncRef.Target
	{
		get
		{
			return Target;
		}
		set
		{
			if (value != null && !(value is T))
			{
				throw new ArgumentException($"{value} is not a {typeof(T)}");
			}
			Target = (T)value;
		}
	}

	IWorldElement ISyncRef.RawTarget => RawTarget;

	public RefID Value
	{
		get
		{
			return targetID;
		}
		set
		{
			SetReference(value);
		}
	}

	/// <summary>
	/// Whether the reference names an element that was removed.
	/// </summary>
	public bool IsTargetRemoved => targetID != RefID.Null && (RawTarget?.IsRemoved ?? State == ReferenceState.Removed);

	public ReferenceState State
	{
		get
		{
			if (targetID == RefID.Null)
			{
				return ReferenceState.Null;
			}
			IWorldElement element = World?.ReferenceController.GetObjectOrNull(in targetID);
			if (element == null)
			{
				return target != null ? ReferenceState.Removed : ReferenceState.Waiting;
			}
			if (!(element is T))
			{
				return ReferenceState.Invalid;
			}
			return element.IsRemoved ? ReferenceState.Removed : ReferenceState.Available;
		}
	}

	/// <summary>
	/// Drives may not change the reference except through the driver; see <see cref="SyncField{T}"/>.
	/// </summary>
	private void SetReference(RefID id)
	{
		if (IsDriven && !ActiveLink.IsModificationAllowed)
		{
			return;
		}
		if (id == targetID && (id == RefID.Null || RawTarget != null))
		{
			return;
		}
		BeginModification();
		try
		{
			T lastTarget = target;
			targetID = id;
			target = World?.ReferenceController.GetObjectOrNull(in id) as T;
			WasChanged = true;
			if (!IsDriven)
			{
				InvalidateSyncElement();
			}
			OnReferenceChanged(lastTarget, target);
			RunReferenceChanged();
			if (target != null)
			{
				RunObjectAvailable();
			}
			if (!IsInInitPhase)
			{
				OnTargetChange?.Invoke(this);
				SyncElementChanged();
			}
		}
		finally
		{
			EndModification();
		}
	}

	/// <summary>
	/// Called after the reference moved from one target to another.
	/// </summary>
	protected virtual void OnReferenceChanged(T lastTarget, T newTarget)
	{
	}

	/// <summary>
	/// Called when the stored RefID changed, before its element is known to be there.
	/// </summary>
	protected virtual void RunReferenceChanged()
	{
	}

	/// <summary>
	/// Called once the referenced element is there: right away when it already exists, or when it
	/// is found later.
	/// </summary>
	protected virtual void RunObjectAvailable()
	{
	}

	public static implicit operator T(SyncRef<T> reference)
	{
		return reference?.Target;
	}

	public bool TrySet(IWorldElement element)
	{
		if (element != null && (!(element is T) || element.World != World))
		{
			return false;
		}
		Target = (T)element;
		return Target == element;
	}

	public void Clear()
	{
		Target = null;
	}

	protected override DataTreeNode InternalSave(SaveControl control)
	{
		return control.SaveReference(targetID);
	}

	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		control.RequestReference(node, this);
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		Target = ((SyncRef<T>)source).Target;
	}

	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		writer.Write7BitEncoded((ulong)targetID);
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		SetReference((RefID)reader.Read7BitEncoded());
	}

	protected override void InternalEncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		InternalEncodeFull(writer, outboundMessage);
	}

	protected override void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		InternalDecodeFull(reader, inboundMessage);
	}

	protected override void InternalClearDirty()
	{
	}

	public override string ToString()
	{
		return $"{Name}: {targetID} ({RawTarget})";
	}
}

/// <summary>
/// A reference to any kind of world element.
/// </summary>
public class SyncRef : SyncRef<IWorldElement>
{
}
