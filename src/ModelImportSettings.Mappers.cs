using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine
{
	public partial class ModelImportSettings
	{
		/// <summary>
		/// Every material becomes a wireframe whose lines take the model's diffuse color (white
		/// when it has none).
		/// </summary>
		public IAssetProvider<Material> MapWireframeMaterial(Slot slot, Assimp.Material assimpMaterial, List<TextureMapping> textures)
		{
			WireframeMaterial wireframe = slot.AttachComponent<WireframeMaterial>();
			if (assimpMaterial.HasColorDiffuse && ImportAlbedoColor)
			{
				wireframe.LineColor.Value = assimpMaterial.ColorDiffuse.ToEngine();
			}
			return wireframe;
		}

		/// <summary>
		/// An external emission texture lights a PBS material fully (white emissive color); other
		/// materials are left as they are.
		/// </summary>
		public void MapExternalEmission(IAssetProvider<Material> material, IAssetProvider<ITexture2D> texture)
		{
			if (material is IPBS_Material pbs && ImportEmissive)
			{
				pbs.EmissiveMap = texture;
				pbs.EmissiveColor = colorX.White;
			}
		}
	}
}
