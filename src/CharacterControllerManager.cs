using System;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuPhysics.CollisionDetection;
using BepuUtilities.Memory;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The simulation side of the character controllers: contacts the narrow phase finds for a
/// character's body are handed to its controller (the controllers move themselves).
/// </summary>
public class CharacterControllerManager : IDisposable
{
	private readonly MainPhysicsSimulation _simulation;

	public CharacterControllerManager(MainPhysicsSimulation simulation, BufferPool pool, int initialCapacity)
	{
		_simulation = simulation;
	}

	/// <summary>
	/// The controllers keep no state in the simulation, so there is nothing to set up in it.
	/// </summary>
	public void Initialize(Simulation simulation)
	{
	}

	/// <summary>
	/// The manifold's normal points from B toward A; it is turned to point toward the character.
	/// </summary>
	public void ReportContacts<TManifold>(CollidableReference character, CollidableReference other, CollidablePair pair, ref TManifold manifold, int workerIndex) where TManifold : unmanaged, IContactManifold<TManifold>
	{
		if (character.Mobility == CollidableMobility.Static)
		{
			return;
		}
		for (int i = 0; i < manifold.Count; i++)
		{
			manifold.GetContact(i, out _, out var normal, out float depth, out _);
			if (depth < 0f)
			{
				continue;
			}
			float3 toCharacter = pair.A == character ? (float3)normal : -(float3)normal;
			_simulation.GetCharacterController(character.BodyHandle).ReportContact(_simulation.GetCollider(other), in toCharacter);
			return;
		}
	}

	public void Dispose()
	{
	}
}
