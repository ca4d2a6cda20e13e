// Replacement for Elements.Core: the vectors that can be normalized (INumericVector), the vector
// type checks, and the element-wise operations on a boxed vector the inspector calls.
using System;
using System.Reflection;

namespace Elements.Core
{
	/// <summary>A vector of float or double elements, which has a normalized form.</summary>
	public interface INumericVector : IVector
	{
		/// <summary>The vector scaled to a length of one (zero stays zero).</summary>
		INumericVector Normalized { get; }
	}

	public static class VectorElementOperations
	{
		public static bool IsVectorType(this Type type) => typeof(IVector).IsAssignableFrom(type);

		public static bool IsNumericVectorType(this Type type) => typeof(INumericVector).IsAssignableFrom(type);

		/// <summary>A vector of the same type with every element set to the mean of the elements
		/// (rounded for integers; true for bools when at least half are true).</summary>
		public static IVector GetWithElementsAveraged(this IVector vector)
		{
			Type type = vector.GetType();
			int count = type.GetVectorDimensions();
			double sum = 0.0;
			for (int i = 0; i < count; i++)
			{
				sum += Convert.ToDouble(Element(vector, i));
			}
			double average = sum / count;
			Type element = ElementType(type);
			object value;
			if (element == typeof(bool))
			{
				value = average >= 0.5;
			}
			else if (element == typeof(float) || element == typeof(double))
			{
				value = Convert.ChangeType(average, element);
			}
			else
			{
				value = Convert.ChangeType(Math.Round(average), element);
			}
			return Fill(type, value);
		}

		/// <summary>A vector of the same type with every element set to the element at the index.</summary>
		public static IVector GetWithAllElementsSetTo(this IVector vector, int index)
		{
			return Fill(vector.GetType(), Element(vector, index));
		}

		private static object Element(IVector vector, int index)
		{
			return vector.GetType().GetProperty("Item", new Type[1] { typeof(int) }).GetValue(vector, new object[1] { index });
		}

		private static Type ElementType(Type type)
		{
			foreach (Type i in type.GetInterfaces())
			{
				if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IVector<>))
				{
					return i.GetGenericArguments()[0];
				}
			}
			throw new ArgumentException($"{type} is not a vector type");
		}

		// Every vector type has a constructor that sets all its elements to one value.
		private static IVector Fill(Type type, object value)
		{
			ConstructorInfo constructor = type.GetConstructor(new Type[1] { ElementType(type) });
			return (IVector)constructor.Invoke(new object[1] { value });
		}
	}

	public readonly partial struct float2 : INumericVector
	{
		INumericVector INumericVector.Normalized => Normalized;
	}

	public readonly partial struct float3 : INumericVector
	{
		INumericVector INumericVector.Normalized => Normalized;
	}

	public readonly partial struct float4 : INumericVector
	{
		INumericVector INumericVector.Normalized => Normalized;
	}

	public readonly partial struct double2 : INumericVector
	{
		INumericVector INumericVector.Normalized => Normalized;
	}

	public readonly partial struct double3 : INumericVector
	{
		INumericVector INumericVector.Normalized => Normalized;
	}

	public readonly partial struct double4 : INumericVector
	{
		INumericVector INumericVector.Normalized => Normalized;
	}
}
