/*
 * Forwards contact start, stay and end events from one referenced collider to three synced
 * delegates. It keeps its event subscriptions in step with whichever collider the reference
 * currently points at.
 */
namespace FenrefenEngine;

[Category("Physics/Events")]
public class ColliderEventRelay : Component
{
	public readonly SyncRef<ICollider> Collider;

	public readonly SyncDelegate<ContactEvent> ContactStart;

	public readonly SyncDelegate<ContactEvent> ContactStay;

	public readonly SyncDelegate<ContactEvent> ContactEnd;

	private ICollider _registeredCollider;

	protected override void OnChanges()
	{
		// _registeredCollider records which collider holds the handlers, so a retarget detaches
		// from the old one before attaching to the new one, and no collider keeps duplicate or
		// stale handlers.
		if (Collider.Target != _registeredCollider)
		{
			if (_registeredCollider != null)
			{
				_registeredCollider.ContactStart -= Target_ContactStart;
				_registeredCollider.ContactStay -= Target_ContactStay;
				_registeredCollider.ContactEnd -= Target_ContactEnd;
			}
			if (Collider.Target != null)
			{
				Collider.Target.ContactStart += Target_ContactStart;
				Collider.Target.ContactStay += Target_ContactStay;
				Collider.Target.ContactEnd += Target_ContactEnd;
			}
			_registeredCollider = Collider.Target;
		}
	}

	protected override void OnDispose()
	{
		if (_registeredCollider != null)
		{
			_registeredCollider.ContactStart -= Target_ContactStart;
			_registeredCollider.ContactStay -= Target_ContactStay;
			_registeredCollider.ContactEnd -= Target_ContactEnd;
			_registeredCollider = null;
		}
		base.OnDispose();
	}

	private void Target_ContactStart(ICollider collider, ICollider other)
	{
		// With no delegate set, the event is dropped.
		ContactStart.Target?.Invoke(collider, other);
	}

	private void Target_ContactStay(ICollider collider, ICollider other)
	{
		ContactStay.Target?.Invoke(collider, other);
	}

	private void Target_ContactEnd(ICollider collider, ICollider other)
	{
		ContactEnd.Target?.Invoke(collider, other);
	}
}
