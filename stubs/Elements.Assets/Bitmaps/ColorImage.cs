// Part of the Elements.Assets replacement: a float color image the bitmaps filter, resample and blend in.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// Colors of a 2D image as floats, row after row, for filtering.
	/// </summary>
	internal sealed class ColorImage
	{
		public readonly int Width;
		public readonly int Height;
		public readonly color[] Pixels;

		public ColorImage(int width, int height)
		{
			Width = width;
			Height = height;
			Pixels = new color[width * height];
		}

		public color this[int x, int y]
		{
			get => Pixels[y * Width + x];
			set => Pixels[y * Width + x] = value;
		}

		/// <summary>The pixel nearest to a point, clamped to the edges.</summary>
		public color SamplePoint(float2 uv)
		{
			int x = Math.Clamp((int)MathF.Floor(uv.x * Width), 0, Width - 1);
			int y = Math.Clamp((int)MathF.Floor(uv.y * Height), 0, Height - 1);
			return this[x, y];
		}

		/// <summary>A blend of the four pixels around a point (pixel centers at half steps), clamped to the edges.</summary>
		public color SampleBilinear(float2 uv)
		{
			float fx = uv.x * Width - 0.5f;
			float fy = uv.y * Height - 0.5f;
			int x0 = (int)MathF.Floor(fx);
			int y0 = (int)MathF.Floor(fy);
			float tx = fx - x0;
			float ty = fy - y0;
			int x1 = Math.Clamp(x0 + 1, 0, Width - 1);
			int y1 = Math.Clamp(y0 + 1, 0, Height - 1);
			x0 = Math.Clamp(x0, 0, Width - 1);
			y0 = Math.Clamp(y0, 0, Height - 1);
			color top = Lerp(this[x0, y0], this[x1, y0], tx);
			color bottom = Lerp(this[x0, y1], this[x1, y1], tx);
			return Lerp(top, bottom, ty);
		}

		/// <summary>The average of the source pixels a rectangle (in 0..1) covers, weighted by coverage.</summary>
		public color SampleArea(float u0, float v0, float u1, float v1)
		{
			float x0 = u0 * Width, x1 = u1 * Width, y0 = v0 * Height, y1 = v1 * Height;
			float r = 0, g = 0, b = 0, a = 0, total = 0;
			for (int y = (int)MathF.Floor(y0); y < (int)MathF.Ceiling(y1); y++)
			{
				float wy = MathF.Min(y + 1, y1) - MathF.Max(y, y0);
				for (int x = (int)MathF.Floor(x0); x < (int)MathF.Ceiling(x1); x++)
				{
					float w = (MathF.Min(x + 1, x1) - MathF.Max(x, x0)) * wy;
					if (w <= 0f)
					{
						continue;
					}
					color c = this[Math.Clamp(x, 0, Width - 1), Math.Clamp(y, 0, Height - 1)];
					r += c.r * w;
					g += c.g * w;
					b += c.b * w;
					a += c.a * w;
					total += w;
				}
			}
			return total > 0f ? new color(r / total, g / total, b / total, a / total) : SampleBilinear(new float2((u0 + u1) * 0.5f, (v0 + v1) * 0.5f));
		}

		/// <summary>The image at another size: each target pixel averages the area it covers.</summary>
		public ColorImage Downsample(int width, int height)
		{
			ColorImage result = new ColorImage(width, height);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					result[x, y] = SampleArea((float)x / width, (float)y / height, (float)(x + 1) / width, (float)(y + 1) / height);
				}
			}
			return result;
		}

		/// <summary>Multiplies the colors by their alpha (so filtering doesn't bleed hidden colors).</summary>
		public void Premultiply()
		{
			for (int i = 0; i < Pixels.Length; i++)
			{
				color c = Pixels[i];
				Pixels[i] = new color(c.r * c.a, c.g * c.a, c.b * c.a, c.a);
			}
		}

		public void Unpremultiply()
		{
			for (int i = 0; i < Pixels.Length; i++)
			{
				color c = Pixels[i];
				Pixels[i] = c.a > 0f ? new color(c.r / c.a, c.g / c.a, c.b / c.a, c.a) : c;
			}
		}

		private static color Lerp(in color a, in color b, float t) => new color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}
