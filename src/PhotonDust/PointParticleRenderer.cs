namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Base for the renderers that draw the particles themselves: each system's particles go into a
/// point render buffer that a render component draws.
/// </summary>
public abstract class PointParticleRenderer<D> : ParticleRenderer<D> where D : PointParticleRenderer<D>.PointRenderData, new()
{
	public class PointRenderData : RenderData
	{
		public LocalPointRenderBufferProvider buffer;

		public void OnSubmitted(PointRenderBuffer buffer)
		{
			OnSubmitted();
		}
	}

	protected override void SetupVisuals(D data)
	{
		data.buffer = data.root.AttachComponent<LocalPointRenderBufferProvider>();
	}

	/// <summary>
	/// Sends the positions, rotations, sizes, colors and frames of the live particles. Without a
	/// buffer asset or a renderer nothing is sent and the data counts as consumed.
	/// </summary>
	protected override void UpdateVisuals(D data)
	{
		PointRenderBuffer asset = data.buffer.Asset;
		if (asset == null || !Engine.RenderSystem.HasRenderer)
		{
			data.OnSubmitted();
			return;
		}
		asset.UpdateBuffers(data.Manager.GenerateUploadMessage(), data.OnSubmitted);
	}
}
