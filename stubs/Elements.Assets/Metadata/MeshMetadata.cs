// Replacement for Elements.Assets' MeshMetadata: what the engine needs to know of a mesh without loading it.
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	public class MeshMetadata : IAssetMetadata
	{
		public string AssetIdentifier { get; set; }

		public int VertexCount { get; set; }

		public int TotalTriangleCount { get; set; }

		public int TotalPointCount { get; set; }

		public BoundingBox Bounds { get; set; } = BoundingBox.Empty();

		public List<BoneMetadata> BoneMetadata { get; set; } = new List<BoneMetadata>();

		public List<ApproximateBoneBounds> ApproximateBoneBounds { get; set; } = new List<ApproximateBoneBounds>();

		/// <summary>
		/// Fills the metadata from the mesh.
		/// </summary>
		public void ComputeFrom(MeshX mesh)
		{
			VertexCount = mesh.VertexCount;
			TotalTriangleCount = mesh.TotalTriangleCount;
			TotalPointCount = mesh.TotalPointCount;
			Bounds = mesh.CalculateBoundingBox();
			BoneMetadata = mesh.CalculateBoneMetadata();
			ApproximateBoneBounds = mesh.CalculateApproximateBoneBounds(BoneMetadata);
		}
	}
}
