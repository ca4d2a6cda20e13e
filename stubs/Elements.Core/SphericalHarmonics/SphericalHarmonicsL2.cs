// Replacement for Elements.Core: SphericalHarmonicsL2, spherical harmonics up to band 2 (9 coefficients).
using System;

namespace Elements.Core
{
	/// <summary>
	/// The 9 coefficients of a spherical harmonics function up to band 2, in the usual order
	/// (band by band, m from -l to l); each coefficient is a T (a number or a color).
	/// </summary>
	public struct SphericalHarmonicsL2<T> : ISphericalHarmonics, IEquatable<SphericalHarmonicsL2<T>>
	{
		public T sh0;
		public T sh1;
		public T sh2;
		public T sh3;
		public T sh4;
		public T sh5;
		public T sh6;
		public T sh7;
		public T sh8;

		public int Order => 2;

		public int CoefficientCount => 9;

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
				_ => throw new IndexOutOfRangeException($"SphericalHarmonicsL2 has no coefficient {index}")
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
					default:
						throw new IndexOutOfRangeException($"SphericalHarmonicsL2 has no coefficient {index}");
				}
			}
		}

		/// <summary>Every coefficient passed through the function.</summary>
		public SphericalHarmonicsL2<U> Convert<U>(Func<T, U> convert)
		{
			SphericalHarmonicsL2<U> result = default;
			for (int i = 0; i < 9; i++)
			{
				result[i] = convert(this[i]);
			}
			return result;
		}

		public bool Equals(SphericalHarmonicsL2<T> other)
		{
			for (int i = 0; i < 9; i++)
			{
				if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(this[i], other[i]))
				{
					return false;
				}
			}
			return true;
		}

		public override bool Equals(object obj) => obj is SphericalHarmonicsL2<T> other && Equals(other);

		public override int GetHashCode()
		{
			HashCode hash = default;
			for (int i = 0; i < 9; i++)
			{
				hash.Add(this[i]);
			}
			return hash.ToHashCode();
		}

		public override string ToString()
		{
			string[] parts = new string[9];
			for (int i = 0; i < 9; i++)
			{
				parts[i] = this[i]?.ToString();
			}
			return "[" + string.Join("; ", parts) + "]";
		}
	}
}
