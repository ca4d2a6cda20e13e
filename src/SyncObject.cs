using System;
using System.Collections.Generic;
using System.Linq;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine;

/// <summary>
/// The base class for all lightweight serializable synced objects, including <see cref="T:FenrefenEngine.SyncField`1" />, <see cref="T:FenrefenEngine.SyncRef`1" />, <see cref="T:FenrefenEngine.SyncElement" />, <see cref="T:FenrefenEngine.SyncDictionary`2" />, <see cref="T:FenrefenEngine.SyncBag" />, <see cref="T:FenrefenEngine.SyncJob`1" />, <see cref="T:FenrefenEngine.SyncPlayback`5" />, ...
/// </summary>
public abstract class SyncObject : Worker, ISyncMember
{
	private Worker _worker;

	public override bool IsPersistent => true;

	public override string Name => Parent?.GetSyncMemberName(this);

	/// <summary>
	/// Cached on first read, so it must not be read before Parent is set; the nearest Component,
	/// UserComponent or Stream above owns this member.
	/// </summary>
	public Worker Worker => _worker ?? (_worker = Parent.FindNearestParent((Worker w) => w is Component || w is UserComponent || w is Stream));

	public Slot Slot => Component?.Slot;

	public Component Component => Worker as Component;

	/// <summary>
	/// Whether the sync object is in the init phase. During init phase, it will not emit events for changes.
	/// </summary>
	public bool IsInInitPhase { get; private set; }

	/// <summary>
	/// Explicitly end the initialization phase of this sync object. Call this only when you know what you're doing, otherwise call <see cref="M:FenrefenEngine.World.FinishInitialization" />.
	/// </summary>
	public void EndInitPhase()
	{
		// Members leave the init phase before this object does.
		EndInitializationStageForMembers();
		IsInInitPhase = false;
	}

	public void Initialize(World world, IWorldElement parent)
	{
		// Set before the worker and its members are set up, so changes made during setup emit no
		// events.
		IsInInitPhase = true;
		InitializeWorker(parent);
		OnAwake();
	}

	protected virtual void OnAwake()
	{
	}

	public bool IsLinked => ActiveLink != null;

	public bool IsDriven => ActiveLink?.IsDriving ?? false;

	public bool IsHooked => ActiveLink?.IsHooking ?? false;

	public bool IsDrivable => true;

	/// <summary>
	/// An inherited link takes precedence over the direct one.
	/// </summary>
	public ILinkRef ActiveLink => InheritedLink ?? DirectLink;

	public ILinkRef DirectLink { get; private set; }

	public ILinkRef InheritedLink { get; private set; }

	public IEnumerable<ILinkable> LinkableChildren => SyncMembers.Cast<ILinkable>();

	public void Link(ILinkRef link)
	{
		ILinkRef lastActiveLink = ActiveLink;
		DirectLink = link;
		// Children are only updated when the effective link changes; a direct link set under an
		// inherited one leaves them untouched.
		if (ActiveLink != lastActiveLink)
		{
			UpdateLinkChildren(link);
		}
	}

	public void InheritLink(ILinkRef link)
	{
		ILinkRef lastActiveLink = ActiveLink;
		InheritedLink = link;
		if (ActiveLink != lastActiveLink)
		{
			UpdateLinkChildren(link);
		}
	}

	public void ReleaseLink(ILinkRef link)
	{
		// Releasing a link that isn't the direct one is ignored.
		if (DirectLink == link)
		{
			ILinkRef lastActiveLink = ActiveLink;
			DirectLink = null;
			if (ActiveLink != lastActiveLink)
			{
				UpdateLinkChildren(link);
			}
		}
	}

	public void ReleaseInheritedLink(ILinkRef link)
	{
		// Only the link currently inherited may be released; any other throws.
		if (InheritedLink != link)
		{
			throw new Exception("The inherited link that's being released isn't the one that's currently inherited.\n" + $"Current inherited link: {InheritedLink}, trying to release: {link}");
		}
		ILinkRef lastActiveLink = ActiveLink;
		InheritedLink = null;
		if (ActiveLink != lastActiveLink)
		{
			UpdateLinkChildren(link);
		}
	}

	private void UpdateLinkChildren(ILinkRef changedLink)
	{
		// If a link remains, children inherit it; otherwise they release the link that was just
		// dropped.
		if (IsLinked)
		{
			foreach (ILinkable item in LinkableChildren)
			{
				item.InheritLink(ActiveLink);
			}
			return;
		}
		foreach (ILinkable item in LinkableChildren)
		{
			item.ReleaseInheritedLink(changedLink);
		}
	}

	public event Action<IChangeable> Changed;

	protected override void SyncMemberChanged(IChangeable member)
	{
		if (IsInInitPhase)
		{
			return;
		}
		Parent?.ChildChanged(member);
		this.Changed?.Invoke(this);
	}

	public void CopyValues(ISyncMember target)
	{
		base.CopyValues(target as SyncObject);
	}

	public void CopyValues(ISyncMember target, Action<ISyncMember, ISyncMember> copy)
	{
		CopyValues(target as SyncObject, copy, false);
	}

	protected override void InitializeSyncMembers()
	{
	}
}
