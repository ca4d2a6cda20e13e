// Replacement for Elements.Core: SphericalHarmonicsL3, spherical harmonics up to band 3 (16 coefficients).
using System;

namespace Elements.Core
{
	/// <summary>
	/// The 16 coefficients of a spherical harmonics function up to band 3, in the usual order
	/// (band by band, m from -l to l); each coefficient is a T (a number or a color).
	/// </summary>
	public struct SphericalHarmonicsL3<T> : ISphericalHarmonics, IEquatable<SphericalHarmonicsL3<T>>
	{
		/// <summary>
		/// Holds sixteen coefficients of type T in fields sh0 to sh15. The indexer maps 0 to 15
		/// onto them and throws IndexOutOfRangeException for any other index. Convert, Equals,
		/// GetHashCode and ToString each walk that indexer from 0 upward, and ToString shows a null
		/// coefficient as an empty entry between the brackets.
		/// </summary>
		public T sh0;
		public T sh1;
		public T sh2;
		public T sh3;
		public T sh4;
		public T sh5;
		public T sh6;
		public T sh7;
		public T sh8;
		public T sh9;
		public T sh10;
		public T sh11;
		public T sh12;
		public T sh13;
		public T sh14;
		public T sh15;

		public int Order => 3;

		public int CoefficientCount => 16;

		public Type CoefficientType => typeof(T);

		public T this[int index]
		{
			get => index switch
			{
				0 => sh0,
				1 => sh1,
				2 => sh2,
				3 => sh3,
				4 => sh4,
				5 => sh5,
				6 => sh6,
				7 => sh7,
				8 => sh8,
				9 => sh9,
				10 => sh10,
				11 => sh11,
				12 => sh12,
				13 => sh13,
				14 => sh14,
				15 => sh15,
				_ => throw new IndexOutOfRangeException($"SphericalHarmonicsL3 has no coefficient {index}")
			};
			set
			{
				switch (index)
				{
					case 0:
						sh0 = value;
						break;
					case 1:
						sh1 = value;
						break;
					case 2:
						sh2 = value;
						break;
					case 3:
						sh3 = value;
						break;
					case 4:
						sh4 = value;
						break;
					case 5:
						sh5 = value;
						break;
					case 6:
						sh6 = value;
						break;
					case 7:
						sh7 = value;
						break;
					case 8:
						sh8 = value;
						break;
					case 9:
						sh9 = value;
						break;
					case 10:
						sh10 = value;
						break;
					case 11:
						sh11 = value;
						break;
					case 12:
						sh12 = value;
						break;
					case 13:
						sh13 = value;
						break;
					case 14:
						sh14 = value;
						break;
					case 15:
						sh15 = value;
						break;
					default:
						throw new IndexOutOfRangeException($"SphericalHarmonicsL3 has no coefficient {index}");
				}
			}
		}

		/// <summary>Every coefficient passed through the function.</summary>
		public SphericalHarmonicsL3<U> Convert<U>(Func<T, U> convert)
		{
			SphericalHarmonicsL3<U> result = default;
			for (int i = 0; i < 16; i++)
			{
				result[i] = convert(this[i]);
			}
			return result;
		}

		public bool Equals(SphericalHarmonicsL3<T> other)
		{
			for (int i = 0; i < 16; i++)
			{
				if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(this[i], other[i]))
				{
					return false;
				}
			}
			return true;
		}

		public override bool Equals(object obj) => obj is SphericalHarmonicsL3<T> other && Equals(other);

		public override int GetHashCode()
		{
			HashCode hash = default;
			for (int i = 0; i < 16; i++)
			{
				hash.Add(this[i]);
			}
			return hash.ToHashCode();
		}

		public override string ToString()
		{
			string[] parts = new string[16];
			for (int i = 0; i < 16; i++)
			{
				parts[i] = this[i]?.ToString();
			}
			return "[" + string.Join("; ", parts) + "]";
		}
	}
}
