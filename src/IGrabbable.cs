using System;

namespace FenrefenEngine;

/// <summary>
/// Something a grabber can take hold of. Grab hands back what is actually held (itself, another
/// object, or null when it refuses); Release lets go when the grabber is the one holding it.
/// </summary>
public interface IGrabbable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool IsGrabbed { get; }

	/// <summary>
	/// The grabber holding it, null when free.
	/// </summary>
	Grabber Grabber { get; }

	/// <summary>
	/// Whether two-handed scaling may scale it while held.
	/// </summary>
	bool Scalable { get; }

	/// <summary>
	/// Whether grabbable receivers near the point of release may take it.
	/// </summary>
	bool Receivable { get; }

	/// <summary>
	/// Only a physical grab (a hand reaching it) may take it, not a laser.
	/// </summary>
	bool AllowOnlyPhysicalGrab { get; }

	/// <summary>
	/// Among candidates of one grab, only those of the highest priority are taken.
	/// </summary>
	int GrabPriority { get; }

	event Action<IGrabbable> OnLocalGrabbed;

	event Action<IGrabbable> OnLocalReleased;

	bool CanGrab(Grabber grabber);

	IGrabbable Grab(Grabber grabber, Slot holdSlot, bool supressEvents = false);

	void Release(Grabber grabber, bool supressEvents = false);
}
