// Replacement for Elements.Assets' BitmapCube: the six faces of a cubemap with mip maps; pixel access by face or direction, upload layout and its file form.
using System;
using System.IO;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>
	/// Six square images, one per side of a cube. Each mip level holds the six faces in the order
	/// of <see cref="Face"/>.
	/// </summary>
	public class BitmapCube : Bitmap2DBase
	{
		private const string Magic = "BMPC";

		public enum Face
		{
			PosX,
			NegX,
			PosY,
			NegY,
			PosZ,
			NegZ
		}

		protected override int ImageCount => 6;

		public BitmapCube(int width, int height, TextureFormat format, bool mipMaps, ColorProfile profile, string originalFormat = null, IBackingBufferAllocator allocator = null)
			: base(width, height)
		{
			Initialize(format, mipMaps, profile, originalFormat, null, allocator);
		}

		protected override Bitmap CreateEmpty(TextureFormat format, IBackingBufferAllocator allocator) => new BitmapCube(Size.x, Size.y, format, HasMipMaps, Profile, OriginalFormat, allocator);

		/// <summary>The byte where a face of a mip level starts.</summary>
		public int MipmapByteOrigin(int mipLevel, Face face) => MipLevelOrigin(mipLevel) + (int)face * ImageBytes(MipMapSize(mipLevel), Format);

		/// <summary>The byte where a face of a mip level starts.</summary>
		public int MipStart(Face face, int mipLevel) => MipmapByteOrigin(mipLevel, face);

		public color GetPixel(int x, int y, Face face, int mipLevel = 0) => ReadPixel(PixelOffset(x, y, (int)face, mipLevel));

		public void SetPixel(int x, int y, Face face, in color c, int mipLevel = 0) => WritePixel(PixelOffset(x, y, (int)face, mipLevel), c);

		public void SetPixel32(int x, int y, Face face, in color32 c, int mipLevel = 0) => SetPixel(x, y, face, (color)c, mipLevel);

		/// <summary>
		/// The direction from the cube's center through the center of a pixel of a face (not
		/// normalized), in the usual cubemap orientation.
		/// </summary>
		public float3 PixelDirection(int x, int y, Face face, int mipLevel = 0)
		{
			int2 size = MipMapSize(mipLevel);
			float s = (x + 0.5f) / size.x * 2f - 1f;
			float t = (y + 0.5f) / size.y * 2f - 1f;
			return face switch
			{
				Face.PosX => new float3(1f, -t, -s),
				Face.NegX => new float3(-1f, -t, s),
				Face.PosY => new float3(s, 1f, t),
				Face.NegY => new float3(s, -1f, -t),
				Face.PosZ => new float3(s, -t, 1f),
				_ => new float3(-s, -t, -1f)
			};
		}

		/// <summary>
		/// Sets every pixel of the first mip level of every face to a function of its direction
		/// (normalized), then rebuilds the mip maps.
		/// </summary>
		public void ForeachPixelDirection(Func<float3, color> function)
		{
			for (int face = 0; face < 6; face++)
			{
				for (int y = 0; y < Size.y; y++)
				{
					for (int x = 0; x < Size.x; x++)
					{
						SetPixel(x, y, (Face)face, function(PixelDirection(x, y, (Face)face).Normalized));
					}
				}
			}
			if (HasMipMaps)
			{
				GenerateMipMaps();
			}
		}

		public BitmapCube ConvertTo(TextureFormat format, IBackingBufferAllocator allocator = null) => (BitmapCube)ConvertToBitmap(format, allocator);

		public BitmapCube ConvertToAndDispose(TextureFormat format, IBackingBufferAllocator allocator = null)
		{
			BitmapCube result = ConvertTo(format, allocator);
			Buffer.Dispose();
			return result;
		}

		/// <summary>Writes the cubemap (every face and mip level) in its raw file form.</summary>
		public void Save(Stream stream) => TextureEncoder.WriteRaw(stream, Magic, this, Size);

		public void Save(string path)
		{
			using FileStream stream = File.Create(path);
			Save(stream);
		}

		/// <summary>Reads a cubemap written by <see cref="Save(Stream)"/>.</summary>
		public static BitmapCube Load(Stream stream, IBackingBufferAllocator allocator = null)
		{
			TextureEncoder.RawHeader header = TextureEncoder.ReadRawHeader(stream, Magic);
			BitmapCube bitmap = new BitmapCube(header.size.x, header.size.y, header.format, header.mipMaps, header.profile, "application/x-bitmapcube", allocator);
			TextureEncoder.ReadRawData(stream, bitmap);
			return bitmap;
		}

		public static BitmapCube Load(string path, IBackingBufferAllocator allocator = null)
		{
			using FileStream stream = File.OpenRead(path);
			return Load(stream, allocator);
		}

		public override string ToString() => $"BitmapCube {Size.x}x{Size.y} {Format} {Profile}, MipMaps: {MipMapLevels}";
	}
}
