/*
 * Moves a row of viewports along one axis so that the one picked by ViewportIndex fills the area.
 * Each entry in Viewports drives the anchors and the active flag of a RectTransform; AddViewport
 * creates those links. On every change pass, OnChanges steps the float _position toward the
 * clamped index. It then sets each viewport's anchors from its distance to that position.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Utility" })]
public class AxisMultiViewportPanner : Component
{
	public enum AlignDirection
	{
		LeftToRight,
		RightToLeft,
		TopToBottom,
		BottomToTop
	}

	// Holds one viewport's links. A link that is not set is skipped, so a viewport can be moved
	// without being switched on or off.
	public class Viewport : SyncObject
	{
		public readonly FieldDrive<float2> AnchorMin;

		public readonly FieldDrive<float2> AnchorMax;

		public readonly FieldDrive<bool> Active;
	}

	public readonly Sync<int> ViewportIndex;

	public readonly Sync<float> AnimationTime;

	public readonly Sync<AlignDirection> Direction;

	public readonly SyncList<Viewport> Viewports;

	// Fractional viewport index currently shown. OnStart sets it to ViewportIndex, so the first
	// layout appears without a slide.
	private float _position = -1f;

	public void AddViewport(RectTransform rect)
	{
		Viewport viewport = Viewports.Add();
		viewport.AnchorMin.Target = rect.AnchorMin;
		viewport.AnchorMax.Target = rect.AnchorMax;
		viewport.Active.Target = rect.Slot.ActiveSelf_Field;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		AnimationTime.Value = 0.25f;
		Direction.Value = AlignDirection.LeftToRight;
	}

	protected override void OnStart()
	{
		base.OnStart();
		_position = ViewportIndex.Value;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// With no viewports, the clamp below would get a maximum of -1, so nothing is done.
		if (Viewports.Count == 0)
		{
			return;
		}
		int targetIndex = MathX.Clamp(ViewportIndex, 0, Viewports.Count - 1);
		float position = _position;
		// Moves toward the target at a rate set by Time.Delta / AnimationTime. At the default of
		// 0.25 s, a one-step move spans about a quarter second of updates.
		_position = MathX.ConstantLerp(_position, targetIndex, Time.Delta / AnimationTime.Value);
		if (position != _position)
		{
			// Re-queues OnChanges for the next update while the position is still moving, which
			// keeps the animation running.
			MarkChangeDirty();
		}
		for (int i = 0; i < Viewports.Count; i++)
		{
			Viewport viewport = Viewports[i];
			float offset = (float)i - _position;
			// Only viewports strictly within one slot of the position can be seen. Example:
			// position 0.5 keeps indices 0 and 1, and index 2 (offset 1.5) is hidden.
			bool inRange = !(offset <= -1f) && !(offset >= 1f);
			if (!inRange && viewport.Active.IsLinkValid)
			{
				viewport.Active.Target.Value = false;
				continue;
			}
			if (viewport.Active.IsLinkValid)
			{
				viewport.Active.Target.Value = true;
			}
			float2 anchorMin = float2.Zero;
			float2 anchorMax = float2.One;
			if (inRange)
			{
				// Eases the offset while keeping its sign. At offset 0.5 SmootherStep gives 0.5,
				// so LeftToRight anchors become (0.5,0)–(1.5,1).
				offset = MathX.SmootherStep(MathX.Abs(offset)) * (float)MathX.Sign(offset);
			}
			switch (Direction.Value)
			{
			case AlignDirection.LeftToRight:
				anchorMin = new float2(offset, 0f);
				anchorMax = new float2(offset + 1f, 1f);
				break;
			case AlignDirection.RightToLeft:
				anchorMin = new float2(0f - offset, 0f);
				anchorMax = new float2(1f - offset, 1f);
				break;
			case AlignDirection.TopToBottom:
				anchorMin = new float2(0f, offset);
				anchorMax = new float2(1f, offset + 1f);
				break;
			case AlignDirection.BottomToTop:
				anchorMin = new float2(0f, 0f - offset);
				anchorMax = new float2(1f, 1f - offset);
				break;
			}
			if (viewport.AnchorMin.IsLinkValid)
			{
				viewport.AnchorMin.Target.Value = anchorMin;
			}
			if (viewport.AnchorMax.IsLinkValid)
			{
				viewport.AnchorMax.Target.Value = anchorMax;
			}
		}
	}
}
