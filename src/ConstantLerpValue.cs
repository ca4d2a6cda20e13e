/*
 * Each update moves the driven field toward TargetValue with Coder<T>.ConstantLerp, using
 * Time.Delta times Speed as the step. With the default Speed of 10 and a 0.016 s frame, the step
 * is 0.16. Writes to the driven field become the new target only when WriteBack is on.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Drivers")]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ConstantLerpValue<T> : Component
{
	public readonly Sync<T> TargetValue;

	public readonly Sync<float> Speed;

	public readonly Sync<bool> WriteBack;

	public readonly FieldDrive<T> Value;

	public static bool IsValidGenericType => Coder<T>.SupportsSmoothLerp;

	protected override void OnAwake()
	{
		base.OnAwake();
		Speed.Value = 10f;
		TargetValue.Value = Coder<T>.Default;
		Value.SetupValueSetHook(delegate(IField<T> field, T value)
		{
			if (WriteBack.Value)
			{
				TargetValue.Value = value;
			}
		});
	}

	protected override void OnCommonUpdate()
	{
		if (Value.IsLinkValid)
		{
			Value.Target.Value = Coder<T>.ConstantLerp(Value.Target.Value, TargetValue.Value, Time.Delta * Speed.Value);
		}
	}
}
