// Replacement for Elements.Core: the operations a Coder holds for one type (part of Coder).
using System;
using System.IO;

namespace Elements.Core
{
	/// <summary>
	/// What Coder&lt;T&gt; can do with T. A missing (null) operation is one T does not support.
	/// </summary>
	internal sealed class CoderOps<T>
	{
		public delegate bool TryParseFunc(string text, out T value);

		public Func<T, T, T> Add;
		public Func<T, T, T> Sub;
		public Func<T, T, T> Mul;
		public Func<T, T, T> Div;
		public Func<T, T> Negate;
		public Func<T, T> Abs;
		public Func<T, T, T> Min;
		public Func<T, T, T> Max;
		public Func<T, T, T> Repeat;
		public Func<T, double, T> Scale;
		public Func<T, T, double, T> LerpUnclamped;
		public Func<T, T, T, float> InverseLerp;
		public Func<T, double> Magnitude;
		public Func<T, double, T> PowMagnitude;
		public Func<T, T, bool> Approximately;
		public Func<T, double> ToDouble;
		public Func<double, T> FromDouble;
		public Action<T, BinaryWriter> Encode;
		public Func<BinaryReader, T> Decode;
		public Action<T, T, T, int, BinaryWriter> EncodeQuantized;
		public Func<T, T, int, BinaryReader, T> DecodeQuantized;
		public TryParseFunc TryParse;
		public bool IsEnginePrimitive = true;
		public T Default;
		public T Identity;
		public T MinValue;
		public T MaxValue;

		/// <summary>Fills in the operations a plain number gets from its double value.</summary>
		public CoderOps<T> WithNumberOps()
		{
			Scale = (a, f) => FromDouble(ToDouble(a) * f);
			LerpUnclamped = (a, b, t) => FromDouble(ToDouble(a) + (ToDouble(b) - ToDouble(a)) * t);
			InverseLerp = (a, b, v) => ToDouble(a) == ToDouble(b) ? 0f : (float)Math.Clamp((ToDouble(v) - ToDouble(a)) / (ToDouble(b) - ToDouble(a)), 0.0, 1.0);
			Magnitude = a => Math.Abs(ToDouble(a));
			PowMagnitude = (a, p) => FromDouble(Math.CopySign(Math.Pow(Math.Abs(ToDouble(a)), p), ToDouble(a)));
			Approximately = (a, b) => Math.Abs(ToDouble(a) - ToDouble(b)) <= 1e-6;
			EncodeQuantized = (v, min, max, bits, writer) => CoderTypes.WriteQuantized(CoderTypes.Quantize(ToDouble(v), ToDouble(min), ToDouble(max), bits), bits, writer);
			DecodeQuantized = (min, max, bits, reader) => FromDouble(CoderTypes.Dequantize(CoderTypes.ReadQuantized(bits, reader), ToDouble(min), ToDouble(max), bits));
			return this;
		}
	}
}
