// Replacement for Elements.Assets' GaussianSplatMetadata: how many splats a gaussian splat asset has and their bounds.
using Elements.Core;

namespace Elements.Assets
{
	public class GaussianSplatMetadata : IAssetMetadata
	{
		public string AssetIdentifier { get; set; }

		public int SplatCount { get; set; }

		/// <summary>The bounds of the splat centers.</summary>
		public BoundingBox Bounds { get; set; } = BoundingBox.Empty();

		/// <summary>The bounds of the splats with their extent.</summary>
		public BoundingBox BoundsExpandedSplats { get; set; } = BoundingBox.Empty();
	}
}
