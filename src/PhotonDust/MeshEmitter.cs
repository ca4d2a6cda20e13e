/*
 * Each parameter update copies the referenced mesh asset's data onto a PhotonDust mesh emitter and
 * refreshes its uniform distribution. For dynamic meshes it also installs callbacks that take and
 * release a read lock keyed by that emitter. Saved data from older type versions gets its UV
 * vertical flipped once loading completes.
 */
using PhotonDust;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Emits particles along vertices of a mesh.
/// </summary>
[OldTypeName("FenrefenEngine.MeshEmitter")]
[OldTypeName("FenrefenEngine.LegacyMeshEmitter")]
public class MeshEmitter : MeshEmitterBase<global::PhotonDust.MeshEmitter>
{
    /// <summary>
    /// Asset to emit the particles from.
    /// </summary>
    public readonly AssetRef<Mesh> Mesh;

    /// <inheritdoc />
    public override void UpdateParameters(global::PhotonDust.MeshEmitter emitter, Slot targetSpace)
    {
        base.UpdateParameters(emitter, targetSpace);
        var mesh = Mesh.Asset;
        emitter.Mesh = mesh?.Data;
        UpdateUniformDistribution(emitter, mesh);
        if (mesh != null && mesh.AssetType == AssetType.Dynamic)
        {
            emitter.MeshReadLockObtain = () => 
            {
                // Wait blocks the calling thread until the read lock is granted.
                mesh.RequestReadLock(emitter).Wait();
            };
            emitter.MeshReadLockRelease = () =>
            {
                mesh.ReleaseReadLock(emitter);
            };
        }
        else
        {
            // Both callbacks are cleared so lock callbacks from an earlier dynamic mesh do not
            // remain after the mesh changes or is removed.
            emitter.MeshReadLockObtain = null;
            emitter.MeshReadLockRelease = null;
        }
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Data saved with a type version below 2 runs InvertUV_Y after loading finishes.
        if (control.GetTypeVersion(GetType()) < 2) // 2025.10.30.1627
        {
            control.OnLoaded(this, InvertUV_Y, 0);
        }
    }
}
