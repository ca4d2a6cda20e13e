/*
 * Base for colliders whose shape is built from physics data derived from a mesh asset.
 * EnsureShapeReady allows creation only once the mesh is loaded and its typed Data exists and is
 * ready; until then it requests the data or reports not ready. CreateShape delegates to
 * CreateMeshShape and records the data object and mesh version. RemoveShape frees that version and
 * clears the record. ShapeChanged compares the asset's version with the recorded one, and
 * MeshPhysicsDataUpdated marks the collider dirty when it is notified.
 */
using System;
using System.Threading.Tasks;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuUtilities.Memory;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class MeshBasedCollider<TShape, TData> : Collider<TShape>, IMeshPhysicsDataRequester where TShape : unmanaged, IShape where TData : class, IMeshPhysicsData
{
	public readonly AssetRef<Mesh> Mesh;

	/// <summary>
	/// Set to -1 after removal, so the recorded version no longer matches any asset version.
	/// </summary>
	private int _registeredMeshVersion;

	private TData _registeredData;

	protected abstract TData Data { get; }

	protected override bool ShapeChanged
	{
		get
		{
			if (!base.ShapeChanged && !Mesh.WasChanged)
			{
				// With no changes flagged, the result depends on the version. A recorded 3 against
				// asset version 3 gives false, version 4 gives true, and a missing asset always
				// gives true.
				int? version = Mesh.Asset?.Version;
				int registeredMeshVersion = _registeredMeshVersion;
				if (version.GetValueOrDefault() == registeredMeshVersion)
				{
					return version == null;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// A collider with no mesh target stays inactive regardless of the base conditions.
	/// </summary>
	protected override bool EntityShouldBeActive => base.EntityShouldBeActive && Mesh.Target != null;

	public override bool HasBoundingBox => Mesh.Value != RefID.Null;

	public override bool IsBoundingBoxAvailable => Mesh.IsAssetAvailable;

	public override BoundingBox LocalBoundingBox => Mesh.Asset?.Bounds ?? BoundingBox.Empty();

	public override BoundingBox GlobalBoundingBox
	{
		get
		{
			BoundingBox localBoundingBox = LocalBoundingBox;
			float4x4 localToGlobal = Slot.LocalToGlobal;
			return localBoundingBox.Transform(in localToGlobal);
		}
	}

	protected abstract void RequestData(Mesh mesh);

	protected abstract void CreateMeshShape(PhysicsSimulation simulation, out TData data, out TShape shape, out int version, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia);

	protected override bool EnsureShapeReady()
	{
		Mesh asset = Mesh.Asset;
		if (asset == null)
		{
			return false;
		}
		if (asset.Data == null)
		{
			return false;
		}
		TData data = Data;
		if (data == null)
		{
			// Requesting data registers this collider with the mesh; MeshPhysicsDataUpdated later
			// marks it dirty.
			RequestData(asset);
			return false;
		}
		// The data is refreshed against this requester before readiness is checked, so DataReady
		// reflects the current mesh.
		data.EnsureUpToDate(this);
		if (!data.DataReady)
		{
			return false;
		}
		return true;
	}

	protected override void ClearShapeChanged()
	{
		base.ClearShapeChanged();
		Mesh.WasChanged = false;
	}

	public override Task<BoundingBox> ComputeExactBounds(Slot space)
	{
		return BoundsHelper.ComputeExactBoundsForMesh(base.Slot, space, Mesh.Asset?.Data);
	}

	public override Task ForeachExactBoundedPoint(Slot space, Action<float3> action)
	{
		return BoundsHelper.ForeachVertexInMesh(base.Slot, space, Mesh.Asset?.Data, action);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// Listening to asset updates lets a new mesh version show up in ShapeChanged.
		Mesh.ListenToAssetUpdates = true;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// On attach, the collider adopts the mesh from a MeshRenderer on the same slot, or null if
		// there is none.
		Mesh.Target = base.Slot.GetComponent<MeshRenderer>()?.Mesh.Target;
	}

	public Slot GenerateHighlight(Slot root, IAssetProvider<Material> highlightMaterial)
	{
		Slot slot = root.AddSlot(Slot.Name);
		slot.SetupCopyTransform(Slot);
		MeshRenderer meshRenderer = slot.AttachComponent<MeshRenderer>();
		meshRenderer.Mesh.Target = Mesh.Target;
		// One highlight material is added per submesh, or a single one while the mesh data is not
		// loaded.
		int submeshCount = meshRenderer.Mesh.Asset?.Data?.SubmeshCount ?? 1;
		for (int i = 0; i < submeshCount; i++)
		{
			meshRenderer.Materials.Add(highlightMaterial);
		}
		return slot;
	}

	protected override TShape CreateShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia)
	{
		// The data is written straight into _registeredData so RemoveShape can free this exact
		// version later.
		CreateMeshShape(simulation, out _registeredData, out var shape, out var version, ref offset, ref speculativeMargin, mass, out inertia);
		_registeredMeshVersion = version;
		return shape;
	}

	protected override void RemoveShape(TypedIndex shapeIndex, PhysicsSimulation simulation)
	{
		// Data is freed only when a shape recorded it, and the record is cleared so a second
		// removal frees nothing.
		if (_registeredData != null)
		{
			_registeredData.FreeData(_registeredMeshVersion);
			_registeredMeshVersion = -1;
			_registeredData = null;
		}
		simulation.Simulation.Shapes.Remove(shapeIndex);
	}

	public void MeshPhysicsDataUpdated()
	{
		// A removed component is not marked dirty.
		if (!IsRemoved)
		{
			MarkChangeDirty();
		}
	}
}
