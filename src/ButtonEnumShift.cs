/*
 * Moves an enum field by ShiftDelta positions each time the button is pressed. ShiftDelta starts
 * at 1, so one press normally steps to the next value.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
public class ButtonEnumShift<E> : Component, IButtonPressReceiver where E : Enum
{
	public readonly SyncRef<IField<E>> TargetValue;

	public readonly Sync<int> ShiftDelta;

	protected override void OnAwake()
	{
		base.OnAwake();
		ShiftDelta.Value = 1;
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		IField<E> target = TargetValue.Target;
		// If no target field is set, the press does nothing.
		if (target != null)
		{
			target.Value = target.Value.ShiftEnum(ShiftDelta.Value, true);
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
