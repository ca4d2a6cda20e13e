/*
 * Makes one reference field follow another by attaching a copy or cast component to the slot
 * nearest the driven field, then setting that component's target, source and write-back flag. The
 * cast variants do not set the cast component's source directly. They drive it through a second
 * ReferenceCopy built by the plain overload, so each cast setup leaves two components on that
 * slot. DriveFromRef serves callers that hold only the untyped interface: it checks that the types
 * match, then picks the generic DriveFrom by reflection.
 */
using System;
using System.Reflection;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public static class ReferenceCopyExtensions
{
	/// <summary>
	/// Returns the ReferenceCopy that now drives reference from source. With searchForDuplicate
	/// set, a copy already on the slot that drives this same reference is reused and reconfigured,
	/// so repeated calls do not stack components. Without it, a new component is always attached.
	/// </summary>
	public static ReferenceCopy<T> DriveFrom<T>(this SyncRef<T> reference, SyncRef<T> source, bool writeBack = false, bool keepOriginalValue = false, bool searchForDuplicate = true) where T : class, IWorldElement
	{
		Slot slot = reference.FindNearestParent<Slot>();
		ReferenceCopy<T> referenceCopy;
		if (searchForDuplicate)
		{
			referenceCopy = slot.GetComponentOrAttach((ReferenceCopy<T> c) => c.Target.Target == reference);
		}
		else
		{
			referenceCopy = slot.AttachComponent<ReferenceCopy<T>>();
		}
		// Copying the current value into source first means the new drive starts out pointing at
		// what reference already held, instead of replacing it.
		if (keepOriginalValue)
		{
			source.Target = reference.Target;
		}
		referenceCopy.Target.Target = reference;
		referenceCopy.Source.Target = source;
		referenceCopy.WriteBack.Value = writeBack;
		return referenceCopy;
	}

	public static ReferenceCast<I, O> CastDriveFrom<I, O>(this SyncRef<O> reference, SyncRef<I> source, bool writeBack = false, bool keepOriginalValue = false, bool searchForDuplicate = true) where I : class, IWorldElement where O : class, IWorldElement
	{
		Slot slot = reference.FindNearestParent<Slot>();
		ReferenceCast<I, O> referenceCast;
		if (searchForDuplicate)
		{
			referenceCast = slot.GetComponentOrAttach((ReferenceCast<I, O> c) => c.Target.Target == reference);
		}
		else
		{
			referenceCast = slot.AttachComponent<ReferenceCast<I, O>>();
		}
		// The cast with as yields null when the current value is not an I, so in that case source
		// is cleared rather than kept.
		if (keepOriginalValue)
		{
			source.Target = reference.Target as I;
		}
		referenceCast.Target.Target = reference;
		SyncRef<I> castSource = referenceCast.Source;
		SyncRef<I> copySource = source;
		bool innerWriteBack = writeBack;
		// The inner copy never keeps the original value, because any keeping was already done on
		// source above. It always searches for a duplicate, so calling again reuses the same inner
		// copy.
		bool innerKeepOriginalValue = false;
		bool innerSearchForDuplicate = true;
		// The cast's Source is not assigned directly. It is driven from source by its own
		// ReferenceCopy, which passes writeBack through.
		castSource.DriveFrom(copySource, innerWriteBack, innerKeepOriginalValue, innerSearchForDuplicate);
		referenceCast.WriteBack.Value = writeBack;
		return referenceCast;
	}

	/// <summary>
	/// Type-safe version of DriveFrom that creates a ReferenceCast wrapping a converted reference.
	/// </summary>
	public static ReferenceCast<T, IAssetProvider<A>> DriveFrom<A, T>(this AssetRef<A> reference, SyncRef<T> source, bool writeBack = false, bool keepOriginalValue = false, bool searchForDuplicate = true) where A : class, IAsset where T : class, IAssetProvider<A>
	{
		// Same steps as CastDriveFrom, with the output fixed to IAssetProvider<A>, the type an
		// AssetRef<A> points at.
		Slot slot = reference.FindNearestParent<Slot>();
		ReferenceCast<T, IAssetProvider<A>> referenceCast;
		if (searchForDuplicate)
		{
			referenceCast = slot.GetComponentOrAttach((ReferenceCast<T, IAssetProvider<A>> c) => c.Target.Target == reference);
		}
		else
		{
			referenceCast = slot.AttachComponent<ReferenceCast<T, IAssetProvider<A>>>();
		}
		if (keepOriginalValue)
		{
			source.Target = reference.Target as T;
		}
		referenceCast.Target.Target = reference;
		SyncRef<T> castSource = referenceCast.Source;
		SyncRef<T> copySource = source;
		bool innerWriteBack = writeBack;
		bool innerKeepOriginalValue = false;
		bool innerSearchForDuplicate = true;
		// Here too the inner copy passes writeBack through.
		castSource.DriveFrom(copySource, innerWriteBack, innerKeepOriginalValue, innerSearchForDuplicate);
		referenceCast.WriteBack.Value = writeBack;
		return referenceCast;
	}

	/// <summary>
	/// Type-safe version of DriveFrom that creates a ReferenceCopy between AssetRefs.
	/// Since AssetRef&lt;A&gt; targets IAssetProvider&lt;A&gt;, this is type-safe without casting.
	/// </summary>
	public static ReferenceCopy<IAssetProvider<A>> DriveFrom<A>(this AssetRef<A> reference, AssetRef<A> source, bool writeBack = false, bool keepOriginalValue = false, bool searchForDuplicate = true) where A : class, IAsset
	{
		Slot slot = reference.FindNearestParent<Slot>();
		ReferenceCopy<IAssetProvider<A>> referenceCopy;
		if (searchForDuplicate)
		{
			referenceCopy = slot.GetComponentOrAttach((ReferenceCopy<IAssetProvider<A>> c) => c.Target.Target == reference);
		}
		else
		{
			referenceCopy = slot.AttachComponent<ReferenceCopy<IAssetProvider<A>>>();
		}
		if (keepOriginalValue)
		{
			source.Target = reference.Target;
		}
		referenceCopy.Target.Target = reference;
		referenceCopy.Source.Target = source;
		referenceCopy.WriteBack.Value = writeBack;
		return referenceCopy;
	}

	public static void DriveFromRef(this ISyncRef reference, ISyncRef source, bool writeBack = false, bool keepOriginalValue = false, bool searchForDuplicate = true)
	{
		Type targetType = reference.TargetType;
		Type sourceType = source.TargetType;
		// Throws when the two fields point at different types. Only equal types are handled, so no
		// cast component is ever chosen here.
		if (targetType != sourceType)
		{
			throw new Exception($"Target and source types must match! Source: {sourceType}, Target: {targetType}");
		}
		// Takes the type argument from the SyncRef<> base of reference's runtime type and invokes
		// the public static generic DriveFrom built with it, passing the flags through unchanged.
		// The created component is not returned.
		Type type = reference.GetType().GetGenericArgumentsFromClass(typeof(SyncRef<>))[0];
		typeof(ReferenceCopyExtensions).GetGenericMethod("DriveFrom", BindingFlags.Static | BindingFlags.Public, type).Invoke(null, new object[5] { reference, source, writeBack, keepOriginalValue, searchForDuplicate });
	}
}
