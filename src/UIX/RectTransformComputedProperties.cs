using Elements.Core;

namespace FenrefenEngine.UIX;

[Category(new string[] { "Debug" })]
public class RectTransformComputedProperties : Component
{
	public readonly SyncRef<RectTransform> Rect;

	public readonly RawOutput<Rect> LocalComputeRect;

	public readonly RawOutput<Rect> BoundingRect;
}
