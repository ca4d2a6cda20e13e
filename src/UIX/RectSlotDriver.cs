/*
 * Drives a slot's position to follow a point on the UI canvas. After the rect children are
 * computed, it queues UpdatePosition as a post-cycle action, and that runs ScopedUpdate inside the
 * update scope. Subclasses can turn off AutoSetupSlot and point _position elsewhere.
 */
using System;
using Elements.Core;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Utility" })]
public partial class RectSlotDriver : UIController
{
	protected readonly FieldDrive<float3> _position;

	private Action _updatePosition;

	private Action _scopedUpdatePosition;

	private float2 _lastOffset;

	protected virtual bool AutoSetupSlot => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Delegates are cached once, so no new delegate is made for each registration.
		_updatePosition = UpdatePosition;
		_scopedUpdatePosition = ScopedUpdate;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		if (AutoSetupSlot)
		{
			_position.Target = Slot.Position_Field;
		}
	}

	public override void PrepareCompute()
	{
	}

	protected override void FlagChanges(RectTransform rect)
	{
		// Reading the flag clears it, so one position change dirties the rect only once.
		if (_position.GetWasChangedAndClear())
		{
			rect.MarkChangeDirty();
		}
	}

	public override void OnPostComputeRectChildren()
	{
		RectTransform.Canvas.RegisterPostCycleAction(_updatePosition);
	}

	public override void OnComputingBounds(in float2 offset)
	{
		_lastOffset = offset;
	}

	private void UpdatePosition()
	{
		RunInUpdateScope(_scopedUpdatePosition);
	}

	protected virtual void ScopedUpdate()
	{
		if (_position.IsLinkValid)
		{
			IField<float3> target = _position.Target;
			Slot slot = RectTransform.Canvas.Slot;
			float2 globalPoint = GetCanvasPoint();
			float3 xz = globalPoint;
			// Maps the point from the canvas slot's local space into the space of this slot's
			// parent, which is where Slot.Position_Field lives.
			target.Value = slot.LocalPointToSpace(in xz, Slot.Parent);
		}
	}
}
