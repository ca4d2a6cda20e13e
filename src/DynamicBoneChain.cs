using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Bones (root first, each the parent of the next) that swing with the motion of the root:
/// every bone but the root is a point that keeps its velocity (less Damping), is pulled back to
/// its place in the pose by Stiffness, follows the root's own motion by Inertia, falls by
/// Gravity, keeps its length to the bone before it and is pushed out of the users' colliders.
/// The bones are then turned to point at the simulated points.
/// </summary>
[Category(new string[] { "Physics/Dynamic Bones" })]
public class DynamicBoneChain : Component
{
	public readonly SyncRefList<Slot> Bones;

	public readonly Sync<float> Inertia;

	public readonly Sync<float> Damping;

	public readonly Sync<float> Stiffness;

	public readonly Sync<float3> Gravity;

	public readonly Sync<float> BaseBoneRadius;

	public readonly Sync<bool> CollideWithOwnBody;

	/// <summary>
	/// Global bounds of the simulated bones, which the manager's tree keeps.
	/// </summary>
	public BoundingBox GlobalBounds;

	public int ManagerIndex { get; internal set; } = -1;

	private readonly List<Slot> _bones = new List<Slot>();

	private readonly List<floatQ> _restRotations = new List<floatQ>();

	private float3[] _positions = new float3[0];

	private float3[] _previous = new float3[0];

	private float3[] _targets = new float3[0];

	private float[] _lengths = new float[0];

	private float3 _rootMotion;

	private float3 _lastRoot;

	private float _dt;

	private float _radius;

	private bool _reset = true;

	private readonly List<(float3 position, float radius)> _collisions = new List<(float3, float)>();

	protected override void OnAwake()
	{
		base.OnAwake();
		Inertia.Value = 0.2f;
		Damping.Value = 0.1f;
		Stiffness.Value = 0.2f;
		BaseBoneRadius.Value = 0.025f;
		World.DynamicBones.RegisterChain(this);
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		_reset = true;
	}

	protected override void OnDestroy()
	{
		Unregister();
		base.OnDestroy();
	}

	protected override void OnDispose()
	{
		Unregister();
		base.OnDispose();
	}

	private void Unregister()
	{
		if (ManagerIndex >= 0)
		{
			World.DynamicBones.UnregisterChain(this);
		}
	}

	/// <summary>
	/// On the world thread, before the simulation: the bones go back to their pose, whose
	/// positions become the targets (the first time, or after a change, also the points).
	/// </summary>
	internal void Prepare()
	{
		_collisions.Clear();
		if (_reset)
		{
			RestoreRestPose();
			_bones.Clear();
			_restRotations.Clear();
			foreach (Slot bone in Bones)
			{
				if (bone != null)
				{
					_bones.Add(bone);
					_restRotations.Add(bone.LocalRotation);
				}
			}
			int count = _bones.Count;
			_positions = new float3[count];
			_previous = new float3[count];
			_targets = new float3[count];
			_lengths = new float[count];
		}
		else
		{
			RestoreRestPose();
		}
		_dt = MathX.Min(World.Time.Delta, 0.1f);
		_radius = _bones.Count > 0 ? _bones[0].LocalScaleToGlobal(BaseBoneRadius.Value) : 0f;
		for (int i = 0; i < _bones.Count; i++)
		{
			_targets[i] = _bones[i].IsRemoved ? _targets[i] : _bones[i].GlobalPosition;
		}
		if (_reset && _bones.Count > 0)
		{
			for (int i = 0; i < _bones.Count; i++)
			{
				_positions[i] = _previous[i] = _targets[i];
				_lengths[i] = i == 0 ? 0f : MathX.Distance(_targets[i], _targets[i - 1]);
			}
			_lastRoot = _targets[0];
		}
		_reset = false;
		if (_bones.Count > 0)
		{
			_rootMotion = _targets[0] - _lastRoot;
			_lastRoot = _targets[0];
		}
	}

	private void RestoreRestPose()
	{
		for (int i = 0; i < _bones.Count; i++)
		{
			if (!_bones[i].IsRemoved)
			{
				_bones[i].LocalRotation = _restRotations[i];
			}
		}
	}

	/// <summary>
	/// A sphere of a user's body that the bones may touch this update (before the simulation).
	/// </summary>
	internal void ScheduleCollision(byte mask, in float3 position, float radius, DynamicBoneCollisionDataType type, User user)
	{
		if (user == Slot.ActiveUser && !CollideWithOwnBody.Value)
		{
			return;
		}
		_collisions.Add((position, radius));
	}

	/// <summary>
	/// On a worker thread: touches only the chain's own state.
	/// </summary>
	internal void RunSimulation()
	{
		if (_positions.Length == 0)
		{
			return;
		}
		float damping = MathX.Clamp01(Damping.Value);
		float stiffness = MathX.Clamp01(Stiffness.Value);
		float inertia = MathX.Clamp01(Inertia.Value);
		float3 gravity = Gravity.Value * (_dt * _dt);
		_positions[0] = _previous[0] = _targets[0];
		for (int i = 1; i < _positions.Length; i++)
		{
			float3 velocity = (_positions[i] - _previous[i]) * (1f - damping);
			_previous[i] = _positions[i];
			float3 position = _positions[i] + velocity + gravity + _rootMotion * inertia;
			position += (_targets[i] - position) * stiffness;
			foreach (var (center, radius) in _collisions)
			{
				float3 away = position - center;
				float reach = radius + _radius;
				float distance = away.Magnitude;
				if (distance < reach && distance > 0f)
				{
					position = center + away * (reach / distance);
				}
			}
			float3 fromParent = position - _positions[i - 1];
			float length = fromParent.Magnitude;
			_positions[i] = length > 0f ? _positions[i - 1] + fromParent * (_lengths[i] / length) : _targets[i];
		}
	}

	/// <summary>
	/// On the world thread, after the simulation: each bone turns so its child lies towards the
	/// simulated point.
	/// </summary>
	internal void FinishSimulation()
	{
		BoundingBox bounds = BoundingBox.Empty();
		for (int i = 0; i < _positions.Length; i++)
		{
			bounds.Encapsulate(_positions[i]);
			if (i + 1 >= _bones.Count || _bones[i].IsRemoved || _bones[i + 1].IsRemoved)
			{
				continue;
			}
			Slot bone = _bones[i];
			float3 current = _bones[i + 1].GlobalPosition - bone.GlobalPosition;
			float3 wanted = _positions[i + 1] - bone.GlobalPosition;
			if (current.SqrMagnitude > 0f && wanted.SqrMagnitude > 0f)
			{
				bone.GlobalRotation = floatQ.FromToRotation(in current, in wanted) * bone.GlobalRotation;
			}
		}
		if (bounds.IsValid)
		{
			float3 margin = float3.One * _radius;
			bounds = new BoundingBox(bounds.min - margin, bounds.max + margin);
		}
		GlobalBounds = bounds;
	}
}
