using System;
using System.Collections.Generic;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of the sync members that hold data themselves (fields, references, lists, bags, arrays).
/// A change during the init phase raises no events; afterwards each change raises Changed and
/// tells the parent, which marks its component for the world's changes stage.
/// </summary>
public abstract class SyncElement : ISyncMember, ISyncElement
{
	private int modificationLevel;

	private int modificationBlock;

	private bool isNonPersistent;

	public World World { get; private set; }

	public IWorldElement Parent { get; private set; }

	public RefID ReferenceID { get; private set; }

	public virtual string Name => Parent?.GetSyncMemberName(this);

	public bool IsLocalElement => ReferenceID.IsLocalID;

	public virtual bool IsPersistent => !isNonPersistent && (Parent?.IsPersistent ?? true);

	public bool IsDisposed { get; private set; }

	public bool IsRemoved => IsDisposed;

	public bool IsInInitPhase { get; private set; }

	/// <summary>
	/// Non-drivable members refuse links that drive them.
	/// </summary>
	public bool IsDrivable { get; private set; } = true;

	public bool DontCopy { get; private set; }

	public bool IsSyncDirty { get; private set; }

	public virtual bool IsConfirmed => !IsSyncDirty;

	public virtual bool IsValid => true;

	/// <summary>
	/// Whether changes are recorded for the network: not for local elements, nor in worlds that
	/// no session synchronizes.
	/// </summary>
	protected bool GenerateSyncData => !IsLocalElement && World != null && World.IsSynchronized;

	/// <summary>
	/// The component, user component or stream that owns this member, if any.
	/// </summary>
	public Worker Worker => Parent?.FindNearestParent((Worker w) => w is Component || w is UserComponent || w is Stream);

	public Component Component => Worker as Component;

	public Slot Slot => Component?.Slot ?? Parent?.FindNearestParent<Slot>();

	public event Action<IChangeable> Changed;

	/// <summary>
	/// Whether the element is left out of saves (its parent may leave it out too).
	/// </summary>
	public bool NonPersistent
	{
		get
		{
			return isNonPersistent;
		}
		set
		{
			isNonPersistent = value;
		}
	}

	public void MarkNonPersistent()
	{
		isNonPersistent = true;
	}

	public void MarkNonDrivable()
	{
		IsDrivable = false;
	}

	public void MarkDontCopy()
	{
		DontCopy = true;
	}

	public virtual void Initialize(World world, IWorldElement parent)
	{
		if (World != null)
		{
			throw new InvalidOperationException("Sync element is already initialized: " + this);
		}
		IsInInitPhase = true;
		World = world;
		Parent = parent;
		ReferenceID = world.ReferenceController.AllocateID();
		world.ReferenceController.RegisterReference(this);
	}

	public virtual void EndInitPhase()
	{
		IsInInitPhase = false;
	}

	/// <summary>
	/// Brackets a change of the element's data. Throws while modification is blocked, which it is
	/// while the element tells listeners about a change that must not be interleaved with another.
	/// </summary>
	protected void BeginModification()
	{
		if (modificationBlock > 0)
		{
			throw new InvalidOperationException("Modification of " + this + " is blocked while its change is being processed");
		}
		modificationLevel++;
	}

	protected void EndModification()
	{
		modificationLevel--;
	}

	protected bool IsBeingModified => modificationLevel > 0;

	protected void BlockModification()
	{
		modificationBlock++;
	}

	protected void UnblockModification()
	{
		modificationBlock--;
	}

	/// <summary>
	/// Raises Changed and tells the parent, unless the element is still in its init phase.
	/// </summary>
	protected void SyncElementChanged(IChangeable member = null)
	{
		if (IsInInitPhase || IsDisposed)
		{
			return;
		}
		WasChanged = true;
		if (member == null)
		{
			OwnDataChanged();
		}
		Changed?.Invoke(this);
		Parent?.ChildChanged(this);
	}

	/// <summary>
	/// Called when the element's own data (not a child's) changed.
	/// </summary>
	protected virtual void OwnDataChanged()
	{
	}

	/// <summary>
	/// Set by every change of the element; the owner clears it when it has reacted.
	/// </summary>
	public bool WasChanged { get; set; }

	public bool GetWasChangedAndClear()
	{
		bool wasChanged = WasChanged;
		WasChanged = false;
		return wasChanged;
	}

	/// <summary>
	/// The element's name after the names of the elements it is in, down from its worker.
	/// </summary>
	public string NameWithPath => (Parent is SyncElement parent ? parent.NameWithPath : Parent?.Name) + "." + Name;

	public virtual void ChildChanged(IWorldElement child)
	{
		SyncElementChanged(child as IChangeable);
	}

	/// <summary>
	/// Whether the element is on its world's list of dirty elements, which the next delta collects.
	/// </summary>
	private bool isRegisteredDirty;

	/// <summary>
	/// Whether the element is taking a state received from the session right now.
	/// </summary>
	private bool isDecoding;

	/// <summary>
	/// Marks the element as changed since the last sync and puts it, once, on the world's list of
	/// dirty elements that the session's next delta collects. Neither the values set in the init
	/// phase (the encoding of what the element is in carries them) nor those received from the
	/// session are changes to send.
	/// </summary>
	protected void InvalidateSyncElement()
	{
		if (GenerateSyncData && !IsInInitPhase && !isDecoding)
		{
			IsSyncDirty = true;
			if (!isRegisteredDirty)
			{
				isRegisteredDirty = true;
				World.SyncController.AddDirtySyncElement(this);
			}
		}
	}

	public void ClearDirty()
	{
		InternalClearDirty();
		IsSyncDirty = false;
		isRegisteredDirty = false;
	}

	public virtual string GetSyncMemberName(ISyncMember member)
	{
		return null;
	}

	/// <summary>
	/// Saves the element's RefID under "ID", so references to it can be restored, and its data
	/// under "Data".
	/// </summary>
	public DataTreeNode Save(SaveControl control)
	{
		DataTreeDictionary dictionary = new DataTreeDictionary();
		dictionary.Add("ID", control.SaveReference(ReferenceID));
		dictionary.Add("Data", InternalSave(control));
		return dictionary;
	}

	public void Load(DataTreeNode node, LoadControl control)
	{
		DataTreeDictionary dictionary = (DataTreeDictionary)node;
		DataTreeNode id = dictionary.TryGetNode("ID");
		if (id != null)
		{
			control.AssociateReference(ReferenceID, id);
		}
		IsLoading = true;
		try
		{
			InternalLoad(dictionary["Data"], control);
		}
		finally
		{
			IsLoading = false;
		}
	}

	/// <summary>
	/// Whether the element is taking its data from a save right now.
	/// </summary>
	public bool IsLoading { get; private set; }

	protected abstract DataTreeNode InternalSave(SaveControl control);

	protected abstract void InternalLoad(DataTreeNode node, LoadControl control);

	/// <summary>
	/// Takes the source's data into this element.
	/// </summary>
	public void CopyValues(ISyncMember source)
	{
		CopyValues(source, (ISyncMember from, ISyncMember to) => to.CopyValues(from));
	}

	public void CopyValues(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		InternalCopy(source, copy);
	}

	protected abstract void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy);

	public void EncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		InternalEncodeFull(writer, outboundMessage);
	}

	public void DecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		isDecoding = true;
		try
		{
			InternalDecodeFull(reader, inboundMessage);
		}
		finally
		{
			isDecoding = false;
		}
	}

	public void EncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		InternalEncodeDelta(writer, outboundMessage);
		ClearDirty();
	}

	public void DecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		isDecoding = true;
		try
		{
			InternalDecodeDelta(reader, inboundMessage);
		}
		finally
		{
			isDecoding = false;
		}
	}

	protected abstract void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage);

	protected abstract void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage);

	protected abstract void InternalEncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage);

	protected abstract void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage);

	protected abstract void InternalClearDirty();

	/// <summary>
	/// A delta is valid unless extra rules reject it; elements with own rules override this.
	/// </summary>
	public virtual MessageValidity Validate(BinaryMessageBatch syncMessage, BinaryReader reader, List<ValidationGroup.Rule> rules)
	{
		if (IsHostOnly && syncMessage?.SenderUser != null && !syncMessage.SenderUser.IsHost)
		{
			return MessageValidity.Ignore;
		}
		return MessageValidity.Valid;
	}

	/// <summary>
	/// Only the host's changes of the element are taken from the session; others' are ignored.
	/// </summary>
	public bool IsHostOnly { get; private set; }

	public void MarkHostOnly()
	{
		IsHostOnly = true;
	}

	/// <summary>
	/// The peers agreed on the element's state up to the given time.
	/// </summary>
	public virtual void Confirm(ulong confirmSyncTime)
	{
		IsSyncDirty = false;
	}

	/// <summary>
	/// The last change was rejected; the element waits for the authority's state.
	/// </summary>
	public virtual void Invalidate()
	{
		IsSyncDirty = true;
	}

	public bool IsLinked => ActiveLink != null;

	public virtual bool IsDriven => ActiveLink?.IsDriving ?? false;

	public bool IsHooked => ActiveLink?.IsHooking ?? false;

	/// <summary>
	/// An inherited link takes precedence over the direct one.
	/// </summary>
	public ILinkRef ActiveLink => InheritedLink ?? DirectLink;

	public ILinkRef DirectLink { get; protected set; }

	public ILinkRef InheritedLink { get; protected set; }

	public virtual IEnumerable<ILinkable> LinkableChildren => Array.Empty<ILinkable>();

	public virtual void Link(ILinkRef link)
	{
		if (!IsDrivable && link.IsDriving)
		{
			throw new InvalidOperationException(this + " cannot be driven");
		}
		ILinkRef last = ActiveLink;
		DirectLink = link;
		if (ActiveLink != last)
		{
			UpdateLinkChildren(last);
		}
	}

	public virtual void InheritLink(ILinkRef link)
	{
		// A member that can't be driven stays its owner's own while the owner is driven.
		if (!IsDrivable && link.IsDriving)
		{
			return;
		}
		ILinkRef last = ActiveLink;
		InheritedLink = link;
		if (ActiveLink != last)
		{
			UpdateLinkChildren(last);
		}
	}

	public virtual void ReleaseLink(ILinkRef link)
	{
		if (DirectLink != link)
		{
			return;
		}
		ILinkRef last = ActiveLink;
		DirectLink = null;
		if (link.IsDriving && !IsDriven)
		{
			World?.LinkManager.DriveReleased(this);
		}
		if (ActiveLink != last)
		{
			UpdateLinkChildren(last);
		}
	}

	public virtual void ReleaseInheritedLink(ILinkRef link)
	{
		if (InheritedLink != link)
		{
			return;
		}
		ILinkRef last = ActiveLink;
		InheritedLink = null;
		if (ActiveLink != last)
		{
			UpdateLinkChildren(last);
		}
	}

	private void UpdateLinkChildren(ILinkRef lastLink)
	{
		IEnumerable<ILinkable> children = LinkableChildren;
		if (children == null)
		{
			return;
		}
		foreach (ILinkable child in children)
		{
			if (ActiveLink != null)
			{
				child.InheritLink(ActiveLink);
			}
			else if (child.InheritedLink == lastLink)
			{
				child.ReleaseInheritedLink(lastLink);
			}
		}
	}

	/// <summary>
	/// Called when the element's owner is being destroyed, before the element is disposed.
	/// </summary>
	internal virtual void PrepareDestroy()
	{
	}

	/// <summary>
	/// Leaves the world's registry; links to the element are released by their owners.
	/// </summary>
	public virtual void Dispose()
	{
		if (IsDisposed)
		{
			return;
		}
		IsDisposed = true;
		Changed = null;
		World?.ReferenceController.UnregisterReference(this);
	}

	/// <summary>
	/// Disposes a child element that the element itself created and owns.
	/// </summary>
	protected void UnregisterChildElement(IWorldElement element)
	{
		World?.ReferenceController.UnregisterReference(element);
	}

	public override string ToString()
	{
		return $"{GetType().Name} {Name} ({ReferenceID}) on {Parent}";
	}
}
