namespace FenrefenEngine;

/// <summary>
/// A volume visual that plane slicers can cut or highlight: each VolumePlaneSlicer dropped near
/// one of its colliders joins its list once.
/// </summary>
[Category(new string[] { "Rendering/Visuals" })]
public class SlicingVolumeVisualizer : Component
{
	public readonly SyncRefList<VolumePlaneSlicer> Slicers;
}
