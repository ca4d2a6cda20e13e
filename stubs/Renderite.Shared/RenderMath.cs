// Stand-in for the renderer's shared library (Renderite.Shared): the plain value types that render
// messages carry in shared memory, with conversions from the engine's math types.
using System;
using Elements.Core;

namespace Renderite.Shared
{
	/// <summary>
	/// Two ints, as the renderer takes sizes and resolutions.
	/// </summary>
	public struct RenderVector2i : IEquatable<RenderVector2i>
	{
		public int x;
		public int y;

		public RenderVector2i(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator RenderVector2i(in int2 v) => new RenderVector2i(v.x, v.y);

		public static implicit operator int2(in RenderVector2i v) => new int2(v.x, v.y);

		public bool Equals(RenderVector2i other) => x == other.x && y == other.y;

		public override bool Equals(object obj) => obj is RenderVector2i other && Equals(other);

		public override int GetHashCode() => HashCode.Combine(x, y);

		public override string ToString() => $"[{x}; {y}]";
	}

	/// <summary>
	/// Four floats: a color or a packed vector for the renderer.
	/// </summary>
	public struct RenderVector4 : IEquatable<RenderVector4>
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public RenderVector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static implicit operator RenderVector4(in float4 v) => new RenderVector4(v.x, v.y, v.z, v.w);

		public bool Equals(RenderVector4 other) => x == other.x && y == other.y && z == other.z && w == other.w;

		public override bool Equals(object obj) => obj is RenderVector4 other && Equals(other);

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}

	/// <summary>
	/// A 4x4 matrix in rows, laid out in memory as the engine's float4x4.
	/// </summary>
	public struct RenderMatrix4x4
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;
	}

	/// <summary>
	/// An axis-aligned box given by its lowest and highest corners.
	/// </summary>
	public struct RenderBoundingBox
	{
		public float3 min;
		public float3 max;

		public RenderBoundingBox(float3 min, float3 max)
		{
			this.min = min;
			this.max = max;
		}

		public static implicit operator RenderBoundingBox(in BoundingBox box) => new RenderBoundingBox(box.min, box.max);

		public static explicit operator BoundingBox(in RenderBoundingBox box) => new BoundingBox(box.min, box.max);

		public override string ToString() => $"Min: {min}, Max: {max}";
	}

	/// <summary>
	/// A rectangle of whole pixels: its corner and size.
	/// </summary>
	public struct RenderIntRect
	{
		public int x;
		public int y;
		public int width;
		public int height;

		public RenderIntRect(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static explicit operator RenderIntRect(in IntRect rect) => new RenderIntRect(rect.x, rect.y, rect.width, rect.height);
	}

	/// <summary>
	/// Position, rotation and scale of a transform.
	/// </summary>
	public struct RenderTransform
	{
		public float3 position;
		public floatQ rotation;
		public float3 scale;

		public RenderTransform(in float3 position, in floatQ rotation, in float3 scale)
		{
			this.position = position;
			this.rotation = rotation;
			this.scale = scale;
		}
	}
}
