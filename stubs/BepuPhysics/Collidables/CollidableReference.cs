// Stands in for the physics engine (BepuPhysics): the packed reference to a body or static that
// queries and contact callbacks report.
using System;

namespace BepuPhysics.Collidables;

public enum CollidableMobility
{
	Dynamic = 0,
	Kinematic = 1,
	Static = 2
}

/// <summary>
/// Mobility in the top two bits, the body or static handle in the rest. Bodies and statics number
/// their handles separately, so both parts are needed to tell two references apart.
/// </summary>
public struct CollidableReference : IEquatable<CollidableReference>
{
	public uint Packed;

	public CollidableReference(CollidableMobility mobility, int handle)
	{
		Packed = ((uint)mobility << 30) | ((uint)handle & 0x3FFFFFFF);
	}

	public CollidableReference(CollidableMobility mobility, BodyHandle handle)
		: this(mobility, handle.Value)
	{
		if (mobility == CollidableMobility.Static)
		{
			throw new ArgumentException("A body reference must be dynamic or kinematic.", nameof(mobility));
		}
	}

	public CollidableReference(StaticHandle handle)
		: this(CollidableMobility.Static, handle.Value)
	{
	}

	public CollidableMobility Mobility => (CollidableMobility)(Packed >> 30);

	public int RawHandleValue => (int)(Packed & 0x3FFFFFFF);

	public BodyHandle BodyHandle => new BodyHandle(RawHandleValue);

	public StaticHandle StaticHandle => new StaticHandle(RawHandleValue);

	public bool Equals(CollidableReference other) => Packed == other.Packed;

	public override bool Equals(object obj) => obj is CollidableReference other && Equals(other);

	public override int GetHashCode() => (int)Packed;

	public static bool operator ==(CollidableReference a, CollidableReference b) => a.Packed == b.Packed;

	public static bool operator !=(CollidableReference a, CollidableReference b) => a.Packed != b.Packed;

	public override string ToString() => $"{Mobility} {RawHandleValue}";
}
