// Replacement for Elements.Assets' AssetVariantHelper: reading descriptors from identifiers and generating variant files of textures from their original files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>A variant file made from an asset: its identifier and path (null when it could not be made).</summary>
	public struct GeneratedVariant
	{
		public string identifier;
		public string file;
	}

	public static class AssetVariantHelper
	{
		/// <summary>A descriptor of type D read from a variant identifier (through the type's static FromIdentifier).</summary>
		public static D FromIdentifier<D>(string identifier) where D : class, IAssetVariantDescriptor
		{
			MethodInfo parse = typeof(D).GetMethod("FromIdentifier", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy, null, new[] { typeof(string) }, null);
			if (parse == null)
			{
				throw new NotSupportedException($"{typeof(D)} can't be read from an identifier");
			}
			return (D)parse.Invoke(null, new object[] { identifier });
		}

		/// <summary>
		/// Makes the files of a descriptor's cloud chain from the asset's original file, up to
		/// maxThreads at once, telling each result (file null when it can't be made: textures in raw
		/// or block compressed storage and the physics forms of meshes are produced here). Files go
		/// into the output folder (the temporary folder when null).
		/// </summary>
		public static void GenerateVariants(string baseFile, IAssetVariantDescriptor descriptor, int maxThreads, Action<GeneratedVariant> onGenerated, string outputFolder = null)
		{
			List<IAssetVariantDescriptor> chain = descriptor.GenerateCloudChainNonGeneric();
			outputFolder ??= Path.GetTempPath();
			Parallel.ForEach(chain, new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, maxThreads) }, variant =>
			{
				string file = null;
				try
				{
					file = Generate(baseFile, variant, outputFolder);
				}
				catch (Exception ex)
				{
					UniLog.Warning($"Could not generate variant {variant.VariantIdentifier} of {baseFile}: {ex.Message}");
				}
				onGenerated(new GeneratedVariant { identifier = variant.VariantIdentifier, file = file });
			});
		}

		private static string Generate(string baseFile, IAssetVariantDescriptor variant, string outputFolder)
		{
			string path = Path.Combine(outputFolder, Guid.NewGuid().ToString("N") + ".variant");
			switch (variant)
			{
				case Texture2DVariantDescriptor tex2D:
				{
					TextureFormat blocks = tex2D.TextureCompression.ToFormat(null);
					if (!tex2D.TextureCompression.IsRaw() && !BlockCompressor.CanCompress(blocks))
					{
						return null;
					}
					Bitmap2D bitmap = TextureDecoder.Decode(baseFile, tex2D.MipMaps);
					if (ReferenceEquals(bitmap, TextureDecoder.ERRORTEXTURE))
					{
						return null;
					}
					if (bitmap.Size != new int2(tex2D.Width, tex2D.Height))
					{
						bitmap = bitmap.GetRescaled(new int2(tex2D.Width, tex2D.Height));
					}
					bitmap = (Bitmap2D)Prepare(bitmap, tex2D.TextureCompression, tex2D.ColorPreprocess, tex2D.AlphaPreprocess, tex2D.MipMaps);
					if (!tex2D.TextureCompression.IsRaw())
					{
						bitmap = BlockCompressor.Compress(bitmap, blocks);
					}
					using (FileStream stream = File.Create(path))
					{
						bitmap.SaveRaw(stream);
					}
					return path;
				}
				case Texture3DVariantDescriptor tex3D:
				{
					Bitmap3D bitmap = Bitmap3D.Load(baseFile);
					if (!tex3D.TextureCompression.IsRaw() || bitmap.Size != new int3(tex3D.Width, tex3D.Height, tex3D.Depth))
					{
						return null;
					}
					((Bitmap3D)Prepare(bitmap, tex3D.TextureCompression, tex3D.ColorPreprocess, tex3D.AlphaPreprocess, tex3D.MipMaps)).Save(path);
					return path;
				}
				case CubemapVariantDescriptor cube:
				{
					BitmapCube bitmap = BitmapCube.Load(baseFile);
					if (!cube.TextureCompression.IsRaw() || bitmap.Size.x != cube.Size)
					{
						return null;
					}
					((BitmapCube)Prepare(bitmap, cube.TextureCompression, cube.ColorPreprocess, cube.AlphaPreprocess, cube.MipMaps)).Save(path);
					return path;
				}
				case MeshVariantDescriptor mesh when !mesh.OriginalAsset:
				{
					// The collision and hull forms are the mesh's geometry, which the physics
					// engine builds its shapes from when it reads them.
					using (FileStream source = File.OpenRead(baseFile))
					{
						new MeshX(source).SaveToFile(path);
					}
					return path;
				}
				default:
					return null;
			}
		}

		/// <summary>Converts a bitmap to the raw storage of a compression, applies the preprocessing and rebuilds the mip maps.</summary>
		private static Bitmap Prepare(Bitmap bitmap, TextureCompression compression, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess, bool mipMaps)
		{
			TextureFormat format = compression switch
			{
				TextureCompression.RawRGBA => TextureFormat.RGBA32,
				TextureCompression.RawRGBAHalf => TextureFormat.RGBAHalf,
				TextureCompression.Uncompressed => bitmap.Format.IsHDR() ? TextureFormat.RGBAHalf : TextureFormat.RGBA32,
				_ => bitmap.Format
			};
			if (format != bitmap.Format)
			{
				bitmap = bitmap.ConvertToBitmap(format);
			}
			if (colorPreprocess == ColorPreprocess.sRGB)
			{
				bitmap.ConvertTosRGB();
			}
			else if (colorPreprocess == ColorPreprocess.HDRToHDR_sRGB)
			{
				bitmap.ConvertHDRToHDRsRGB();
			}
			if (alphaPreprocess == AlphaPreprocess.AlphaGamma)
			{
				bitmap.AdjustAlphaGamma(2.2f);
			}
			if (mipMaps && bitmap.HasMipMaps)
			{
				bitmap.GenerateMipMaps();
			}
			return bitmap;
		}
	}
}
