// Replacement for Elements.Assets' IAssetVariantDescriptor: what every asset variant descriptor tells (its identifier, validity, load chain).
using System.Collections.Generic;

namespace Elements.Assets
{
	/// <summary>
	/// Describes one form of an asset (a size, a compression, ...). The identifier is what goes
	/// after the '?' of the asset's URL; the original asset has none.
	/// </summary>
	public interface IAssetVariantDescriptor
	{
		/// <summary>The version of the variant generation the descriptor asks for.</summary>
		int VariantVersion { get; }

		bool IsValid { get; }

		/// <summary>Why the descriptor is not valid (null when it is).</summary>
		string ValidationError { get; }

		/// <summary>The identifier of the variant; null for the original asset.</summary>
		string VariantIdentifier { get; }

		/// <summary>Whether the descriptor stands for the original asset file.</summary>
		bool OriginalAsset { get; }

		/// <summary>Whether the variant is made of several files loaded together.</summary>
		bool IsComposite { get; }

		/// <summary>Brings the descriptor to the current variant version.</summary>
		void EnsureCurrentVersion();

		/// <summary>Adds the identifiers of the files to load, in order (null for the original).</summary>
		void GenerateLoadChain(List<string> chain);

		/// <summary>The descriptors whose files are to be fetched from the cloud, in load order.</summary>
		List<IAssetVariantDescriptor> GenerateCloudChainNonGeneric();
	}
}
