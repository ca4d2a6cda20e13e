/*
 * Resets single settings of the linked camera control to fixed values: field of view 60, angle
 * offset 0, distance 1.5, height 0, first-person pitch 5, roll 0 and first-person offset 0.02.
 * Each button handler writes one field.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category("Hidden")]
public class InteractiveCameraControlPositioning : LegacyCanvasPanel
{
	/// <summary>
	/// Every handler reads Target when it runs, so this link must be set before any reset button is
	/// pressed.
	/// </summary>
	protected readonly SyncRef<InteractiveCameraControl> _control;

	[SyncMethod(typeof(Delegate), null)]
	private void OnResetFieldOfView(IButton button, ButtonEventData eventData)
	{
		_control.Target.FieldOfView.Value = 60f;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnResetAngleOffset(IButton button, ButtonEventData eventData)
	{
		_control.Target.AnglePosition.Value = 0f;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnResetDistance(IButton button, ButtonEventData eventData)
	{
		_control.Target.Distance.Value = 1.5f;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnResetHeight(IButton button, ButtonEventData eventData)
	{
		_control.Target.HeightOffset.Value = 0f;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnResetFirstPersonPitch(IButton button, ButtonEventData eventData)
	{
		_control.Target.FirstPersonPitch.Value = 5f;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnResetFirstPersonRoll(IButton button, ButtonEventData eventData)
	{
		_control.Target.FirstPersonRoll.Value = 0f;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnResetFirstPersonOffset(IButton button, ButtonEventData eventData)
	{
		_control.Target.FirstPersonOffset.Value = 0.02f;
	}
}
