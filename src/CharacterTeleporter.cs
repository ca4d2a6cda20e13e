/*
 * Moves a character controller that touches this component's collider to one of several weighted
 * exit slots. Contact start and contact stay both run the same teleport check, and contact end
 * forgets the character. A per-character timestamp dictionary holds back a repeat teleport while
 * contact continues within 0.1 of world time. CharacterTeleported updates that dictionary, both on
 * this teleporter and on the teleporters found in the exit's parents, so a character arriving
 * inside another teleporter is not bounced straight back. Each Exit carries its own destination
 * settings. Entry and exit event lists fire around the move, each with the character collider's
 * bounding-box center.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Locomotion/Interaction" })]
public class CharacterTeleporter : CollisionListenerComponent
{
	// One destination; Weight sets how likely this exit is to be picked by the weighted random
	// choice in ProcessTeleport.
	public class Exit : SyncObject
	{
		public Sync<float> Weight;

		public SyncRef<Slot> TeleportExit;

		public SyncRef<Slot> ParentAfterTeleport;

		public Sync<bool> TransformRotation;

		public Sync<bool> TransformScale;

		public Sync<bool> RelativeExitPoint;

		public SyncRef<IPointGenerator> RandomExitPointGenerator;

		public Sync<float3?> TeleportExitVelocity;

		public SyncDelegateList<Action<float3>> TeleportExited;

		/// <summary>
		/// Defaults to weight 1 and relative placement, with rotation and scale carried over.
		/// </summary>
		protected override void OnAwake()
		{
			base.OnAwake();
			Weight.Value = 1f;
			RelativeExitPoint.Value = true;
			TransformRotation.Value = true;
			TransformScale.Value = true;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Weight = new Sync<float>();
			TeleportExit = new SyncRef<Slot>();
			ParentAfterTeleport = new SyncRef<Slot>();
			TransformRotation = new Sync<bool>();
			TransformScale = new Sync<bool>();
			RelativeExitPoint = new Sync<bool>();
			RandomExitPointGenerator = new SyncRef<IPointGenerator>();
			TeleportExitVelocity = new Sync<float3?>();
			TeleportExited = new SyncDelegateList<Action<float3>>();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			return index switch
			{
				0 => Weight, 
				1 => TeleportExit, 
				2 => ParentAfterTeleport, 
				3 => TransformRotation, 
				4 => TransformScale, 
				5 => RelativeExitPoint, 
				6 => RandomExitPointGenerator, 
				7 => TeleportExitVelocity, 
				8 => TeleportExited, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static Exit __New()
		{
			return new Exit();
		}
	}

	public SyncList<Exit> Exits;

	public Sync<float> MinimumVelocity;

	[OldName("MovementDirectionReference")]
	public Sync<float3> DirectionReference;

	[OldName("MaximumMovementDirectionAngleDifference")]
	public Sync<float> MaxDirectionAngle;

	public Sync<bool> IgnoreParentUser;

	public SyncDelegateList<Action<float3>> TeleportEntered;

	public SyncDelegateList<Action<float3>> TeleportExited;

	// Maps each character to the world time of its last teleport or last blocked contact. Entries
	// are removed on contact end and cleared on dispose.
	private Dictionary<CharacterController, double> _recentlyTeleported = new Dictionary<CharacterController, double>();

	protected override void OnContactStart(ICollider collider, ICollider other)
	{
		ProcessTeleport(collider, other);
	}

	protected override void OnContactStay(ICollider collider, ICollider other)
	{
		ProcessTeleport(collider, other);
	}

	// Dropping the entry means a character that leaves and re-enters is not held back by the
	// cooldown.
	protected override void OnContactEnd(ICollider collider, ICollider other)
	{
		if (other.ColliderOwner is CharacterController key)
		{
			_recentlyTeleported.Remove(key);
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		DirectionReference.Value = float3.Forward;
		MaxDirectionAngle.Value = 180f;
	}

	// Stamps the current world time for the character, adding a new entry or overwriting an
	// existing one.
	internal void CharacterTeleported(CharacterController character)
	{
		if (_recentlyTeleported.ContainsKey(character))
		{
			_recentlyTeleported[character] = base.Time.WorldTime;
		}
		else
		{
			_recentlyTeleported.Add(character, base.Time.WorldTime);
		}
	}

	// Checks run in order: enabled, character owner, any exits, same user root, kinematic,
	// cooldown, exit target, speed, then direction. Every failed check returns without moving
	// anything; only the cooldown check writes state.
	private void ProcessTeleport(ICollider collider, ICollider other)
	{
		if (!base.Enabled)
		{
			return;
		}
		IColliderOwner colliderOwner = other.ColliderOwner;
		if (!(colliderOwner is CharacterController character))
		{
			return;
		}
		if (Exits.Count == 0)
		{
			return;
		}
		// Skipped when the character shares this teleporter's active user root, such as a
		// teleporter carried under the user's own hierarchy.
		if (IgnoreParentUser.Value && base.Slot.ActiveUserRoot != null && character.Slot.ActiveUserRoot == base.Slot.ActiveUserRoot)
		{
			return;
		}
		if (character.ForceKinematic)
		{
			return;
		}
		Exit randomWithWeight = Exits.GetRandomWithWeight((Exit e) => e.Weight.Value);
		// Example: teleported at 5.00 and still touching at 5.05. Since 0.05 < 0.1, the call
		// returns and restamps 5.05, so unbroken contact keeps pushing the window forward.
		if (_recentlyTeleported.TryGetValue(character, out var value) && base.Time.WorldTime - value < 0.10000000149011612)
		{
			_recentlyTeleported[character] = base.Time.WorldTime;
			return;
		}
		if (randomWithWeight.TeleportExit.Target == null)
		{
			return;
		}
		float3 velocity = character.LinearVelocity;
		if (velocity.Magnitude < (float)MinimumVelocity)
		{
			return;
		}
		velocity = character.LinearVelocity;
		// DirectionReference is converted to world space before the angle is measured. The default
		// of 180 accepts any direction, while 90 accepts only motion within the half-space the
		// reference faces.
		if (MathX.Angle(in velocity, base.Slot.LocalDirectionToGlobal(DirectionReference)) > (float)MaxDirectionAngle)
		{
			return;
		}
		CharacterTeleported(character);
		Slot actualCharacterRoot = character.ActualCharacterRoot;
		// The bounding-box center is taken before the move for the entry events and recomputed
		// after the move for the exit events.
		float3 arg = other.GlobalBoundingBox.Center;
		foreach (Action<float3> item in TeleportEntered)
		{
			item?.Invoke(arg);
		}
		// Each quantity is converted into this slot's local space and then out through the exit
		// slot. Example: a character 1 unit left of this teleporter arrives 1 unit left of the
		// exit, in the exit's frame.
		if (randomWithWeight.RelativeExitPoint.Value)
		{
			float3 globalPosition = base.Slot.GlobalPointToLocal(actualCharacterRoot.GlobalPosition);
			globalPosition = randomWithWeight.TeleportExit.Target.LocalPointToGlobal(globalPosition);
			floatQ localRotation = base.Slot.GlobalRotationToLocal(actualCharacterRoot.GlobalRotation);
			localRotation = randomWithWeight.TeleportExit.Target.LocalRotationToGlobal(localRotation);
			float3 globalScale = base.Slot.GlobalScaleToLocal(actualCharacterRoot.GlobalScale);
			globalScale = randomWithWeight.TeleportExit.Target.LocalScaleToGlobal(globalScale);
			float3 localVector = base.Slot.GlobalVectorToLocal(character.LinearVelocity);
			localVector = randomWithWeight.TeleportExit.Target.LocalVectorToGlobal(localVector);
			// Rotation and scale are optional, but position is always applied.
			if (randomWithWeight.TransformRotation.Value)
			{
				actualCharacterRoot.GlobalRotation = localRotation;
			}
			if (randomWithWeight.TransformScale.Value)
			{
				actualCharacterRoot.GlobalScale = globalScale;
			}
			actualCharacterRoot.GlobalPosition = globalPosition;
			// Without a fixed exit velocity the mapped velocity is kept. With one, the fixed value
			// is read as a direction in the exit slot's local space.
			if (!randomWithWeight.TeleportExitVelocity.Value.HasValue)
			{
				character.LinearVelocity = localVector;
			}
			else
			{
				character.LinearVelocity = randomWithWeight.TeleportExit.Target.LocalDirectionToGlobal(randomWithWeight.TeleportExitVelocity.Value.Value);
			}
		}
		else
		{
			// The generated point is used when a generator is set, otherwise the exit slot's
			// position. Rotation and scale are left as they were, and velocity changes only if a
			// fixed exit velocity is set.
			float3 globalPosition2 = randomWithWeight.RandomExitPointGenerator.Target?.GeneratePoint(randomWithWeight.TeleportExit.Target) ?? randomWithWeight.TeleportExit.Target.GlobalPosition;
			actualCharacterRoot.GlobalPosition = globalPosition2;
			if (randomWithWeight.TeleportExitVelocity.Value.HasValue)
			{
				character.LinearVelocity = randomWithWeight.TeleportExit.Target.LocalDirectionToGlobal(randomWithWeight.TeleportExitVelocity.Value.Value);
			}
		}
		if (randomWithWeight.ParentAfterTeleport.Target != null)
		{
			actualCharacterRoot.Parent = randomWithWeight.ParentAfterTeleport.Target;
		}
		// Stamps destination teleporters so that the contact on arrival falls inside their
		// cooldown.
		randomWithWeight.TeleportExit.Target.ForeachComponentInParents(delegate(CharacterTeleporter t)
		{
			t.CharacterTeleported(character);
		});
		arg = other.GlobalBoundingBox.Center;
		foreach (Action<float3> exitHandler in TeleportExited)
		{
			exitHandler?.Invoke(arg);
		}
		// This teleporter's handlers run first, then the chosen exit's handlers.
		foreach (Action<float3> exitHandler in randomWithWeight.TeleportExited)
		{
			exitHandler?.Invoke(arg);
		}
	}

	protected override void OnDispose()
	{
		_recentlyTeleported.Clear();
		_recentlyTeleported = null;
		base.OnDispose();
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Exits = new SyncList<Exit>();
		MinimumVelocity = new Sync<float>();
		DirectionReference = new Sync<float3>();
		MaxDirectionAngle = new Sync<float>();
		IgnoreParentUser = new Sync<bool>();
		TeleportEntered = new SyncDelegateList<Action<float3>>();
		TeleportExited = new SyncDelegateList<Action<float3>>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			10 => TeleportExited, 
			3 => TriggersOnly, 
			4 => Exits, 
			5 => MinimumVelocity, 
			6 => DirectionReference, 
			7 => MaxDirectionAngle, 
			8 => IgnoreParentUser, 
			9 => TeleportEntered, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static CharacterTeleporter __New()
	{
		return new CharacterTeleporter();
	}
}
