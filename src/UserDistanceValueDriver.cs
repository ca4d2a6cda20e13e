/*
 * Switches a driven field between a near and a far value depending on how close the local user's
 * chosen body node is to this component's slot. OnChanges caches the squared threshold, and every
 * update compares it with the squared distance, so no square root is taken. A static helper
 * attaches a driver on a field's slot and fills in its settings.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class UserDistanceValueDriver<T> : Component
{
	public readonly Sync<UserRoot.UserNode> Node;

	public readonly Sync<float> Distance;

	public readonly FieldDrive<T> TargetField;

	public readonly Sync<T> NearValue;

	public readonly Sync<T> FarValue;

	private float _sqrDistance;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	protected override void OnAwake()
	{
		base.OnAwake();
		NearValue.Value = Coder<T>.Default;
		FarValue.Value = Coder<T>.Default;
	}

	protected override void OnChanges()
	{
		// Squared threshold; e.g. Distance 2 gives 4, so a node 1.5 away (squared 2.25) counts as
		// near.
		_sqrDistance = Distance.Value * Distance.Value;
	}

	protected override void OnCommonUpdate()
	{
		if (!TargetField.IsLinkValid)
		{
			return;
		}
		// With no local user root there is no position to measure, so the far value is used.
		if (LocalUserRoot != null)
		{
			float3 a = LocalUserRoot.GetGlobalPosition(Node);
			float3 b = base.Slot.GlobalPosition;
			// Strict comparison: a node exactly at the threshold distance gets the far value.
			if (MathX.DistanceSqr(in a, in b) < _sqrDistance)
			{
				TargetField.Target.Value = NearValue.Value;
			}
			else
			{
				TargetField.Target.Value = FarValue.Value;
			}
		}
		else
		{
			TargetField.Target.Value = FarValue.Value;
		}
	}
}
public static class UserDistanceValueDriver
{
	public static UserDistanceValueDriver<T> DriveByDistance<T>(this IField<T> field, float distance, T nearValue, T farValue, UserRoot.UserNode node = UserRoot.UserNode.Head)
	{
		// Attaches a new driver on the nearest slot above the field and copies the threshold,
		// values and node into its synced fields.
		UserDistanceValueDriver<T> userDistanceValueDriver = field.FindNearestParent<Slot>().AttachComponent<UserDistanceValueDriver<T>>();
		userDistanceValueDriver.Distance.Value = distance;
		userDistanceValueDriver.NearValue.Value = nearValue;
		userDistanceValueDriver.FarValue.Value = farValue;
		userDistanceValueDriver.Node.Value = node;
		return userDistanceValueDriver;
	}
}
