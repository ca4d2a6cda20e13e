using Elements.Assets;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Legacy particle systems drew billboards unless they had a particle mesh: this drives the
/// style's renderer to the mesh renderer while the mesh field holds a mesh, else to the billboard
/// renderer.
/// </summary>
[Category(new string[] { "Rendering/Particle System/Legacy Adapters" })]
public class LegacyRendererSwitcher : Component
{
	public readonly SyncRef<BillboardParticleRenderer> BillboardRenderer;

	public readonly SyncRef<MeshParticleRenderer> MeshRenderer;

	public readonly RefDrive<IParticleRenderer> RendererDrive;

	public readonly RelayRef<AssetRef<Mesh>> ParticleMesh;

	protected override void OnChanges()
	{
		base.OnChanges();
		if (RendererDrive.IsLinkValid)
		{
			bool useMesh = ParticleMesh.Target?.Target != null;
			RendererDrive.Target.Target = useMesh ? MeshRenderer.Target : BillboardRenderer.Target;
		}
	}
}
