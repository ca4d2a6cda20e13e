// Replacement for Elements.Core: SphericalHarmonicsL4, spherical harmonics up to band 4 (25 coefficients).
using System;

namespace Elements.Core
{
	/// <summary>
	/// The 25 coefficients of a spherical harmonics function up to band 4, in the usual order
	/// (band by band, m from -l to l); each coefficient is a T (a number or a color).
	/// </summary>
	public struct SphericalHarmonicsL4<T> : ISphericalHarmonics, IEquatable<SphericalHarmonicsL4<T>>
	{
		/// <summary>
		/// Holds twenty-five coefficients of type T in fields sh0 to sh24. The indexer maps 0 to 24
		/// onto them and throws IndexOutOfRangeException for any other index. Convert starts from a
		/// default result and fills it slot by slot through the setter. Equals, GetHashCode and
		/// ToString walk the getter from 0 upward, so an indexer change reaches all of them.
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
		public T sh16;
		public T sh17;
		public T sh18;
		public T sh19;
		public T sh20;
		public T sh21;
		public T sh22;
		public T sh23;
		public T sh24;

		public int Order => 4;

		public int CoefficientCount => 25;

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
				16 => sh16,
				17 => sh17,
				18 => sh18,
				19 => sh19,
				20 => sh20,
				21 => sh21,
				22 => sh22,
				23 => sh23,
				24 => sh24,
				_ => throw new IndexOutOfRangeException($"SphericalHarmonicsL4 has no coefficient {index}")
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
					case 16:
						sh16 = value;
						break;
					case 17:
						sh17 = value;
						break;
					case 18:
						sh18 = value;
						break;
					case 19:
						sh19 = value;
						break;
					case 20:
						sh20 = value;
						break;
					case 21:
						sh21 = value;
						break;
					case 22:
						sh22 = value;
						break;
					case 23:
						sh23 = value;
						break;
					case 24:
						sh24 = value;
						break;
					default:
						throw new IndexOutOfRangeException($"SphericalHarmonicsL4 has no coefficient {index}");
				}
			}
		}

		/// <summary>Every coefficient passed through the function.</summary>
		public SphericalHarmonicsL4<U> Convert<U>(Func<T, U> convert)
		{
			SphericalHarmonicsL4<U> result = default;
			for (int i = 0; i < 25; i++)
			{
				result[i] = convert(this[i]);
			}
			return result;
		}

		public bool Equals(SphericalHarmonicsL4<T> other)
		{
			for (int i = 0; i < 25; i++)
			{
				if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(this[i], other[i]))
				{
					return false;
				}
			}
			return true;
		}

		public override bool Equals(object obj) => obj is SphericalHarmonicsL4<T> other && Equals(other);

		public override int GetHashCode()
		{
			HashCode hash = default;
			for (int i = 0; i < 25; i++)
			{
				hash.Add(this[i]);
			}
			return hash.ToHashCode();
		}

		public override string ToString()
		{
			string[] parts = new string[25];
			for (int i = 0; i < 25; i++)
			{
				parts[i] = this[i]?.ToString();
			}
			return "[" + string.Join("; ", parts) + "]";
		}
	}
}
