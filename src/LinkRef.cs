using System;

namespace FenrefenEngine;

/// <summary>
/// A reference that links its target: the target knows it is linked and by whom, and other links
/// are refused while this one holds it. A plain link neither drives nor hooks the target.
/// </summary>
public class LinkRef<T> : SyncRef<T>, ILinkRef where T : class, ILinkable
{
	public bool WasLinkGranted { get; private set; }

	/// <summary>
	/// The target is set and this reference holds its link.
	/// </summary>
	public bool IsLinkValid => WasLinkGranted && Target != null;

	public virtual bool IsDriving => false;

	public virtual bool IsHooking => false;

	/// <summary>
	/// A link that doesn't drive leaves the target's value open to everyone.
	/// </summary>
	public virtual bool IsModificationAllowed => !IsDriving;

	ILinkable ILinkRef.Target => Target;

	protected override void OnReferenceChanged(T lastTarget, T newTarget)
	{
		if (lastTarget != null && WasLinkGranted)
		{
			WasLinkGranted = false;
			lastTarget.ReleaseLink(this);
		}
		if (newTarget != null)
		{
			GrantLink();
		}
	}

	/// <summary>
	/// Links the target unless another link already holds it.
	/// </summary>
	public void GrantLink()
	{
		T target = RawTarget;
		if (WasLinkGranted || target == null)
		{
			return;
		}
		if (target.DirectLink != null && target.DirectLink != this)
		{
			return;
		}
		target.Link(this);
		WasLinkGranted = true;
	}

	/// <summary>
	/// Drops the link but keeps the reference, so <see cref="IsLinkValid"/> turns false.
	/// </summary>
	public void ReleaseLink(bool undoable = false)
	{
		if (!WasLinkGranted)
		{
			return;
		}
		WasLinkGranted = false;
		RawTarget?.ReleaseLink(this);
	}

	/// <summary>
	/// Links the target unless another link holds it; true when this link holds it afterwards.
	/// </summary>
	public bool TryLink(T target)
	{
		if (target != null && target.DirectLink != null && target.DirectLink != this)
		{
			return false;
		}
		Target = target;
		return IsLinkValid;
	}

	/// <summary>
	/// Takes the target over from whatever link holds it now.
	/// </summary>
	public void ForceLink(T target)
	{
		if (target != null && target.DirectLink != null && target.DirectLink != this)
		{
			target.DirectLink.ReleaseLink(false);
		}
		if (Target == target)
		{
			GrantLink();
		}
		else
		{
			Target = target;
		}
	}

	public override void Dispose()
	{
		ReleaseLink(false);
		base.Dispose();
	}
}
