/*
 * Renders a mesh at each particle by attaching a MeshRenderBufferRenderer to the render data's
 * root, bound to the particle buffer. The mesh, material and alignment are then copied onto it on
 * every update.
 */
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Draws a copy of a mesh at each particle, with a material.
/// </summary>
[Category("Rendering/Particle System/Renderers")]
public class MeshParticleRenderer : PointParticleRenderer<MeshParticleRenderer.MeshRenderData>
{
	public class MeshRenderData : PointRenderData
	{
		public MeshRenderBufferRenderer renderer;
	}

	public readonly AssetRef<Mesh> Mesh;

	public readonly AssetRef<Material> Material;

	public readonly Sync<MeshAlignment> Alignment;

	protected override void SetupVisuals(MeshRenderData data)
	{
		base.SetupVisuals(data);
		data.renderer = data.root.AttachComponent<MeshRenderBufferRenderer>();
		data.renderer.Buffer.Target = data.buffer;
	}

	/// <summary>
	/// All three settings are copied on every call, so edits here reach the renderer on the next
	/// update.
	/// </summary>
	protected override void UpdateRenderer(MeshRenderData data)
	{
		data.renderer.Mesh.Target = Mesh.Target;
		data.renderer.Material.Target = Material.Target;
		data.renderer.Alignment.Value = Alignment.Value;
	}
}
