/*
 * Keeps dynamic bone chains and per-user sphere colliders in two bounding-box trees and steps them
 * once per Update. Update first waits for the previous frame's background refit, then compacts
 * removed chains and refreshes user colliders. It then prepares each chain, passes tree overlaps
 * to chains through CollisionHandler, simulates the chains in parallel, and finishes them on the
 * calling thread. A node's index in a tree is also its index in the bones or colliders array, so
 * every removal that moves a node must move the array entry with it. Unregistering a chain only
 * empties its slot, and its node is removed at the start of the next Update.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using BepuPhysics.Trees;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class DynamicBoneChainManager
{
	/// <summary>
	/// Given the call order in Update, indexA is a node of the bones tree and indexB a node of the
	/// colliders tree; each overlapping pair is forwarded to the chain with the collider's mask,
	/// position, radius, type and owning user.
	/// </summary>
	private struct CollisionHandler : IOverlapHandler
	{
		public ColliderData[] colliders;

		public DynamicBoneChain[] bones;

		/// <summary>
		/// Counts the pairs reported during one GetOverlaps call; Update copies it into
		/// LastCollisions.
		/// </summary>
		public int totalCollisions;

		public void Handle(int indexA, int indexB)
		{
			DynamicBoneChain chain = bones[indexA];
			ref ColliderData collider = ref colliders[indexB];
			chain.ScheduleCollision(collider.mask, in collider.position, collider.radius, collider.type, collider.owner.User);
			totalCollisions++;
		}
	}

	private partial class UserColliders
	{
		/// <summary>
		/// Number of entries in bones handed out so far; it is set to -1 while all colliders are
		/// being removed so that MoveIndex ignores moves.
		/// </summary>
		private int boneIndex;

		private List<int> bones = new List<int>();

		public DynamicBoneChainManager Manager { get; private set; }

		public User User { get; private set; }

		public UserColliders(DynamicBoneChainManager manager, User user)
		{
			Manager = manager;
			User = user;
		}

		/// <summary>
		/// Returns the next owned slot, registering a new collider node only when every held slot
		/// is in use; with 3 slots held and boneIndex at 3, it registers a fourth and returns it.
		/// </summary>
		private ref ColliderData AllocateColliderData()
		{
			if (boneIndex >= bones.Count)
			{
				bones.Add(Manager.RegisterCollider(this));
			}
			return ref Manager.GetColliderData(bones[boneIndex++]);
		}

		/// <summary>
		/// Called by UnregisterCollider when another removal fills a freed slot with this user's
		/// collider, so the stored index keeps pointing at the same data.
		/// </summary>
		public void MoveIndex(int oldIndex, int newIndex)
		{
			if (boneIndex < 0)
			{
				return;
			}
			bones[bones.IndexOf(oldIndex)] = newIndex;
		}

		/// <summary>
		/// Walks from the end of the list down and unregisters each entry above position boneIndex.
		/// </summary>
		private void TrimColliders()
		{
			for (int i = bones.Count - 1; i > boneIndex; i--)
			{
				Manager.UnregisterCollider(bones[i]);
				bones.RemoveAt(i);
			}
		}

		public void RemoveAllColliders()
		{
			boneIndex = -1;
			// Removing in ascending-sorted order from the highest index down means that when a
			// removal fills the freed slot from a higher node, the lower entries still waiting to
			// be removed keep their indices.
			bones.Sort();
			for (int i = bones.Count - 1; i >= 0; i--)
			{
				Manager.UnregisterCollider(bones[i]);
			}
			bones.Clear();
		}
	}

	/// <summary>
	/// Per-node data for the colliders tree; mask carries the collider flag bits defined below.
	/// </summary>
	private struct ColliderData
	{
		public float radius;

		public float3 position;

		public byte mask;

		public DynamicBoneCollisionDataType type;

		public UserColliders owner;
	}

	public const float HEAD_RADIUS = 0.16f;

	public const float BODY_RADIUS = 0.125f;

	public const float BODY_OFFSET = 0.25f;

	public const float HAND_RADIUS = 0.04f;

	public const float LEG_TOP_RADIUS = 0.1f;

	public const float LEG_BOTTOM_RADIUS = 0.075f;

	public const float ARM_TOP_RADIUS = 0.075f;

	public const float ARM_BOTTOM_RADIUS = 0.05f;

	public const float HIPS_LEG_OFFSET = 0.1f;

	/// <summary>
	/// The flags are distinct bits so that several can be OR-ed into one mask byte.
	/// </summary>
	public const byte HEAD_COLLIDER_FLAG = 1;

	public const byte LEFT_HAND_COLLIDER_FLAG = 2;

	public const byte RIGHT_HAND_COLLIDER_FLAG = 4;

	public const byte BODY_COLLIDER_FLAG = 8;

	public const byte GENERIC_COLLIDER_FLAG = 16;

	private BoundingBoxTree _bonesTree;

	private BoundingBoxTree _collidersTree;

	/// <summary>
	/// Holds SimulateChain as a delegate, created once in the constructor and reused by
	/// Parallel.For on every Update.
	/// </summary>
	private Action<int> _simulate;

	/// <summary>
	/// Both arrays are indexed by tree node index, start at 128 entries and grow through
	/// EnsureStorage.
	/// </summary>
	private ColliderData[] colliders;

	private DynamicBoneChain[] bones;

	/// <summary>
	/// Set once UpdateAccelerationStructures has been queued; the next Update must wait for it
	/// before touching the trees.
	/// </summary>
	private bool updateScheduled;

	private bool updateFailed;

	private Stopwatch totalStopwatch = new Stopwatch();

	private Stopwatch stageStopwatch = new Stopwatch();

	private Dictionary<User, UserColliders> userColliders = new Dictionary<User, UserColliders>();

	/// <summary>
	/// Filled by the UserLeft event and emptied in UpdatePlayerColliders.
	/// </summary>
	private List<User> usersToRemove = new List<User>();

	/// <summary>
	/// Node indices of unregistered chains whose tree nodes are removed at the start of the next
	/// Update.
	/// </summary>
	private List<int> chainsToRemove = new List<int>();

	/// <summary>
	/// Signalled by UpdateAccelerationStructures when it ends, and waited on once per Update.
	/// </summary>
	private AutoResetEvent onUpdateDone = new AutoResetEvent(initialState: false);

	public World World { get; private set; }

	public Engine Engine => World?.Engine;

	public int BonesCount => _bonesTree.Count;

	public int CollidersCount => _collidersTree.Count;

	public int LastCollisions { get; private set; }

	public double TotalUpdateTime { get; private set; }

	public double PrepareTime { get; private set; }

	public double OverlapsTime { get; private set; }

	public double SimulationTime { get; private set; }

	public double FinishTime { get; private set; }

	public float3 LastLeftHandPositon { get; private set; }

	public float3 LastRightHandPosition { get; private set; }

	public DynamicBoneChainManager(World world)
	{
		World = world;
		_simulate = SimulateChain;
		world.UserLeft += OnUserLeft;
		_bonesTree = new BoundingBoxTree();
		_collidersTree = new BoundingBoxTree();
		bones = new DynamicBoneChain[128];
		colliders = new ColliderData[128];
	}

	private void OnUserLeft(User user)
	{
		usersToRemove.Add(user);
	}

	/// <summary>
	/// Run on secondary threads. Cannot modify any of the shared state.
	/// Modify only chain's own state.
	/// </summary>
	private void SimulateChain(int index)
	{
		DynamicBoneChain dynamicBoneChain = bones[index];
		if (dynamicBoneChain.IsRemoved)
		{
			return;
		}
		try
		{
			dynamicBoneChain.RunSimulation();
		}
		catch (Exception arg)
		{
			UniLog.Log($"Exception running chain.RunSimulation()\n{dynamicBoneChain}\n{arg}", stackTrace: true);
			// This runs on a worker thread, so disabling the chain is deferred to
			// World.RunSynchronously.
			World.RunSynchronously(delegate
			{
				dynamicBoneChain.Enabled = false;
			});
		}
	}

	public void Update()
	{
		totalStopwatch.Restart();
		stageStopwatch.Restart();
		if (updateScheduled)
		{
			// Blocks until the background refit has finished, because the trees are read and
			// changed below.
			onUpdateDone.WaitOne();
			updateScheduled = false;
			if (updateFailed)
			{
				throw new Exception("Fatal failure during dynamic bone update. Cannot safely continue execution.");
			}
		}
		if (chainsToRemove.Count > 0)
		{
			// Descending order matters if a removal fills the freed slot from a higher node. For
			// example, with nodes 5 and 9 queued, removing 5 first could move node 9 into slot 5,
			// and removing 9 would then hit the wrong node.
			chainsToRemove.Sort((int a, int b) => -a.CompareTo(b));
			foreach (int item in chainsToRemove)
			{
				int movedIndex = _bonesTree.RemoveNode(item);
				if (movedIndex >= 0)
				{
					DynamicBoneChain dynamicBoneChain = (bones[item] = bones[movedIndex]);
					bones[movedIndex] = null;
					// The chain moved down can be null when its slot was emptied by
					// UnregisterChain.
					if (dynamicBoneChain != null)
					{
						dynamicBoneChain.ManagerIndex = item;
					}
				}
			}
			chainsToRemove.Clear();
		}
		UpdatePlayerColliders();
		for (int i = 0; i < _bonesTree.Count; i++)
		{
			DynamicBoneChain chain = bones[i];
			if (chain.IsRemoved)
			{
				continue;
			}
			try
			{
				World.UpdateManager.NestCurrentlyUpdating(chain);
				chain.Prepare();
			}
			catch (Exception arg)
			{
				UniLog.Log($"Exception running chain.Prepare()\n{chain}\n{arg}", stackTrace: true);
				// A chain that throws is disabled, and the loop carries on with the remaining
				// chains.
				chain.Enabled = false;
			}
			finally
			{
				World.UpdateManager.PopCurrentlyUpdating(chain);
			}
		}
		PrepareTime = stageStopwatch.GetElapsedMilliseconds();
		stageStopwatch.Restart();
		// The handler is passed by ref, so the collision count it accumulates is readable after
		// the call.
		CollisionHandler handler = new CollisionHandler
		{
			colliders = colliders,
			bones = bones
		};
		_bonesTree.GetOverlaps(_collidersTree, ref handler);
		LastCollisions = handler.totalCollisions;
		OverlapsTime = stageStopwatch.GetElapsedMilliseconds();
		stageStopwatch.Restart();
		Parallel.For(0, _bonesTree.Count, _simulate);
		SimulationTime = stageStopwatch.GetElapsedMilliseconds();
		stageStopwatch.Restart();
		for (int j = 0; j < _bonesTree.Count; j++)
		{
			DynamicBoneChain chain = bones[j];
			if (chain.IsRemoved)
			{
				continue;
			}
			try
			{
				World.UpdateManager.NestCurrentlyUpdating(chain);
				chain.FinishSimulation();
				// Writes the chain's post-simulation bounds back into its tree node; UpdateBounds
				// skips invalid bounds, so such a node keeps its old box.
				UpdateBounds(chain, ref chain.GlobalBounds);
			}
			catch (Exception arg)
			{
				UniLog.Log($"Exception running chain.RunSimulation()\n{chain}\n{arg}", stackTrace: true);
				chain.Enabled = false;
			}
			finally
			{
				World.UpdateManager.PopCurrentlyUpdating(chain);
			}
		}
		updateScheduled = true;
		// The refit runs on the thread pool in parallel with the rest of the frame, and the next
		// Update waits for it through onUpdateDone.
		Engine.WorkProcessor.Enqueue(UpdateAccelerationStructures, WorkType.ThreadPool);
		FinishTime = stageStopwatch.GetElapsedMilliseconds();
		stageStopwatch.Stop();
		totalStopwatch.Stop();
		TotalUpdateTime = totalStopwatch.GetElapsedMilliseconds();
	}

	internal void UpdateBounds(DynamicBoneChain chain, ref BoundingBox bounds)
	{
		if (bounds.IsValid)
		{
			_bonesTree.UpdateNode(chain.ManagerIndex, bounds);
		}
	}

	/// <summary>
	/// Drops the entries of users who left. Headless users, users with collision blocked locally
	/// and users not present in the world lose their colliders. Every other present user gets an
	/// entry, created if needed, and that entry is updated.
	/// </summary>
	public void UpdatePlayerColliders()
	{
		foreach (User usersToRemove in this.usersToRemove)
		{
			if (userColliders.TryGetValue(usersToRemove, out var value))
			{
				value.RemoveAllColliders();
				userColliders.Remove(usersToRemove);
			}
		}
		usersToRemove.Clear();
		foreach (User allUser in World.AllUsers)
		{
			if (allUser.HeadDevice == HeadOutputDevice.Headless || allUser.IsCollisionLocallyBlocked)
			{
				if (userColliders.TryGetValue(allUser, out var existing))
				{
					existing.RemoveAllColliders();
				}
				continue;
			}
			if (!userColliders.TryGetValue(allUser, out var entry))
			{
				entry = new UserColliders(this, allUser);
				userColliders.Add(allUser, entry);
			}
			if (allUser.IsPresentInWorld)
			{
				entry.Update();
			}
			else
			{
				entry.RemoveAllColliders();
			}
		}
	}

	public void UpdateAccelerationStructures()
	{
		try
		{
			for (int i = 0; i < _collidersTree.Count; i++)
			{
				ref ColliderData reference = ref colliders[i];
				// Rebuilds each collider node's box from its stored position and radius. Invalid
				// values are filtered first, and the radius is clamped to 0..1000000.
				_collidersTree.UpdateNode(i, BoundingBox.CenterRadius(Collider.ClampPosition(MathX.FilterInvalid(reference.position)), MathX.Clamp(MathX.FilterInvalid(reference.radius), 0f, 1000000f)));
			}
			_bonesTree.RefitAndRefine();
			_collidersTree.RefitAndRefine();
		}
		catch (Exception arg)
		{
			// A failure is only flagged here; the next Update throws, because the trees may be
			// inconsistent.
			updateFailed = true;
			UniLog.Error($"Exception when updating acceleration structures for dynamic bones:\n{arg}");
		}
		finally
		{
			// Setting the event in finally releases the waiting Update even after an exception.
			onUpdateDone.Set();
		}
	}

	private ref ColliderData GetColliderData(int index)
	{
		return ref colliders[index];
	}

	private int RegisterCollider(UserColliders handler)
	{
		// The new node starts as a zero box, and its real bounds arrive with the next
		// UpdateAccelerationStructures.
		int index = _collidersTree.CreateNode(new BoundingBox(float3.Zero));
		colliders = EnsureStorage(colliders, index);
		ref ColliderData reference = ref colliders[index];
		reference.radius = 0f;
		reference.position = float3.Zero;
		reference.owner = handler;
		return index;
	}

	public void UnregisterCollider(int index)
	{
		if (index < 0)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		// When the tree fills the freed slot with another node, that node's data is copied down
		// and its owner is told the new index.
		int movedIndex = _collidersTree.RemoveNode(index);
		if (movedIndex >= 0)
		{
			colliders[index] = colliders[movedIndex];
			colliders[movedIndex] = default(ColliderData);
			colliders[index].owner.MoveIndex(movedIndex, index);
		}
	}

	public void RegisterChain(DynamicBoneChain chain)
	{
		int index = _bonesTree.CreateNode(new BoundingBox(float3.Zero));
		bones = EnsureStorage(bones, index);
		bones[index] = chain;
		chain.ManagerIndex = index;
	}

	private static T[] EnsureStorage<T>(T[] array, int index)
	{
		// Grows the array to at least double its length; with length 128, index 128 gives 256 and
		// index 300 gives 301.
		return (index < array.Length) ? array : array.EnsureSize(MathX.Max(array.Length * 2, index + 1), keepOldElements: true);
	}

	public void UnregisterChain(DynamicBoneChain chain)
	{
		// ManagerIndex -1 marks an unregistered chain, so unregistering the same chain twice
		// throws.
		if (chain.ManagerIndex < 0)
		{
			throw new InvalidOperationException("Dynamic Bone Chain isn't registered: " + chain);
		}
		bones[chain.ManagerIndex] = null;
		chainsToRemove.Add(chain.ManagerIndex);
		chain.ManagerIndex = -1;
	}
}
