using System;
using System.IO;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class TextureExportable
{
	/// <summary>
	/// Writes the texture's original data as name.png, name.jpg (quality 95) or name.exr (linear,
	/// keeping HDR values) in the folder. The encoder here writes no LUT files, so that type exports
	/// nothing and gives false, as does a texture whose data can't be read.
	/// </summary>
	public async Task<bool> Export(string folder, string name, int exportType)
	{
		string extension = GetExportExtension(exportType);
		Texture2D asset = Texture.Asset;
		if (asset == null)
		{
			return false;
		}
		if (extension != "png" && extension != "jpg" && extension != "exr")
		{
			UniLog.Warning("Can't export a texture as " + extension);
			return false;
		}
		await default(ToBackground);
		Bitmap2D data = await asset.GetOriginalTextureData();
		if (data == null)
		{
			return false;
		}
		TextureEncoder.Encode(data, Path.Combine(folder, name + "." + extension), 95, convertToSupported: true);
		return true;
	}
}
