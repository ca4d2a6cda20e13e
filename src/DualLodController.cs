using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Keeps the LOD group on its slot at two levels: the near one holds the mesh renderers under the
/// slot and shows down to FirstLodScreenSize of the screen's height; the far one, below that, holds
/// the renderers a SwitchLayerOnLODGroup on their slot puts on the FarOnlyTag layer, which the near
/// level then leaves out.
/// </summary>
[Category(new string[] { "Rendering" })]
public class DualLodController : Component
{
	[DefaultValue(0.1f)]
	public readonly Sync<float> FirstLodScreenSize;

	/// <summary>
	/// The layer of renderers shown only at the far level.
	/// </summary>
	public string FarOnlyTag => "FarOnly";

	protected override void OnChanges()
	{
		LODGroup group = Slot.GetComponent<LODGroup>();
		if (group == null)
		{
			return;
		}
		while (group.LODs.Count < 2)
		{
			group.LODs.Add();
		}
		LODGroup.LOD near = group.LODs[0];
		LODGroup.LOD far = group.LODs[1];
		near.ScreenRelativeTransitionHeight.Value = FirstLodScreenSize.Value;
		far.ScreenRelativeTransitionHeight.Value = 0f;
		near.Renderers.Clear();
		far.Renderers.Clear();
		foreach (MeshRenderer renderer in Slot.GetComponentsInChildren<MeshRenderer>())
		{
			bool farOnly = renderer.Slot.GetComponent((SwitchLayerOnLODGroup s) => s.FarLayer.Value == FarOnlyTag || s.MidLayer.Value == FarOnlyTag) != null;
			(farOnly ? far : near).Renderers.Add(renderer);
		}
	}
}
