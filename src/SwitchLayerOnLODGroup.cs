namespace FenrefenEngine;

/// <summary>
/// Names the layer its slot's renderers are on at the mid and the far level of the LOD group
/// above them; a DualLodController shows those on its far-only layer at its far level alone (with
/// two levels, the second is both the mid and the far one).
/// </summary>
[Category(new string[] { "Rendering" })]
public class SwitchLayerOnLODGroup : Component
{
	public readonly Sync<string> MidLayer;

	public readonly Sync<string> FarLayer;

	protected override void OnChanges()
	{
		Slot.GetComponentInParents<DualLodController>()?.MarkChangeDirty();
	}
}
