/*
 * Turns an atlas frame index into a UV scale and offset: on each change it asks the referenced
 * atlas for that frame's box and writes its size and minimum corner to whichever driven fields are
 * linked.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class UVAtlasAnimator : Component
{
	public readonly FieldDrive<float2> ScaleField;

	public readonly FieldDrive<float2> OffsetField;

	public readonly RelayRef<AtlasInfo> AtlasInfo;

	public readonly Sync<int> Frame;

	protected override void OnChanges()
	{
		// Without an atlas the whole unit square is used, so scale becomes (1,1) and offset (0,0).
		BoundingBox2D boundingBox2D = ((AtlasInfo.Target != null) ? AtlasInfo.Target.GetFrame(Frame) : new BoundingBox2D(float2.Zero, float2.One));
		if (ScaleField.IsLinkValid)
		{
			ScaleField.Target.Value = boundingBox2D.Size;
		}
		if (OffsetField.IsLinkValid)
		{
			OffsetField.Target.Value = boundingBox2D.Min;
		}
	}
}
