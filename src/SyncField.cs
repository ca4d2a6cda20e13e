using System;
using System.Collections.Generic;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A synchronized value of T. While driven, the field takes writes only from its driver (the drive's
/// component running, or the drive's value-set hook); other writes go to the hook when there is one
/// and are refused otherwise.
/// </summary>
public class SyncField<T> : ConflictingSyncElement, IField<T>
{
	protected T value;

	public event SyncFieldEvent<T> OnValueChange;

	public Type ValueType => typeof(T);

	public virtual T Value
	{
		get
		{
			return value;
		}
		set
		{
			if (IsDriven && !ActiveLink.IsModificationAllowed)
			{
				if (ActiveLink is IValueSetHook<T> hook && hook.HasValueSetHook)
				{
					hook.RunValueSetHook(this, value);
				}
				return;
			}
			InternalSetValue(in value);
		}
	}

	public object BoxedValue
	{
		get
		{
			return value;
		}
		set
		{
			Value = value == null ? default(T) : (T)value;
		}
	}

	/// <summary>
	/// Whether a write now would be taken: always, unless a driver other than the current code holds
	/// the field.
	/// </summary>
	public bool CanWrite => !IsDriven || ActiveLink.IsModificationAllowed || (ActiveLink is IValueSetHook<T> hook && hook.HasValueSetHook);

	/// <summary>
	/// Stores the value; returns false when it equals the current one. Driven values are local to
	/// each peer, so they are not recorded for sync.
	/// </summary>
	protected virtual bool InternalSetValue(in T newValue, bool sync = true, bool change = true)
	{
		if (EqualityComparer<T>.Default.Equals(value, newValue))
		{
			return false;
		}
		BeginModification();
		try
		{
			value = newValue;
			WasChanged = true;
			if (sync && !IsDriven)
			{
				InvalidateSyncElement();
			}
			if (change)
			{
				ValueChanged();
			}
		}
		finally
		{
			EndModification();
		}
		return true;
	}

	protected virtual void ValueChanged()
	{
		if (IsInInitPhase)
		{
			return;
		}
		OnValueChange?.Invoke(this);
		SyncElementChanged();
	}

	protected override DataTreeNode InternalSave(SaveControl control)
	{
		return LoadSaveHelper.SaveValue(value);
	}

	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		InternalSetValue(LoadSaveHelper.LoadValue<T>(node));
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		Value = ((SyncField<T>)source).Value;
	}

	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		Coder<T>.Encode(value, writer);
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		InternalSetValue(Coder<T>.Decode(reader), sync: false);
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

	public static implicit operator T(SyncField<T> field)
	{
		return field.Value;
	}

	public override string ToString()
	{
		return value?.ToString() ?? "null";
	}
}
