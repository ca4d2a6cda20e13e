using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Where users appear when they join: each at a point the point generator gives (the area's own
/// position without one), up to Capacity users at a time (any number when negative).
/// </summary>
[Category(new string[] { "Users" })]
public class CommonSpawnArea : Component, IUserSpawnArea
{
	public readonly Sync<float> Weight;

	public readonly Sync<int> Capacity;

	public readonly SyncRef<IPointGenerator> SpawnPointGenerator;

	public readonly Sync<UserRoot.UserNode> PositionNode;

	public readonly Sync<bool> ParentUser;

	private readonly System.Collections.Generic.List<User> _users = new System.Collections.Generic.List<User>();

	float IUserSpawnArea.Weight => Weight;

	protected override void OnAwake()
	{
		base.OnAwake();
		Weight.Value = 1f;
		Capacity.Value = -1;
		PositionNode.Value = UserRoot.UserNode.Feet;
	}

	public bool CanSpawn(UserRoot root)
	{
		_users.RemoveAll(u => u == null || u.IsDestroyed);
		return Capacity.Value < 0 || _users.Count < Capacity.Value;
	}

	public void Spawn(UserRoot root)
	{
		_users.Add(root.ActiveUser);
		float3 point = SpawnPointGenerator.Target?.GeneratePoint() ?? Slot.GlobalPosition;
		if (ParentUser.Value)
		{
			root.Slot.Parent = Slot;
		}
		UserRoot.UserNode node = PositionNode.Value;
		root.PositionReliably(delegate
		{
			root.SetGlobalPosition(node, in point);
		});
	}
}
