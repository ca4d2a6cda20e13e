using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A locator: places its slot in the parent's space, pointing along the direction with the given
/// up, at the position given in its own frame (so a plain distance puts it that far along the
/// direction). Each is set by a policy; a constant policy keeps one value.
/// </summary>
[Category(new string[] { "Transform" })]
public class LocatorEntity : Component
{
	public readonly Sync<float3> PositionMode;

	public readonly Sync<float3> DirectionMode;

	public readonly Sync<float3> UpMode;

	protected override void OnAwake()
	{
		base.OnAwake();
		DirectionMode.Value = float3.Forward;
		UpMode.Value = float3.Up;
	}

	protected override void OnChanges()
	{
		floatQ rotation = floatQ.LookRotation(DirectionMode.Value, UpMode.Value);
		Slot.LocalRotation = rotation;
		Slot.LocalPosition = rotation * PositionMode.Value;
	}
}

/// <summary>
/// A locator policy that keeps one value: a vector, or a distance along the locator's direction.
/// </summary>
public readonly struct ConstantModePolicy
{
	public readonly float3 Value;

	public ConstantModePolicy(float distance)
	{
		Value = float3.Forward * distance;
	}

	public ConstantModePolicy(in float3 value)
	{
		Value = value;
	}

	public static implicit operator float3(ConstantModePolicy policy)
	{
		return policy.Value;
	}
}

public static class LocatorEntityExtensions
{
	/// <summary>
	/// Adds a child slot with a locator, set up by the action, and returns the slot.
	/// </summary>
	public static Slot AddLocatorEntity(this Slot slot, Action<LocatorEntity> setup = null)
	{
		Slot locator = slot.AddSlot("Locator");
		setup?.Invoke(locator.AttachComponent<LocatorEntity>());
		return locator;
	}
}
