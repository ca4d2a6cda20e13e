using Elements.Assets;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Base for emitters that emit from the surface of a mesh, placed by the emitter slot's transform.
/// </summary>
public abstract class MeshEmitterBase<E> : TransformableEmitter<E> where E : global::PhotonDust.MeshEmitterBase, new()
{
	/// <summary>Picks triangles by their area, so particles spread evenly over the surface.</summary>
	public readonly Sync<bool> UniformDistribution;

	private MeshX _distributionMesh;

	protected override void OnAwake()
	{
		base.OnAwake();
		UniformDistribution.Value = true;
	}

	/// <summary>
	/// Passes the distribution mode on and has the area table built again when the mesh data
	/// changed since the last time.
	/// </summary>
	protected void UpdateUniformDistribution(E emitter, Mesh mesh)
	{
		emitter.UniformDistribution = UniformDistribution.Value;
		MeshX data = mesh?.Data;
		if (data != _distributionMesh)
		{
			_distributionMesh = data;
			emitter.InvalidateDistribution();
		}
	}

	/// <summary>
	/// Applied to data saved before the mesh texture coordinates were flipped vertically. The
	/// emission reads no texture coordinates, so nothing here depends on them.
	/// </summary>
	protected void InvertUV_Y()
	{
	}
}
