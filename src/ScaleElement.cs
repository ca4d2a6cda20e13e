/*
 * Lets a touch toggle this element as the selected element of an ancestor ScaleGroup, and eases
 * the slot's scale toward the value the group returns for it on each update. OnAttach finds the
 * group and links the scale drive, OnStart seeds the smoothing state from the current scale, and
 * OnCommonUpdate then drives the scale every frame. With no group, the scale is forced to one.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Interaction")]
public class ScaleElement : Component, ITouchable
{
	public RelayRef<ScaleGroup> Group;
	public Sync<bool> RespondToPhysicalTouch;
	public Sync<bool> RespondToRemoteTouch;
	protected FieldDrive<float3> _scaleTarget;
	/// <summary>
	/// Smoothing state that SmoothLerp carries between frames; OnStart seeds it from the existing
	/// scale so the first frames start from where the slot already is.
	/// </summary>
	private float3 _intermediateScale;

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => false;

	public bool CanTouchInteract(TouchSource touchSource)
	{
		return true;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		if (eventInfo.type == TouchType.Physical && !RespondToPhysicalTouch)
		{
			return;
		}
		if (eventInfo.type == TouchType.Remote && !RespondToRemoteTouch)
		{
			return;
		}
		// Only a touch Begin toggles the selection: touching the element that is already selected
		// clears it, and touching any other element selects it.
		if (eventInfo.touch == EventState.Begin && Group.Target != null)
		{
			if (Group.Target.SelectedElement.Target != this)
			{
				Group.Target.SelectedElement.Target = this;
			}
			else
			{
				Group.Target.SelectedElement.Target = null;
			}
			HapticHelper.TryVibrateMedium(eventInfo.source.Slot);
		}
	}

	protected override void OnAwake()
	{
		RespondToPhysicalTouch.Value = true;
		RespondToRemoteTouch.Value = true;
	}

	protected override void OnAttach()
	{
		Group.Target = base.Slot.GetComponentInParents<ScaleGroup>();
		_scaleTarget.TryLink(base.Slot.Scale_Field);
	}

	protected override void OnStart()
	{
		if (_scaleTarget.Target != null)
		{
			_intermediateScale = _scaleTarget.Target.Value;
		}
	}

	protected override void OnCommonUpdate()
	{
		if (_scaleTarget.IsLinkValid)
		{
			if (Group.Target == null)
			{
				_scaleTarget.Target.Value = float3.One;
				return;
			}
			float3 scale = Group.Target.GetScale(this);
			// The interpolation step is the frame time multiplied by the group's SmoothSpeed, so a
			// higher SmoothSpeed reaches the target scale sooner.
			_scaleTarget.Target.Value = MathX.SmoothLerp(_scaleTarget.Target.Value, scale, ref _intermediateScale, Time.Delta * (float)Group.Target.SmoothSpeed);
		}
	}

	void ITouchable.OnTouch(in TouchEventInfo eventInfo)
	{
		OnTouch(in eventInfo);
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Group = new RelayRef<ScaleGroup>();
		RespondToPhysicalTouch = new Sync<bool>();
		RespondToRemoteTouch = new Sync<bool>();
		_scaleTarget = new FieldDrive<float3>();
	}

	/// <summary>
	/// Indices follow the declaration order of the sync members, with 0 to 2 being the base
	/// component members; any index past 6 throws.
	/// </summary>
	public override ISyncMember GetSyncMember(int index)
	{
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		case 3:
			return Group;
		case 4:
			return RespondToPhysicalTouch;
		case 5:
			return RespondToRemoteTouch;
		case 6:
			return _scaleTarget;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static ScaleElement __New()
	{
		return new ScaleElement();
	}
}
