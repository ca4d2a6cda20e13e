// Replacement for Elements.Assets' DummyMetadata: the metadata of assets that have nothing to know beyond their identity.
namespace Elements.Assets
{
	public class DummyMetadata : IAssetMetadata
	{
		public string AssetIdentifier { get; set; }
	}
}
