// Replacement for Elements.Core: SphericalHarmonicsHelper, questions about spherical harmonics types.
using System;

namespace Elements.Core
{
	public static class SphericalHarmonicsHelper
	{
		/// <summary>Whether the type is one of SphericalHarmonicsL1..L4 of some coefficient type.</summary>
		public static bool IsSphericalHarmonicsType(this Type type) => type.GetSphericalHarmonicsOrder() > 0;

		/// <summary>The coefficients of a SphericalHarmonicsLn type, (n + 1)^2; 0 for any other type.</summary>
		public static int GetSphericalHarmonicsCoefficientCount(this Type type)
		{
			int order = type.GetSphericalHarmonicsOrder();
			return order == 0 ? 0 : (order + 1) * (order + 1);
		}

		/// <summary>The order (1 to 4) of a SphericalHarmonicsLn type, 0 for any other type.</summary>
		public static int GetSphericalHarmonicsOrder(this Type type)
		{
			if (!type.IsGenericType)
			{
				return 0;
			}
			Type definition = type.GetGenericTypeDefinition();
			if (definition == typeof(SphericalHarmonicsL1<>))
			{
				return 1;
			}
			if (definition == typeof(SphericalHarmonicsL2<>))
			{
				return 2;
			}
			if (definition == typeof(SphericalHarmonicsL3<>))
			{
				return 3;
			}
			return definition == typeof(SphericalHarmonicsL4<>) ? 4 : 0;
		}
	}
}
