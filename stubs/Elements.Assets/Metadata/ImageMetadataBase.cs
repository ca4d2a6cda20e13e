// Replacement for Elements.Assets' image metadata types: ImageMetadataBase, BitmapMetadata (2D), VolumeMetadata (3D), CubemapMetadata and AlphaChannelData.
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>What the alpha channel of an image holds.</summary>
	public enum AlphaChannelData
	{
		/// <summary>No alpha, or every pixel fully opaque.</summary>
		None,
		/// <summary>Only fully opaque and fully transparent pixels.</summary>
		Cutout,
		/// <summary>Partly transparent pixels.</summary>
		Full
	}

	/// <summary>
	/// What the engine needs to know of an image without loading it.
	/// </summary>
	public abstract class ImageMetadataBase : IAssetMetadata
	{
		public string AssetIdentifier { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public bool MipMaps { get; set; }

		/// <summary>The format of the decoded file.</summary>
		public TextureFormat Format { get; set; }

		public ColorProfile Profile { get; set; }

		public AlphaChannelData AlphaData { get; set; }

		public bool IsHDR => Format.IsHDR();

		/// <summary>Fills the metadata from a decoded bitmap, looking at the alpha of its first mip level.</summary>
		protected void ComputeFrom(Bitmap bitmap)
		{
			Format = bitmap.Format;
			Profile = bitmap.Profile;
			MipMaps = bitmap.HasMipMaps;
			AlphaData = AlphaChannelData.None;
			if (!bitmap.Format.SupportsAlpha())
			{
				return;
			}
			for (int i = 0; i < bitmap.FirstLevelPixelCount; i++)
			{
				float a = bitmap.GetPixelByIndex(i).a;
				if (a > 0f && a < 1f)
				{
					AlphaData = AlphaChannelData.Full;
					return;
				}
				if (a <= 0f)
				{
					AlphaData = AlphaChannelData.Cutout;
				}
			}
		}
	}

	/// <summary>Metadata of a 2D image.</summary>
	public class BitmapMetadata : ImageMetadataBase
	{
		public void ComputeFrom(Bitmap2D bitmap)
		{
			Width = bitmap.Size.x;
			Height = bitmap.Size.y;
			base.ComputeFrom(bitmap);
		}
	}

	/// <summary>Metadata of a 3D image.</summary>
	public class VolumeMetadata : ImageMetadataBase
	{
		public int Depth { get; set; }

		public void ComputeFrom(Bitmap3D bitmap)
		{
			Width = bitmap.Size.x;
			Height = bitmap.Size.y;
			Depth = bitmap.Size.z;
			base.ComputeFrom(bitmap);
		}
	}

	/// <summary>Metadata of a cubemap.</summary>
	public class CubemapMetadata : ImageMetadataBase
	{
		/// <summary>The size of a face's side.</summary>
		public int Size => Width;

		public void ComputeFrom(BitmapCube bitmap)
		{
			Width = bitmap.Size.x;
			Height = bitmap.Size.y;
			base.ComputeFrom(bitmap);
		}
	}
}
