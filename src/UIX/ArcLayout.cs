/*
 * Places each child whose graphic is an OutlinedArc as a segment of a ring by writing its
 * ComputeArc and ComputeOffset, while every layout child gets the full compute rect.
 * PrepareCompute passes the synced settings to PrepareValue with private fields by reference,
 * converting the degree values to radians, and ComputeLayout reads only those fields. Only the
 * vertical pass does the arc work; the horizontal pass just refreshes child metrics. Size changes
 * and vertical child-metric changes invalidate the vertical layout so the arcs are recomputed.
 */
using System;
using Elements.Core;

namespace FenrefenEngine.UIX;

[Category("UIX/Layout")]
public class ArcLayout : LayoutController
{
	public enum Direction
	{
		Clockwise,
		CounterClockwise
	}

	public readonly Sync<float> Arc;

	public readonly Sync<float> Offset;

	public readonly Sync<float> Separation;

	public readonly Sync<bool> CenterAtSeparation;

	public readonly Sync<bool> ProportionalSize;

	public readonly Sync<Direction> ItemDirection;

	private float _arc;

	private float _offset;

	private float _separation;

	private bool _centerAtSeparation;

	private bool _proportionalSize;

	private Direction _direction;

	public override bool AlwaysRecalculateVertical => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		Arc.Value = 360f;
		Separation.Value = 2f;
		CenterAtSeparation.Value = true;
		ProportionalSize.Value = true;
		ItemDirection.Value = Direction.Clockwise;
	}

	public override void ChildMetricsInvalidated(LayoutDirection metrics)
	{
		if (metrics == LayoutDirection.Vertical)
		{
			RectTransform.InvalidateLayout(LayoutDirection.Vertical, forceUpdate: false);
		}
	}

	public override void EnsureValidMetrics(LayoutDirection direction)
	{
		foreach (RectTransform layoutChild in RectTransform.LayoutChildren)
		{
			layoutChild.GetMetrics(direction);
		}
	}

	public override void LayoutRectHeightChanged()
	{
		RectTransform.InvalidateLayout(LayoutDirection.Vertical, forceUpdate: false);
	}

	public override void LayoutRectWidthChanged()
	{
		RectTransform.InvalidateLayout(LayoutDirection.Vertical, forceUpdate: false);
	}

	public override void PrepareCompute()
	{
		// Degrees to radians: the default Arc of 360 becomes about 6.283 and the default
		// Separation of 2 about 0.0349.
		PrepareValue(ref _arc, Arc.Value * ((float)Math.PI / 180f));
		PrepareValue(ref _offset, Offset.Value * ((float)Math.PI / 180f));
		PrepareValue(ref _separation, Separation.Value * ((float)Math.PI / 180f));
		PrepareValue(ref _proportionalSize, ProportionalSize.Value);
		PrepareValue(ref _centerAtSeparation, CenterAtSeparation.Value);
		PrepareValue(ref _direction, ItemDirection.Value);
	}

	protected override void FlagChanges(RectTransform rect)
	{
		if (Arc.WasChanged || Separation.WasChanged || Offset.WasChanged || ProportionalSize.WasChanged || CenterAtSeparation.WasChanged || ItemDirection.WasChanged)
		{
			Arc.WasChanged = false;
			Offset.WasChanged = false;
			Separation.WasChanged = false;
			CenterAtSeparation.WasChanged = false;
			ProportionalSize.WasChanged = false;
			ItemDirection.WasChanged = false;
			rect.MarkChangeDirty();
		}
	}

	internal override void ComputeLayout(LayoutDirection direction, int depth, int pass)
	{
		if (direction == LayoutDirection.Horizontal)
		{
			foreach (RectTransform child in RectTransform.LayoutChildren)
			{
				child.GetMetrics(LayoutDirection.Horizontal);
			}
			return;
		}
		int childCount = RectTransform.LayoutChildrenCount;
		if (childCount == 0)
		{
			return;
		}
		Rect localComputeRect = RectTransform.LocalComputeRect;
		float totalArc = _arc;
		float arcOffset = _offset;
		if (childCount > 1)
		{
			// One separation per child is removed from the total, so with Arc 360, Separation 2
			// and four children 352 degrees remain, 88 per child, and centering starts the first
			// arc 1 degree past Offset; a single child takes no gap.
			totalArc -= _separation * (float)childCount;
			if (_centerAtSeparation)
			{
				arcOffset += _separation * 0.5f;
			}
		}
		// Clamped so that separations adding up to more than the arc leave zero-width segments
		// rather than negative ones.
		totalArc = MathX.Max(totalArc, 0f);
		float segmentArc = totalArc / (float)childCount;
		float arcScale = 0f;
		if (_proportionalSize)
		{
			int arcCount = 0;
			foreach (RectTransform child in RectTransform.LayoutChildren)
			{
				if (child.Graphic is OutlinedArc outlinedArc)
				{
					arcScale += outlinedArc.ReadArc;
					arcCount++;
				}
			}
			// arcScale is the arc count over the sum of ReadArc, so ReadArc times arcScale is each
			// child's ratio to the mean: ReadArc values 1 and 3 give arcScale 0.5 and child scales
			// 0.5 and 1.5.
			arcScale = 1f / arcScale * (float)arcCount;
		}
		int directionSign = ((_direction == Direction.Clockwise) ? 1 : (-1));
		float offsetCorrection = 0f;
		float slotOffset = arcOffset;
		int correctedCount = 0;
		foreach (RectTransform child in RectTransform.LayoutChildren)
		{
			child.GetMetrics(LayoutDirection.Vertical);
			child.SetHorizontalLayoutRect(localComputeRect.x, localComputeRect.width);
			child.SetVerticalLayoutRect(localComputeRect.y, localComputeRect.height);
			// Children without an OutlinedArc still receive the full rect but take no arc and do
			// not advance the offset, although they do count toward segmentArc.
			if (!(child.Graphic is OutlinedArc outlinedArc))
			{
				continue;
			}
			float childArc = segmentArc;
			if (_proportionalSize)
			{
				float slotStep = segmentArc + _separation;
				float childScale = outlinedArc.ReadArc * arcScale;
				childArc *= childScale;
				// slotCenter is where this child would be centered with equal segments, and
				// centerShift is how far the center of its proportional arc sits from that; the
				// negated shifts are summed and averaged below.
				float slotCenter = slotOffset + segmentArc * 0.5f * (float)directionSign;
				float centerShift = arcOffset + childArc * 0.5f * (float)directionSign - slotCenter;
				offsetCorrection -= centerShift;
				correctedCount++;
				slotOffset += slotStep * (float)directionSign;
			}
			float step = childArc + _separation;
			// Counter-clockwise moves the offset back before assigning, so the stored offset is
			// the arc's lower edge; clockwise assigns first and then advances.
			if (_direction == Direction.CounterClockwise)
			{
				arcOffset -= step;
			}
			outlinedArc.ComputeArc = childArc;
			outlinedArc.ComputeOffset = arcOffset;
			if (_direction == Direction.Clockwise)
			{
				arcOffset += step;
			}
		}
		if (correctedCount <= 0)
		{
			return;
		}
		offsetCorrection /= (float)correctedCount;
		// Adding the averaged correction to every arc shifts the whole set so the proportional
		// arcs are centered, on average, where equal slots would be.
		foreach (RectTransform child in RectTransform.LayoutChildren)
		{
			if (child.Graphic is OutlinedArc outlinedArc)
			{
				outlinedArc.ComputeOffset += offsetCorrection;
			}
		}
	}

	public override bool ShouldDrive(RectTransform child)
	{
		return child.Graphic is OutlinedArc;
	}
}
