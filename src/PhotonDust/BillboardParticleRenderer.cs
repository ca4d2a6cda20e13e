/*
 * Renders particles as billboards by attaching a BillboardRenderBufferRenderer under the render
 * data's root and pointing it at the particle buffer. On every later update, this component's
 * settings are copied onto that renderer.
 */
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Draws each particle as a camera-facing (or aligned) quad with a material.
/// </summary>
[Category("Rendering/Particle System/Renderers")]
public class BillboardParticleRenderer : PointParticleRenderer<BillboardParticleRenderer.BillboardRenderData>
{
	public class BillboardRenderData : PointRenderData
	{
		/// <summary>
		/// Assigned only in SetupVisuals and null before that, so UpdateRenderer must not run on
		/// data that has not been set up.
		/// </summary>
		public BillboardRenderBufferRenderer renderer;
	}

	public readonly AssetRef<Material> Material;

	public readonly Sync<BillboardAlignment> Alignment;

	public readonly Sync<MotionVectorMode> MotionVectorMode;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MinBillboardScreenSize;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MaxBillboardScreenSize;

	protected override void OnAwake()
	{
		base.OnAwake();
		MotionVectorMode.Value = Renderite.Shared.MotionVectorMode.Object;
		// The maximum starts at 0.9 of its 0 to 1 range. The minimum keeps its default.
		MaxBillboardScreenSize.Value = 0.9f;
	}

	protected override void SetupVisuals(BillboardRenderData data)
	{
		base.SetupVisuals(data);
		data.renderer = data.root.AttachComponent<BillboardRenderBufferRenderer>();
		data.renderer.Buffer.Target = data.buffer;
	}

	protected override void UpdateRenderer(BillboardRenderData data)
	{
		data.renderer.Material.Target = Material.Target;
		data.renderer.Alignment.Value = Alignment.Value;
		data.renderer.MotionVectorMode.Value = MotionVectorMode.Value;
		data.renderer.MinBillboardScreenSize.Value = MinBillboardScreenSize.Value;
		data.renderer.MaxBillboardScreenSize.Value = MaxBillboardScreenSize.Value;
	}
}
