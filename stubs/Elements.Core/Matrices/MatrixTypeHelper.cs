// Replacement for Elements.Core: questions about the matrix types (float2x2 ... double4x4).
using System;

namespace Elements.Core
{
	public static class MatrixTypeHelper
	{
		/// <summary>Whether the type is one of the square float or double matrices.</summary>
		public static bool IsMatrixType(this Type type) => type.GetMatrixDimensions() != int2.Zero;

		/// <summary>The columns (x) and rows (y) of a matrix type, zero for any other type.</summary>
		public static int2 GetMatrixDimensions(this Type type)
		{
			if (type == typeof(float2x2) || type == typeof(double2x2))
			{
				return new int2(2, 2);
			}
			if (type == typeof(float3x3) || type == typeof(double3x3))
			{
				return new int2(3, 3);
			}
			if (type == typeof(float4x4) || type == typeof(double4x4))
			{
				return new int2(4, 4);
			}
			return int2.Zero;
		}
	}
}
