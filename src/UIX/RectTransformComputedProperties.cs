using Elements.Core;

namespace FenrefenEngine.UIX;

[Category(new string[] { "Debug" })]
public class RectTransformComputedProperties : Component
{
	public readonly SyncRef<RectTransform> Rect;

	public readonly RawOutput<Rect> LocalComputeRect;

	public readonly RawOutput<Rect> BoundingRect;

	/// <summary>
	/// Each update the outputs take the rects the canvas last computed for the target.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		RectTransform rect = Rect.Target;
		if (rect != null)
		{
			LocalComputeRect.Value = rect.LocalComputeRect;
			BoundingRect.Value = rect.BoundingRect;
		}
	}
}
