/*
 * Drives Target's reference to the entry of References selected by Index, passing Index through
 * Repeat with the list count. When something writes to the driven reference and AllowWriteBack is
 * set, the hook stores that value into the currently selected list entry instead.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility")]
public class ReferenceMultiplexer<T> : Component where T : class, IWorldElement
{
	public readonly RefDrive<T> Target;

	public readonly Sync<int> Index;

	public readonly SyncRefList<T> References;

	public readonly Sync<bool> AllowWriteBack;

	public T Reference
	{
		get
		{
			// An empty list yields null before any index arithmetic is done.
			if (References.Count == 0)
			{
				return null;
			}
			return References[Index.Value.Repeat(References.Count)];
		}
		set
		{
			SetReference(null, value);
		}
	}

	protected override void OnAwake()
	{
		// Routes writes on the driven reference to SetReference, so external assignments go
		// through the write-back rule.
		Target.SetupReferenceHook(SetReference);
	}

	private void SetReference(SyncRef<T> reference, T target)
	{
		if (AllowWriteBack.Value && References.Count > 0)
		{
			SyncRef<T> element = References.GetElement(Index.Value.Repeat(References.Count));
			// Entries restricted to direct access are left unchanged.
			if (!element.DirectAccessOnly)
			{
				element.Target = target;
			}
		}
	}

	protected override void OnChanges()
	{
		// With no drive target linked, changes are ignored.
		if (Target.Target != null)
		{
			Target.Target.Target = Reference;
		}
	}
}
