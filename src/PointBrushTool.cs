using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of the brushes that scatter single points (quads, billboards): each new point of a stroke
/// is appended with a size and color picked at random between the minimum and maximum, and a frame
/// of the atlas when there is one. Strokes get no slot of their own.
/// </summary>
public abstract class PointBrushTool : BrushTool
{
	public readonly Sync<bool> PickColors;

	public readonly Sync<bool> UseColor;

	public readonly Sync<color> MinColor;

	public readonly Sync<color> MaxColor;

	public readonly Sync<float2> MinSize;

	public readonly Sync<float2> MaxSize;

	public readonly SyncRef<AtlasInfo> AtlasInfo;

	/// <summary>
	/// The scale the points are drawn at (of the mesh they go into), so sizes stay the same in the
	/// world.
	/// </summary>
	protected abstract float3 DrawingScale { get; }

	public override bool CanChangeSize => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		FixedMinimumPointDistance.Value = 0.02f;
		PickColors.Value = true;
		UseColor.Value = true;
		MinColor.Value = color.White;
		MaxColor.Value = color.White;
		MinSize.Value = new float2(0.01f, 0.01f);
		MaxSize.Value = new float2(0.02f, 0.02f);
	}

	protected override void ChangeSize(float delta)
	{
		float factor = 1f + delta;
		MinSize.Value *= factor;
		MaxSize.Value *= factor;
	}

	protected override Slot BeginStroke()
	{
		return null;
	}

	protected override void AddNewPoint()
	{
		float t = RandomX.Value;
		float2 size = MathX.Lerp(MinSize.Value, MaxSize.Value, t) * Slot.GlobalScale.x / MathX.Max(DrawingScale.x, 1E-06f);
		color tint = MathX.Lerp(MinColor.Value, MaxColor.Value, RandomX.Value);
		AtlasInfo atlas = AtlasInfo.Target;
		BoundingBox2D frame = atlas != null && atlas.Frames > 0 ? atlas.GetFrame(RandomX.Range(0, atlas.Frames)) : new BoundingBox2D(float2.Zero, float2.One);
		AppendPoint(Position.Value, size, tint, new float4(frame.Center, frame.Size));
	}

	protected override void UpdatePoint()
	{
	}

	protected override void EndStroke()
	{
	}

	protected override void EndStrokeGroup()
	{
	}

	/// <summary>
	/// Adds one point (in world space) to the brush's mesh.
	/// </summary>
	protected virtual void AppendPoint(float3 point, float2 size, color color, float4 uv)
	{
	}
}
