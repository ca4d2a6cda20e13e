using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Holds the selected one of the ScaleElements under it: with a selection, the selected element
/// eases to SelectedScale and the others to UnselectedScale; with none, all ease back to one.
/// </summary>
[Category("Transform/Interaction")]
public class ScaleGroup : Component
{
	public readonly SyncRef<ScaleElement> SelectedElement;

	public readonly Sync<float3> SelectedScale;

	public readonly Sync<float3> UnselectedScale;

	public readonly Sync<float> SmoothSpeed;

	protected override void OnAwake()
	{
		base.OnAwake();
		SelectedScale.Value = float3.One * 1.5f;
		UnselectedScale.Value = float3.One * 0.75f;
		SmoothSpeed.Value = 10f;
	}

	/// <summary>
	/// The scale the element eases toward.
	/// </summary>
	public float3 GetScale(ScaleElement element)
	{
		ScaleElement selected = SelectedElement.Target;
		if (selected == null)
		{
			return float3.One;
		}
		return selected == element ? SelectedScale.Value : UnselectedScale.Value;
	}
}
