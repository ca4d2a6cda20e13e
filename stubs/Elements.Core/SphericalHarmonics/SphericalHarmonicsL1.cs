// Replacement for Elements.Core: SphericalHarmonicsL1, spherical harmonics up to band 1 (4 coefficients).
using System;

namespace Elements.Core
{
	/// <summary>
	/// The 4 coefficients of a spherical harmonics function up to band 1, in the usual order
	/// (band by band, m from -l to l); each coefficient is a T (a number or a color).
	/// </summary>
	public struct SphericalHarmonicsL1<T> : ISphericalHarmonics, IEquatable<SphericalHarmonicsL1<T>>
	{
		public T sh0;
		public T sh1;
		public T sh2;
		public T sh3;

		public int Order => 1;

		public int CoefficientCount => 4;

		public Type CoefficientType => typeof(T);

		public T this[int index]
		{
			get => index switch
			{
				0 => sh0,
				1 => sh1,
				2 => sh2,
				3 => sh3,
				_ => throw new IndexOutOfRangeException($"SphericalHarmonicsL1 has no coefficient {index}")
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
					default:
						throw new IndexOutOfRangeException($"SphericalHarmonicsL1 has no coefficient {index}");
				}
			}
		}

		/// <summary>Every coefficient passed through the function.</summary>
		public SphericalHarmonicsL1<U> Convert<U>(Func<T, U> convert)
		{
			SphericalHarmonicsL1<U> result = default;
			for (int i = 0; i < 4; i++)
			{
				result[i] = convert(this[i]);
			}
			return result;
		}

		public bool Equals(SphericalHarmonicsL1<T> other)
		{
			for (int i = 0; i < 4; i++)
			{
				if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(this[i], other[i]))
				{
					return false;
				}
			}
			return true;
		}

		public override bool Equals(object obj) => obj is SphericalHarmonicsL1<T> other && Equals(other);

		public override int GetHashCode()
		{
			HashCode hash = default;
			for (int i = 0; i < 4; i++)
			{
				hash.Add(this[i]);
			}
			return hash.ToHashCode();
		}

		public override string ToString()
		{
			string[] parts = new string[4];
			for (int i = 0; i < 4; i++)
			{
				parts[i] = this[i]?.ToString();
			}
			return "[" + string.Join("; ", parts) + "]";
		}
	}
}
