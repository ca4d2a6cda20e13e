// Replacement for Elements.Assets' AssetMetadataHelper: computes the metadata of an asset file by the kind of metadata asked for.
using System;
using System.IO;

namespace Elements.Assets
{
	public static class AssetMetadataHelper
	{
		/// <summary>
		/// Reads an asset file and fills metadata of type T from it: images (2D files, 3D and
		/// cube bitmaps) and meshes are read; metadata that holds nothing of the file
		/// (<see cref="DummyMetadata"/>) and shaders' are only made; other kinds can't be computed here.
		/// </summary>
		public static T ComputeMetadata<T>(string file) where T : class, IAssetMetadata, new()
		{
			T metadata = new T();
			switch (metadata)
			{
				case BitmapMetadata bitmap:
				{
					Bitmap2D decoded = TextureDecoder.Decode(file);
					if (ReferenceEquals(decoded, TextureDecoder.ERRORTEXTURE))
					{
						throw new InvalidDataException("Could not decode image " + file);
					}
					bitmap.ComputeFrom(decoded);
					break;
				}
				case VolumeMetadata volume:
					volume.ComputeFrom(Bitmap3D.Load(file));
					break;
				case CubemapMetadata cube:
					cube.ComputeFrom(BitmapCube.Load(file));
					break;
				case MeshMetadata mesh:
					using (FileStream stream = File.OpenRead(file))
					{
						mesh.ComputeFrom(new MeshX(stream));
					}
					break;
				case DummyMetadata:
					break;
				case ShaderMetadata:
					// A compiled shader's keyword groups are not read: it is taken as built in
					// one variant.
					break;
				default:
					throw new NotSupportedException($"Metadata {typeof(T).Name} can't be computed from a file");
			}
			return metadata;
		}
	}
}
