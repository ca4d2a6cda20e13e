// Stands in for the physics engine (BepuPhysics): the handles bodies, statics and constraints are
// named by.
using System;

namespace BepuPhysics;

/// <summary>
/// Names a body for as long as it exists; the value indexes per-body storage.
/// </summary>
public struct BodyHandle : IEquatable<BodyHandle>
{
	public int Value;

	public BodyHandle(int value)
	{
		Value = value;
	}

	public bool Equals(BodyHandle other) => Value == other.Value;

	public override bool Equals(object obj) => obj is BodyHandle other && Equals(other);

	public override int GetHashCode() => Value;

	public static bool operator ==(BodyHandle a, BodyHandle b) => a.Value == b.Value;

	public static bool operator !=(BodyHandle a, BodyHandle b) => a.Value != b.Value;

	public override string ToString() => $"BodyHandle {Value}";
}

/// <summary>
/// Names a static for as long as it exists; the value indexes per-static storage.
/// </summary>
public struct StaticHandle : IEquatable<StaticHandle>
{
	public int Value;

	public StaticHandle(int value)
	{
		Value = value;
	}

	public bool Equals(StaticHandle other) => Value == other.Value;

	public override bool Equals(object obj) => obj is StaticHandle other && Equals(other);

	public override int GetHashCode() => Value;

	public static bool operator ==(StaticHandle a, StaticHandle b) => a.Value == b.Value;

	public static bool operator !=(StaticHandle a, StaticHandle b) => a.Value != b.Value;

	public override string ToString() => $"StaticHandle {Value}";
}

/// <summary>
/// Names a constraint. The stand-in keeps no user constraints, so a handle is only stored by callers.
/// </summary>
public struct ConstraintHandle
{
	public int Value;

	public ConstraintHandle(int value)
	{
		Value = value;
	}
}
