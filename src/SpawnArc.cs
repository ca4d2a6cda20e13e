/*
 * A spawn area that seats users at indexed places along an arc around this slot. The in-memory
 * list _users holds who sits in each seat, and seats of users that are gone are reused. Spawn
 * claims a seat, turns its index into local coordinates with GetLocalSpawnCoordinates, and then
 * places the user in global space. OnAwake sets the defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Users" })]
public partial class SpawnArc : Component, IUserSpawnArea
{
	public readonly Sync<float> Weight;

	// A negative value, -1 by default, means unlimited.
	public readonly Sync<int> Capacity;

	public readonly Sync<float> Radius;

	public readonly Sync<float> Arc;

	public readonly Sync<int> UsersPerArc;

	public readonly Sync<float> CenterArcOffset;

	public readonly Sync<bool> GrowBothSides;

	public readonly Sync<float> RowHeightOffset;

	public readonly Sync<bool> OrientUser;

	public readonly Sync<bool> ParentUser;

	public readonly Sync<bool> TiltUsers;

	public readonly Sync<UserRoot.UserNode> PositionNode;

	public readonly Sync<UserRoot.UserNode> RotationNode;

	protected readonly Sync<bool> _showTest;

	protected readonly Sync<int> _testSlots;

	private List<User> _users = new List<User>();

	float IUserSpawnArea.Weight => Weight;

	// Angular step between neighboring seats in one row. With the defaults, 120 / 12 gives 10
	// degrees.
	private float ArcSlotOffset => Arc.Value / (float)UsersPerArc.Value;

	protected override void OnAwake()
	{
		Capacity.Value = -1;
		Radius.Value = 1f;
		Arc.Value = 120f;
		UsersPerArc.Value = 12;
		CenterArcOffset.Value = 10f;
		GrowBothSides.Value = true;
		RowHeightOffset.Value = 0.3f;
		OrientUser.Value = true;
		ParentUser.Value = true;
		PositionNode.Value = UserRoot.UserNode.Head;
		RotationNode.Value = UserRoot.UserNode.Feet;
		_testSlots.Value = 32;
	}

	public bool CanSpawn(UserRoot root)
	{
		if (Capacity >= 0)
		{
			// Counts only users not yet destroyed, so leaving users free up capacity. For example,
			// with Capacity 2 and one of two users destroyed, a new user can spawn.
			return _users.Count((User u) => !u.IsDestroyed) < Capacity.Value;
		}
		return true;
	}

	public void Spawn(UserRoot root)
	{
		// Takes the first seat whose user is null or destroyed. A new seat is added at the end
		// only when none is free, so existing users keep their indexes.
		int seatIndex = _users.FindIndex((User u) => u == null || u.IsDestroyed);
		if (seatIndex < 0)
		{
			seatIndex = _users.Count;
			_users.Add(root.ActiveUser);
		}
		else
		{
			_users[seatIndex] = root.ActiveUser;
		}
		GetLocalSpawnCoordinates(seatIndex, out var point, out var rotation);
		if (ParentUser.Value)
		{
			// Parenting happens before positioning, so the global placement below takes the new
			// parent into account.
			root.Slot.Parent = base.Slot;
		}
		// Converts the seat's local rotation and point through this slot into global values.
		// Rotation is applied first and position last, so the position node finishes at the
		// computed point.
		root.PositionReliably(delegate
		{
			if (OrientUser.Value)
			{
				UserRoot userRoot = root;
				UserRoot.UserNode rotationNode = RotationNode.Value;
				floatQ globalRotation = base.Slot.LocalRotationToGlobal(in rotation);
				userRoot.SetGlobalRotation(rotationNode, in globalRotation);
			}
			UserRoot userRoot2 = root;
			UserRoot.UserNode positionNode = PositionNode.Value;
			float3 globalPoint = base.Slot.LocalPointToGlobal(in point);
			userRoot2.SetGlobalPosition(positionNode, in globalPoint);
		});
	}
}
