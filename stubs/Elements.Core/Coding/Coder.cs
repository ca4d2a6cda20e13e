// Replacement for Elements.Core: Coder, generic arithmetic, comparison and coding of the engine's value types.
using System;
using System.Collections.Generic;
using System.IO;

namespace Elements.Core
{
	/// <summary>
	/// Works on values of T without knowing T: arithmetic, interpolation, comparison, binary
	/// coding, quantized coding, data tree saving and parsing. The Supports* flags tell which
	/// operations T has; calling one it lacks throws NotSupportedException.
	/// </summary>
	public static class Coder<T>
	{
		private static readonly CoderOps<T> _ops = CoderTypes.Get<T>();

		public static bool IsSupported => _ops != null;

		/// <summary>T is one of the engine's primitive value types (or an enum or nullable of one).</summary>
		public static bool IsEnginePrimitive => _ops != null && _ops.IsEnginePrimitive;

		public static bool SupportsAddSub => _ops?.Add != null;
		public static bool SupportsMinMax => _ops?.Min != null;
		public static bool SupportsLerp => _ops?.LerpUnclamped != null;
		public static bool SupportsSmoothLerp => SupportsLerp;
		public static bool SupportsScale => _ops?.Scale != null;
		public static bool SupportsDiv => _ops?.Div != null;
		public static bool SupportsRepeat => _ops?.Repeat != null;
		public static bool SupportsStringCoding => _ops?.TryParse != null;
		public static bool SupportsApproximateComparison => _ops?.Approximately != null;

		/// <summary>The starting value of T: default, but the identity for rotations and matrices.</summary>
		public static T Default => _ops == null ? default : _ops.Default;

		/// <summary>The value that leaves others unchanged when multiplied by it (1, One, Identity, White).</summary>
		public static T Identity => Op(_ops).Identity;

		public static T MinValue => Op(_ops).MinValue;

		public static T MaxValue => Op(_ops).MaxValue;

		private static R Op<R>(R operation, string name = null)
		{
			if (operation == null)
			{
				throw new NotSupportedException($"{name ?? "This operation"} is not supported for {typeof(T)}");
			}
			return operation;
		}

		public static T Add(T a, T b) => Op(_ops?.Add, nameof(Add))(a, b);

		public static T Sub(T a, T b) => Op(_ops?.Sub, nameof(Sub))(a, b);

		public static T Mul(T a, T b) => Op(_ops?.Mul, nameof(Mul))(a, b);

		public static T Div(T a, T b) => Op(_ops?.Div, nameof(Div))(a, b);

		public static T Negate(T a) => Op(_ops?.Negate, nameof(Negate))(a);

		public static T Abs(T a) => Op(_ops?.Abs, nameof(Abs))(a);

		public static T Min(T a, T b) => Op(_ops?.Min, nameof(Min))(a, b);

		public static T Max(T a, T b) => Op(_ops?.Max, nameof(Max))(a, b);

		/// <summary>Wraps the value into 0..length.</summary>
		public static T Repeat(T value, T length) => Op(_ops?.Repeat, nameof(Repeat))(value, length);

		public static T Scale(T value, double factor) => Op(_ops?.Scale, nameof(Scale))(value, factor);

		/// <summary>Keeps the direction (sign) and raises the size to the power.</summary>
		public static T PowMagnitude(T value, double power) => Op(_ops?.PowMagnitude, nameof(PowMagnitude))(value, power);

		public static T Lerp(T a, T b, double t) => LerpUnclamped(a, b, Math.Clamp(t, 0.0, 1.0));

		public static T LerpUnclamped(T a, T b, double t) => Op(_ops?.LerpUnclamped, nameof(Lerp))(a, b, t);

		/// <summary>Where value lies between a and b (0..1).</summary>
		public static float InverseLerp(T a, T b, T value) => Op(_ops?.InverseLerp, nameof(InverseLerp))(a, b, value);

		/// <summary>Two-stage smoothing: intermediate follows the target, the result follows intermediate.</summary>
		public static T SmoothLerp(T current, T target, ref T intermediate, double lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}

		/// <summary>Moves current toward target by at most maxDelta (in T's own size: length, angle ...).</summary>
		public static T ConstantLerp(T current, T target, double maxDelta)
		{
			Func<T, double> magnitude = Op(_ops?.Magnitude, nameof(ConstantLerp));
			double distance = _ops.Sub != null ? magnitude(_ops.Sub(target, current)) : magnitude(Mul(target, Inverse(current)));
			if (distance <= maxDelta || distance == 0)
			{
				return target;
			}
			return LerpUnclamped(current, target, maxDelta / distance);
		}

		// Rotations have no Sub: the difference is target * current^-1, found as the lerp's reverse.
		private static T Inverse(T value) => LerpUnclamped(Identity, value, -1);

		public static bool Approximately(T a, T b) => Op(_ops?.Approximately, nameof(Approximately))(a, b);

		public static bool Equals(T a, T b) => EqualityComparer<T>.Default.Equals(a, b);

		public static void Encode(T value, BinaryWriter writer) => Op(_ops?.Encode, nameof(Encode))(value, writer);

		public static T Decode(BinaryReader reader) => Op(_ops?.Decode, nameof(Decode))(reader);

		/// <summary>
		/// Writes the value's place between min and max with the given bits per number (the value is
		/// clamped to the range); types without numbers are written in full.
		/// </summary>
		public static void EncodeQuantized(T value, T min, T max, int bits, BinaryWriter writer)
		{
			if (_ops?.EncodeQuantized == null)
			{
				Encode(value, writer);
				return;
			}
			_ops.EncodeQuantized(value, min, max, bits, writer);
		}

		public static T DecodeQuantized(T min, T max, int bits, BinaryReader reader) => _ops?.DecodeQuantized == null ? Decode(reader) : _ops.DecodeQuantized(min, max, bits, reader);

		public static DataTreeNode Save(T value) => LoadSaveHelper.SaveValue(value);

		public static T Load(DataTreeNode node) => LoadSaveHelper.LoadValue<T>(node);

		/// <summary>Reads the form ToString writes (numbers in invariant culture).</summary>
		public static bool TryParse(string text, out T value)
		{
			if (_ops?.TryParse == null)
			{
				value = default;
				return false;
			}
			return _ops.TryParse(text, out value);
		}

		/// <summary>Makes sure this coder exists (for ahead-of-time compiled code).</summary>
		public static void Dummy() => _ = IsSupported;
	}

	/// <summary>
	/// The coder of nullable values of T.
	/// </summary>
	public static class CoderNullable<T> where T : struct
	{
		/// <summary>Makes sure this coder exists (for ahead-of-time compiled code).</summary>
		public static void Dummy() => Coder<T?>.Dummy();
	}

	/// <summary>
	/// Coder questions asked about a Type rather than a type argument.
	/// </summary>
	public static class Coder
	{
		public static bool IsEnginePrimitive(Type type) => CoderTypes.IsSupported(type);

		/// <summary>One of the primitive types themselves (not an enum or a nullable).</summary>
		public static bool IsBaseEnginePrimitive(Type type) => CoderTypes.IsBaseType(type);

		/// <summary>Coder&lt;T&gt;.Default of the type, boxed (null for classes without a coder).</summary>
		public static object GetDefault(Type type)
		{
			if (IsEnginePrimitive(type))
			{
				return typeof(Coder<>).MakeGenericType(type).GetProperty(nameof(Coder<int>.Default)).GetValue(null);
			}
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}
	}
}
