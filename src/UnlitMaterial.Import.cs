namespace FenrefenEngine;

public partial class UnlitMaterial
{
	/// <summary>
	/// The shader grows each vertex into a camera-facing quad, so a mesh of points (a point cloud)
	/// shows as billboards.
	/// </summary>
	public readonly Sync<bool> UseBillboardGeometry;
}
