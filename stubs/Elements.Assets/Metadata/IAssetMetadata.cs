// Replacement for Elements.Assets' IAssetMetadata: facts computed once about an asset file.
namespace Elements.Assets
{
	public interface IAssetMetadata
	{
		/// <summary>
		/// The asset the metadata was computed for (its signature or URL).
		/// </summary>
		string AssetIdentifier { get; set; }
	}
}
