using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public partial class ColorDepthGrid : ColorDepthBase
{
	private Grid _grid;

	// Intentionally empty; this grid adds no post-processing after UpdateMesh.
	protected override void FinishMesh(MeshX meshx)
	{
	}
}
