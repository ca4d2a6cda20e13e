using System.Collections.Generic;

namespace FenrefenEngine;

public partial class Slot
{
	/// <summary>
	/// Dissolves the slot: its children move under the target, keeping where they are in the
	/// world, and then the slot is destroyed, keeping the assets that things outside it still use
	/// when preserveAssets is set.
	/// </summary>
	public void Destroy(Slot childrenTarget, bool preserveAssets, bool sendDestroyingEvent = true)
	{
		foreach (Slot child in new List<Slot>(children))
		{
			child.SetParent(childrenTarget);
		}
		if (preserveAssets)
		{
			DestroyPreservingAssets(null, sendDestroyingEvent);
		}
		else
		{
			Destroy(sendDestroyingEvent);
		}
	}
}
