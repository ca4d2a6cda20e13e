/*
 * Base for sync elements that carry no data. Such an element reports itself as confirmed, valid
 * and not driven, and has no linkable children or member names. Saving writes a null value, while
 * loading, full encode and decode, copying and clearing dirty state do nothing. Confirm,
 * Invalidate, Validate and delta encode or decode throw NotSupportedException. Links are still
 * stored, so the element can take part in linking.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public abstract class EmptySyncElement : SyncElement
{
	public override bool IsConfirmed => true;

	public override bool IsValid => true;

	public override IEnumerable<ILinkable> LinkableChildren => null;

	public override string GetSyncMemberName(ISyncMember member)
	{
		return null;
	}

	public override bool IsDriven => false;

	public override void Link(ILinkRef link)
	{
		base.DirectLink = link;
	}

	public override void InheritLink(ILinkRef link)
	{
		base.InheritedLink = link;
	}

	public override void ReleaseLink(ILinkRef link)
	{
		// The cast to object makes this a reference comparison, so only the exact link instance
		// that is held gets cleared.
		if (link == (object)base.DirectLink)
		{
			base.DirectLink = null;
		}
	}

	public override void ReleaseInheritedLink(ILinkRef link)
	{
		if (link == (object)base.InheritedLink)
		{
			base.InheritedLink = null;
		}
	}

	public override void Confirm(ulong confirmSyncTime)
	{
		throw new NotSupportedException();
	}

	public override void Invalidate()
	{
		throw new NotSupportedException();
	}

	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
	}

	protected override DataTreeNode InternalSave(SaveControl control)
	{
		// A null string value keeps a node in the saved tree even though there is no data.
		return new DataTreeValue((string)null);
	}

	public override MessageValidity Validate(BinaryMessageBatch syncMessage, BinaryReader reader, List<ValidationGroup.Rule> rules)
	{
		throw new NotSupportedException();
	}

	protected override void InternalClearDirty()
	{
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
	}

	/// <summary>
	/// Writes nothing, matching InternalDecodeFull, which reads nothing.
	/// </summary>
	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
	}

	protected override void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		throw new NotSupportedException();
	}

	protected override void InternalEncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		throw new NotSupportedException();
	}
}
