// Stands in for the physics engine (BepuPhysics): the contact manifolds the narrow phase hands to
// the engine's callbacks, and the material a pair is given.
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using BepuPhysics.Constraints;

namespace BepuPhysics.CollisionDetection;

/// <summary>
/// Contacts between a pair. Depth is positive when the shapes overlap and negative for speculative
/// contacts that are still apart.
/// </summary>
public interface IContactManifold<TManifold> where TManifold : unmanaged, IContactManifold<TManifold>
{
	int Count { get; }

	bool Convex { get; }

	void GetContact(int contactIndex, out Vector3 offset, out Vector3 normal, out float depth, out int featureId);

	ref float GetDepth(ref TManifold manifold, int contactIndex);

	int GetFeatureId(int contactIndex);

	ref int GetFeatureId(ref TManifold manifold, int contactIndex);

	ref Vector3 GetNormal(ref TManifold manifold, int contactIndex);

	ref Vector3 GetOffset(ref TManifold manifold, int contactIndex);
}

public struct ConvexContact
{
	/// <summary>
	/// From the position of collidable A to the contact point.
	/// </summary>
	public Vector3 Offset;

	public float Depth;

	public int FeatureId;
}

/// <summary>
/// Up to four contacts sharing one normal, which points from B toward A.
/// </summary>
public struct ConvexContactManifold : IContactManifold<ConvexContactManifold>
{
	public ConvexContact Contact0;

	public ConvexContact Contact1;

	public ConvexContact Contact2;

	public ConvexContact Contact3;

	/// <summary>
	/// From the position of collidable A to the position of collidable B.
	/// </summary>
	public Vector3 OffsetB;

	public Vector3 Normal;

	public int Count;

	int IContactManifold<ConvexContactManifold>.Count => Count;

	public bool Convex => true;

	private static ref ConvexContact Contact(ref ConvexContactManifold manifold, int contactIndex)
	{
		if ((uint)contactIndex >= (uint)manifold.Count)
		{
			throw new ArgumentOutOfRangeException(nameof(contactIndex));
		}
		return ref Unsafe.Add(ref manifold.Contact0, contactIndex);
	}

	public void GetContact(int contactIndex, out Vector3 offset, out Vector3 normal, out float depth, out int featureId)
	{
		ref ConvexContact contact = ref Contact(ref this, contactIndex);
		offset = contact.Offset;
		normal = Normal;
		depth = contact.Depth;
		featureId = contact.FeatureId;
	}

	public ref float GetDepth(ref ConvexContactManifold manifold, int contactIndex) => ref Contact(ref manifold, contactIndex).Depth;

	public int GetFeatureId(int contactIndex) => Contact(ref this, contactIndex).FeatureId;

	public ref int GetFeatureId(ref ConvexContactManifold manifold, int contactIndex) => ref Contact(ref manifold, contactIndex).FeatureId;

	public ref Vector3 GetNormal(ref ConvexContactManifold manifold, int contactIndex)
	{
		Contact(ref manifold, contactIndex);
		return ref manifold.Normal;
	}

	public ref Vector3 GetOffset(ref ConvexContactManifold manifold, int contactIndex) => ref Contact(ref manifold, contactIndex).Offset;
}

public struct PairMaterialProperties
{
	public float FrictionCoefficient;

	public float MaximumRecoveryVelocity;

	public SpringSettings SpringSettings;
}
