using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Lets slots through by their tags: a blacklist refuses a slot when it or any of its parents
/// carries a listed tag, a whitelist lets only such slots through.
/// </summary>
public class TagFilter : SyncObject
{
	public readonly Sync<ListFilterMode> Mode;

	public readonly SyncFieldList<string> List;

	protected override void OnAwake()
	{
		base.OnAwake();
		// An empty blacklist refuses nothing, so a new filter lets everything through.
		Mode.Value = ListFilterMode.Blacklist;
	}

	public bool ValidateTag(Slot slot)
	{
		bool listed = false;
		for (Slot current = slot; current != null && !listed; current = current.Parent)
		{
			listed = current.Tag != null && List.Contains(current.Tag);
		}
		return Mode.Value == ListFilterMode.Whitelist ? listed : !listed;
	}
}
