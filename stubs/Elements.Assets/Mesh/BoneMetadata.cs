// Replacement for Elements.Assets' BoneMetadata: what a bone of a mesh moves.
using Elements.Core;

namespace Elements.Assets
{
	public class BoneMetadata
	{
		/// <summary>
		/// How many vertices the bone has a weight on.
		/// </summary>
		public int TotalVertexCount;

		public float WeightedVertexCount;

		/// <summary>
		/// Bounds of those vertices in the bone's bind space.
		/// </summary>
		public BoundingBox Bounds = BoundingBox.Empty();

		public override string ToString() => $"Vertices: {TotalVertexCount}, Weighted: {WeightedVertexCount}, Bounds: {Bounds.Center} size {Bounds.Size}";
	}
}
