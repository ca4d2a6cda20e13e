// Replacement for Elements.Core: the interfaces that mark the vector, quaternion and matrix types
// with their element type, and Type.GetVectorDimensions.
using System;
using System.Linq;
using System.Reflection;

namespace Elements.Core
{
	/// <summary>Marks the vector types (bool2 to ulong4).</summary>
	public interface IVector
	{
	}

	/// <summary>A vector whose elements are T.</summary>
	public interface IVector<T> : IVector
	{
	}

	/// <summary>Marks the quaternion types.</summary>
	public interface IQuaternion
	{
	}

	public interface IQuaternion<T> : IQuaternion
	{
	}

	/// <summary>Marks the matrix types.</summary>
	public interface IMatrix
	{
	}

	public interface IMatrix<T> : IMatrix
	{
	}

	public static class VectorTypeHelper
	{
		/// <summary>How many elements a vector type has (its fields of the element type); 0 for other types.</summary>
		public static int GetVectorDimensions(this Type type)
		{
			Type vector = type.GetInterfaces().FirstOrDefault((Type i) => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IVector<>));
			if (vector == null)
			{
				return 0;
			}
			Type element = vector.GetGenericArguments()[0];
			return type.GetFields(BindingFlags.Public | BindingFlags.Instance).Count((FieldInfo f) => f.FieldType == element);
		}
	}

	public readonly partial struct bool2 : IVector<bool>
	{
	}

	public readonly partial struct bool3 : IVector<bool>
	{
	}

	public readonly partial struct bool4 : IVector<bool>
	{
	}

	public readonly partial struct byte2 : IVector<byte>
	{
	}

	public readonly partial struct byte3 : IVector<byte>
	{
	}

	public readonly partial struct byte4 : IVector<byte>
	{
	}

	public readonly partial struct double2 : IVector<double>
	{
	}

	public readonly partial struct double3 : IVector<double>
	{
	}

	public readonly partial struct double4 : IVector<double>
	{
	}

	public readonly partial struct float2 : IVector<float>
	{
	}

	public readonly partial struct float3 : IVector<float>
	{
	}

	public readonly partial struct float4 : IVector<float>
	{
	}

	public readonly partial struct int2 : IVector<int>
	{
	}

	public readonly partial struct int3 : IVector<int>
	{
	}

	public readonly partial struct int4 : IVector<int>
	{
	}

	public readonly partial struct long2 : IVector<long>
	{
	}

	public readonly partial struct long3 : IVector<long>
	{
	}

	public readonly partial struct long4 : IVector<long>
	{
	}

	public readonly partial struct sbyte2 : IVector<sbyte>
	{
	}

	public readonly partial struct sbyte3 : IVector<sbyte>
	{
	}

	public readonly partial struct sbyte4 : IVector<sbyte>
	{
	}

	public readonly partial struct short2 : IVector<short>
	{
	}

	public readonly partial struct short3 : IVector<short>
	{
	}

	public readonly partial struct short4 : IVector<short>
	{
	}

	public readonly partial struct uint2 : IVector<uint>
	{
	}

	public readonly partial struct uint3 : IVector<uint>
	{
	}

	public readonly partial struct uint4 : IVector<uint>
	{
	}

	public readonly partial struct ulong2 : IVector<ulong>
	{
	}

	public readonly partial struct ulong3 : IVector<ulong>
	{
	}

	public readonly partial struct ulong4 : IVector<ulong>
	{
	}

	public readonly partial struct ushort2 : IVector<ushort>
	{
	}

	public readonly partial struct ushort3 : IVector<ushort>
	{
	}

	public readonly partial struct ushort4 : IVector<ushort>
	{
	}

	public readonly partial struct floatQ : IQuaternion<float>
	{
	}

	public readonly partial struct doubleQ : IQuaternion<double>
	{
	}

	public readonly partial struct float2x2 : IMatrix<float>
	{
	}

	public readonly partial struct float3x3 : IMatrix<float>
	{
	}

	public readonly partial struct float4x4 : IMatrix<float>
	{
	}

	public readonly partial struct double2x2 : IMatrix<double>
	{
	}

	public readonly partial struct double3x3 : IMatrix<double>
	{
	}

	public readonly partial struct double4x4 : IMatrix<double>
	{
	}
}
