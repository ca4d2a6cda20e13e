using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class ResoniteLinkAssetImporter
{
	/// <summary>
	/// Builds a cubemap from six square face images of one size. The cubemap takes the richest
	/// format among the faces (HDR over LDR, then more bits per pixel) and the first face's color
	/// profile; it has mip maps when the first face has them, regenerated from the copied faces.
	/// </summary>
	private BitmapCube GenerateCubemap(Bitmap2D posx, Bitmap2D posy, Bitmap2D posz, Bitmap2D negx, Bitmap2D negy, Bitmap2D negz)
	{
		Bitmap2D[] faces = new Bitmap2D[6];
		faces[(int)BitmapCube.Face.PosX] = posx;
		faces[(int)BitmapCube.Face.PosY] = posy;
		faces[(int)BitmapCube.Face.PosZ] = posz;
		faces[(int)BitmapCube.Face.NegX] = negx;
		faces[(int)BitmapCube.Face.NegY] = negy;
		faces[(int)BitmapCube.Face.NegZ] = negz;

		int size = posx.Size.x;
		CubemapFormat format = new CubemapFormat { format = posx.Format };
		foreach (Bitmap2D face in faces)
		{
			if (face.Size.x != face.Size.y)
			{
				throw new ArgumentException($"Cubemap faces must be square, got {face.Size.x}x{face.Size.y}");
			}
			if (face.Size.x != size)
			{
				throw new ArgumentException($"All cubemap faces must have the same size, got {face.Size.x} and {size}");
			}
			PromoteFormat(face.Format, ref format);
		}

		BitmapCube cubemap = new BitmapCube(size, size, format.format, posx.HasMipMaps, posx.Profile);
		for (int f = 0; f < faces.Length; f++)
		{
			for (int y = 0; y < size; y++)
			{
				for (int x = 0; x < size; x++)
				{
					cubemap.SetPixel(x, y, (BitmapCube.Face)f, faces[f].GetPixel(x, y));
				}
			}
		}
		if (cubemap.HasMipMaps)
		{
			cubemap.GenerateMipMaps();
		}
		return cubemap;
	}
}
