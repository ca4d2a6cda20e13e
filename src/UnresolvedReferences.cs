/*
 * Maps unresolved reference strings to the RefIDs of synced list entries and back. The component
 * is not saved.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class UnresolvedReferences : Component
{
	public class UnresolvedReference : SyncObject
	{
		public readonly Sync<string> Reference;
	}

	public readonly SyncList<UnresolvedReference> References;

	protected override void OnAttach()
	{
		Persistent = false;
	}

	public string TranslateReference(RefID reference)
	{
		// An ID that doesn't point to an entry gives null.
		return (World.ReferenceController.GetObjectOrNull(in reference) as UnresolvedReference)?.Reference.Value;
	}

	public RefID TranslateReference(string reference)
	{
		// Linear search: an existing string reuses its entry, so the same string always yields the
		// same RefID.
		int index = References.FindIndex((UnresolvedReference s) => s.Reference.Value == reference);
		if (index < 0)
		{
			UnresolvedReference unresolvedReference = References.Add();
			unresolvedReference.Reference.Value = reference;
			return unresolvedReference.ReferenceID;
		}

		return References.GetElement(index).ReferenceID;
	}
}
