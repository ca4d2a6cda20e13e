/*
 * Pins another slot, Target, to this slot's canvas point instead of moving its own slot. It also
 * links that slot's rotation and scale. OnChanges hands the previous target back to its recorded
 * original parent and records the new target's parent.
 */
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine.UIX;

public class ProjectedRectSlotDriver : RectSlotDriver
{
	public readonly SyncRef<Slot> Target;

	protected readonly FieldDrive<floatQ> _rotation;

	protected readonly FieldDrive<float3> _scale;

	protected readonly SyncRef<Slot> _originalParent;

	protected readonly SyncRef<Slot> _lastTarget;

	protected override bool AutoSetupSlot => false;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		// Also runs the position update on every common update, as well as after each canvas
		// cycle.
		ScopedUpdate();
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (Target.Target != _lastTarget.Target)
		{
			if (_lastTarget.Target != null && _originalParent.Target != null)
			{
				_lastTarget.Target.SetParent(_originalParent.Target, keepGlobalTransform: false);
			}
			Slot target = Target.Target;
			_lastTarget.Target = target;
			_originalParent.Target = target?.Parent;
			_position.Target = target?.Position_Field;
			_rotation.Target = target?.Rotation_Field;
			_scale.Target = target?.Scale_Field;
		}
	}

	protected override void OnSaving(SaveControl control)
	{
		base.OnSaving(control);
		Slot target = Target.Target;
		if (target != null)
		{
			Slot parent = target.Parent;
			// For saving, the target sits under its original parent. After saving it goes back to
			// whatever parent it had when OnSaving ran.
			control.OnBeforeSaveStart(delegate
			{
				target.SetParent(_originalParent.Target, keepGlobalTransform: false);
			});
			control.OnSaved(delegate
			{
				target.SetParent(parent, keepGlobalTransform: false);
			});
		}
	}
}
