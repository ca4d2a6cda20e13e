/*
 * Reference that links to an ILinkable target and reports its validity, grant, drive and hook
 * state; the link can be granted or released, with release optionally undoable.
 */
namespace FenrefenEngine;

public interface ILinkRef : ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	ILinkable Target { get; }

	bool IsLinkValid { get; }

	bool WasLinkGranted { get; }

	bool IsDriving { get; }

	bool IsHooking { get; }

	bool IsModificationAllowed { get; }

	void ReleaseLink(bool undoable = false);

	void GrantLink();
}
