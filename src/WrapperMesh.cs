/*
 * Mirrors another mesh asset into this procedural mesh. It listens for that asset's updates and
 * copies its data asynchronously while holding a read lock on it.
 */
using System.Threading.Tasks;
using Elements.Assets;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class WrapperMesh : ProceduralMesh
{
	public readonly AssetRef<global::FenrefenEngine.Mesh> Mesh;

	protected override bool UseAsyncUpdate => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		Mesh.ListenToAssetUpdates = true;
	}

	protected override void PrepareAssetUpdateData()
	{
	}

	protected override void ClearMeshData()
	{
	}

	protected override async Task UpdateMeshDataAsync(MeshX meshx)
	{
		global::FenrefenEngine.Mesh mesh = Mesh.Asset;
		// With no source asset, the output becomes an empty mesh.
		if (mesh == null)
		{
			meshx.Clear();
			return;
		}
		// The copy runs only between acquiring and releasing the source's read lock.
		await mesh.RequestReadLock(this);
		meshx.Copy(mesh.Data);
		mesh.ReleaseReadLock(this);
	}
}
