/*
 * Decides which bodies wake when a static collider changes, using the kind of static change and
 * each body's registered collider type. ShouldAwaken looks up the collider by body handle and
 * picks a rule for that pair, and unexpected pairs throw.
 */
using System;
using System.Runtime.CompilerServices;
using BepuPhysics;

namespace FenrefenEngine;

public struct AwakeningFilter : IStaticChangeAwakeningFilter
{
	public PhysicsSimulation simulation;

	public ColliderType awakeningType;

	/// <summary>
	/// AllowAwakening is false only when awakeningType is Static.
	/// </summary>
	public bool AllowAwakening => awakeningType != ColliderType.Static;

	public AwakeningFilter(PhysicsSimulation simulation, ColliderType awakeningType)
	{
		this.simulation = simulation;
		this.awakeningType = awakeningType;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool ShouldAwaken(BodyReference body)
	{
		ColliderType registeredType = simulation.GetCollider(body.Handle).RegisteredType;
		// Static and the two static-trigger kinds wake active bodies and character controllers but
		// not triggers. Haptic static triggers wake only haptic samplers, and any other registered
		// type throws in the non-haptic branches.
		return awakeningType switch
		{
			ColliderType.Static => registeredType switch
			{
				ColliderType.Trigger => false, 
				ColliderType.Active => true, 
				ColliderType.CharacterController => true, 
				_ => throw new Exception($"Invalid other type: {registeredType}, awakeningType: {awakeningType}"), 
			}, 
			ColliderType.StaticTrigger => registeredType switch
			{
				ColliderType.Trigger => false, 
				ColliderType.Active => true, 
				ColliderType.CharacterController => true, 
				_ => throw new Exception($"Invalid other type: {registeredType}, awakeningType: {awakeningType}"), 
			}, 
			ColliderType.StaticTriggerAuto => registeredType switch
			{
				ColliderType.Trigger => false, 
				ColliderType.Active => true, 
				ColliderType.CharacterController => true, 
				_ => throw new Exception($"Invalid other type: {registeredType}, awakeningType: {awakeningType}"), 
			}, 
			ColliderType.HapticStaticTrigger => registeredType == ColliderType.HapticSampler, 
			ColliderType.HapticStaticTriggerAuto => registeredType == ColliderType.HapticSampler, 
			_ => throw new Exception("Invalid awakening type: " + awakeningType), 
		};
	}
}
