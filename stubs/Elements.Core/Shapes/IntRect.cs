// Replacement for Elements.Core: IntRect, an axis-aligned rectangle of int values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// An axis-aligned rectangle on whole numbers: its lower corner (x, y) and its width and height.
	/// Written and parsed as [X=0; Y=0; W=14; H=1].
	/// </summary>
	public partial struct IntRect : IEquatable<IntRect>
	{
		public int x;
		public int y;
		public int width;
		public int height;

		public IntRect(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public IntRect(in int2 position, in int2 size)
			: this(position.x, position.y, size.x, size.y)
		{
		}

		public int2 position => new int2(x, y);

		public int2 size => new int2(width, height);

		public int2 Size => size;

		public int2 ExtentMin => new int2(x, y);

		public int2 ExtentMax => new int2(x + width, y + height);

		public float2 GetPoint(in float2 normalized) => (float2)position + (float2)size * normalized;

		public float2 GetNormalizedPoint(in float2 point) => (point - position) / size;

		public bool Contains(in int2 point) => point.x >= x && point.y >= y && point.x < x + width && point.y < y + height;

		/// <summary>Whether the two share any cell (touching edges do not count).</summary>
		public bool Intersects(in IntRect other) => x < other.x + other.width && other.x < x + width && y < other.y + other.height && other.y < y + height;

		/// <summary>Reads the form ToString writes: [X=0; Y=0; W=14; H=1] (order free, brackets optional).</summary>
		public static IntRect Parse(string text)
		{
			if (!TryParse(text, out IntRect rect))
			{
				throw new FormatException($"Not an IntRect: {text}");
			}
			return rect;
		}

		public static bool TryParse(string text, out IntRect rect)
		{
			rect = default;
			if (text == null)
			{
				return false;
			}
			int[] values = new int[4];
			bool[] found = new bool[4];
			foreach (string part in text.Trim().TrimStart('[').TrimEnd(']').Split(';'))
			{
				string[] pair = part.Split('=');
				if (pair.Length != 2 || !int.TryParse(pair[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
				{
					return false;
				}
				int index = pair[0].Trim().ToUpperInvariant() switch
				{
					"X" => 0,
					"Y" => 1,
					"W" => 2,
					"H" => 3,
					_ => -1
				};
				if (index < 0)
				{
					return false;
				}
				values[index] = value;
				found[index] = true;
			}
			if (Array.IndexOf(found, false) >= 0)
			{
				return false;
			}
			rect = new IntRect(values[0], values[1], values[2], values[3]);
			return true;
		}

		public static bool operator ==(in IntRect a, in IntRect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		public static bool operator !=(in IntRect a, in IntRect b) => !(a == b);

		public static implicit operator Rect(in IntRect r) => new Rect(r.x, r.y, r.width, r.height);

		public bool Equals(IntRect other) => this == other;

		public override bool Equals(object obj) => obj is IntRect other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, width, height);

		public override string ToString() => $"[X={x}; Y={y}; W={width}; H={height}]";
	}
}
