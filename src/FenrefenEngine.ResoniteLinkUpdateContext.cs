/*
 * Records slot destructions and reference assignments from an update so they can be applied
 * afterwards. A reference write whose target ID resolves right away is applied immediately. An
 * unresolved write is queued instead. ProcessDeferredOperations then destroys the queued slots and
 * retries the queued writes. It throws if a target still cannot be resolved, lies under a slot the
 * translator refuses, or has an incompatible type.
 */
using System;
using System.Collections.Generic;
using ResoniteLink;

namespace FenrefenEngine;

public class ResoniteLinkUpdateContext
{
	/// <summary>
	/// Keeps the link reference so its target ID can be resolved again when the queue is processed.
	/// </summary>
	private readonly struct DeferredReferenceWrite
	{
		public readonly Reference linkReference;

		public readonly ISyncRef reference;

		public DeferredReferenceWrite(Reference linkReference, ISyncRef reference)
		{
			this.linkReference = linkReference;
			this.reference = reference;
		}
	}

	private Queue<DeferredReferenceWrite> _deferredWrites;

	private Queue<Slot> _deferredRemovals;

	public ResoniteLinkTranslator Translator { get; private set; }

	public ResoniteLinkReferenceManager References => Translator.References;

	public ResoniteLinkUpdateContext(ResoniteLinkTranslator translator)
	{
		Translator = translator;
	}

	/// <summary>
	/// The slot stays alive until ProcessDeferredRemovals runs.
	/// </summary>
	public void DestroySlot(Slot slot)
	{
		if (_deferredRemovals == null)
		{
			_deferredRemovals = new Queue<Slot>();
		}
		_deferredRemovals.Enqueue(slot);
	}

	public void WriteReference(Reference linkReference, ISyncRef reference)
	{
		// A null or empty target ID clears the reference instead of resolving anything.
		if (string.IsNullOrEmpty(linkReference.TargetID))
		{
			reference.Target = null;
		}
		else if (References.ResolveReference(linkReference.TargetID) is IWorldElement target)
		{
			WriteReference(linkReference, reference, target);
		}
		else
		{
			// The queue is created on first use, so ProcessDeferredWrites returns early when
			// nothing was deferred.
			if (_deferredWrites == null)
			{
				_deferredWrites = new Queue<DeferredReferenceWrite>();
			}
			_deferredWrites.Enqueue(new DeferredReferenceWrite(linkReference, reference));
		}
	}

	public void ProcessDeferredOperations()
	{
		ProcessDeferredRemovals();
		ProcessDeferredWrites();
	}

	private void ProcessDeferredRemovals()
	{
		if (_deferredRemovals == null)
		{
			return;
		}
		while (_deferredRemovals.TryDequeue(out var result))
		{
			result.Destroy();
		}
	}

	private void ProcessDeferredWrites()
	{
		if (_deferredWrites == null)
		{
			return;
		}
		// Each entry is dequeued before it is written. If one write throws, the entries after it
		// stay queued.
		while (_deferredWrites.TryDequeue(out var result))
		{
			IWorldElement target = References.ResolveReference(result.linkReference.TargetID);
			WriteReference(result.linkReference, result.reference, target);
		}
	}

	private void WriteReference(Reference linkReference, ISyncRef reference, IWorldElement target)
	{
		if (target == null)
		{
			throw new InvalidOperationException("Reference target " + linkReference.TargetID + " cannot be resolved");
		}
		// Access is judged by the target's nearest parent slot, not by the target itself.
		if (!Translator.CanProcessSlot(target.FindNearestParent<Slot>()))
		{
			throw new InvalidOperationException("Target is not accessible");
		}
		if (!reference.TrySet(target))
		{
			throw new InvalidOperationException("Reference target " + linkReference.TargetID + " is not compatible type");
		}
	}
}
