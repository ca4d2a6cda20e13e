// Replacement for Elements.Core: the coders of the number and vector types (part of Coder).
using System;
using System.Globalization;

namespace Elements.Core
{
	internal static partial class CoderTypes
	{
		private static void RegisterNumbers()
		{
			Register(new CoderOps<byte>
			{
				Add = (a, b) => (byte)(a + b),
				Sub = (a, b) => (byte)(a - b),
				Mul = (a, b) => (byte)(a * b),
				Div = (a, b) => (byte)(a / b),
				Negate = null,
				Abs = a => a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => (byte)(((a % b) + b) % b),
				ToDouble = a => (double)a,
				FromDouble = d => (byte)Math.Clamp(Math.Round(d), (double)byte.MinValue, (double)byte.MaxValue),
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadByte(),
				TryParse = (string s, out byte v) => byte.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = byte.MinValue,
				MaxValue = byte.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<sbyte>
			{
				Add = (a, b) => (sbyte)(a + b),
				Sub = (a, b) => (sbyte)(a - b),
				Mul = (a, b) => (sbyte)(a * b),
				Div = (a, b) => (sbyte)(a / b),
				Negate = a => (sbyte)(-a),
				Abs = a => a < 0 ? (sbyte)(-a) : a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => (sbyte)(((a % b) + b) % b),
				ToDouble = a => (double)a,
				FromDouble = d => (sbyte)Math.Clamp(Math.Round(d), (double)sbyte.MinValue, (double)sbyte.MaxValue),
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadSByte(),
				TryParse = (string s, out sbyte v) => sbyte.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = sbyte.MinValue,
				MaxValue = sbyte.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<short>
			{
				Add = (a, b) => (short)(a + b),
				Sub = (a, b) => (short)(a - b),
				Mul = (a, b) => (short)(a * b),
				Div = (a, b) => (short)(a / b),
				Negate = a => (short)(-a),
				Abs = a => a < 0 ? (short)(-a) : a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => (short)(((a % b) + b) % b),
				ToDouble = a => (double)a,
				FromDouble = d => (short)Math.Clamp(Math.Round(d), (double)short.MinValue, (double)short.MaxValue),
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadInt16(),
				TryParse = (string s, out short v) => short.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = short.MinValue,
				MaxValue = short.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<ushort>
			{
				Add = (a, b) => (ushort)(a + b),
				Sub = (a, b) => (ushort)(a - b),
				Mul = (a, b) => (ushort)(a * b),
				Div = (a, b) => (ushort)(a / b),
				Negate = null,
				Abs = a => a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => (ushort)(((a % b) + b) % b),
				ToDouble = a => (double)a,
				FromDouble = d => (ushort)Math.Clamp(Math.Round(d), (double)ushort.MinValue, (double)ushort.MaxValue),
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadUInt16(),
				TryParse = (string s, out ushort v) => ushort.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = ushort.MinValue,
				MaxValue = ushort.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<int>
			{
				Add = (a, b) => a + b,
				Sub = (a, b) => a - b,
				Mul = (a, b) => a * b,
				Div = (a, b) => a / b,
				Negate = a => -a,
				Abs = a => a < 0 ? -a : a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => ((a % b) + b) % b,
				ToDouble = a => (double)a,
				FromDouble = d => (int)Math.Clamp(Math.Round(d), (double)int.MinValue, (double)int.MaxValue),
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadInt32(),
				TryParse = (string s, out int v) => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = int.MinValue,
				MaxValue = int.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<uint>
			{
				Add = (a, b) => a + b,
				Sub = (a, b) => a - b,
				Mul = (a, b) => a * b,
				Div = (a, b) => a / b,
				Negate = null,
				Abs = a => a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => ((a % b) + b) % b,
				ToDouble = a => (double)a,
				FromDouble = d => (uint)Math.Clamp(Math.Round(d), (double)uint.MinValue, (double)uint.MaxValue),
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadUInt32(),
				TryParse = (string s, out uint v) => uint.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = uint.MinValue,
				MaxValue = uint.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<long>
			{
				Add = (a, b) => a + b,
				Sub = (a, b) => a - b,
				Mul = (a, b) => a * b,
				Div = (a, b) => a / b,
				Negate = a => -a,
				Abs = a => a < 0 ? -a : a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => ((a % b) + b) % b,
				ToDouble = a => (double)a,
				FromDouble = d => (long)Math.Clamp(Math.Round(d), (double)long.MinValue, (double)long.MaxValue),
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadInt64(),
				TryParse = (string s, out long v) => long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = long.MinValue,
				MaxValue = long.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<ulong>
			{
				Add = (a, b) => a + b,
				Sub = (a, b) => a - b,
				Mul = (a, b) => a * b,
				Div = (a, b) => a / b,
				Negate = null,
				Abs = a => a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => ((a % b) + b) % b,
				ToDouble = a => (double)a,
				FromDouble = d => (ulong)Math.Clamp(Math.Round(d), (double)ulong.MinValue, (double)ulong.MaxValue),
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadUInt64(),
				TryParse = (string s, out ulong v) => ulong.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = ulong.MinValue,
				MaxValue = ulong.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<float>
			{
				Add = (a, b) => a + b,
				Sub = (a, b) => a - b,
				Mul = (a, b) => a * b,
				Div = (a, b) => a / b,
				Negate = a => -a,
				Abs = a => a < 0 ? -a : a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => a - (float)Math.Floor((double)(a / b)) * b,
				ToDouble = a => (double)a,
				FromDouble = d => (float)d,
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadSingle(),
				TryParse = (string s, out float v) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = float.MinValue,
				MaxValue = float.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<double>
			{
				Add = (a, b) => a + b,
				Sub = (a, b) => a - b,
				Mul = (a, b) => a * b,
				Div = (a, b) => a / b,
				Negate = a => -a,
				Abs = a => a < 0 ? -a : a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => a - (double)Math.Floor((double)(a / b)) * b,
				ToDouble = a => (double)a,
				FromDouble = d => (double)d,
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadDouble(),
				TryParse = (string s, out double v) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = double.MinValue,
				MaxValue = double.MaxValue
			}.WithNumberOps());
			Register(new CoderOps<decimal>
			{
				Add = (a, b) => a + b,
				Sub = (a, b) => a - b,
				Mul = (a, b) => a * b,
				Div = (a, b) => a / b,
				Negate = a => -a,
				Abs = a => a < 0 ? -a : a,
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Repeat = (a, b) => a - (decimal)Math.Floor((double)(a / b)) * b,
				ToDouble = a => (double)a,
				FromDouble = d => (decimal)d,
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadDecimal(),
				TryParse = (string s, out decimal v) => decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v),
				Identity = 1,
				MinValue = decimal.MinValue,
				MaxValue = decimal.MaxValue
			}.WithNumberOps());
		}

		private static void RegisterVectors()
		{
			Register(VectorOps<byte2, byte>(2, (v, i) => v[i], c => new byte2(c[0], c[1]), byte2.One, byte2.MinValue, byte2.MaxValue));
			Register(VectorOps<byte3, byte>(3, (v, i) => v[i], c => new byte3(c[0], c[1], c[2]), byte3.One, byte3.MinValue, byte3.MaxValue));
			Register(VectorOps<byte4, byte>(4, (v, i) => v[i], c => new byte4(c[0], c[1], c[2], c[3]), byte4.One, byte4.MinValue, byte4.MaxValue));
			Register(VectorOps<sbyte2, sbyte>(2, (v, i) => v[i], c => new sbyte2(c[0], c[1]), sbyte2.One, sbyte2.MinValue, sbyte2.MaxValue));
			Register(VectorOps<sbyte3, sbyte>(3, (v, i) => v[i], c => new sbyte3(c[0], c[1], c[2]), sbyte3.One, sbyte3.MinValue, sbyte3.MaxValue));
			Register(VectorOps<sbyte4, sbyte>(4, (v, i) => v[i], c => new sbyte4(c[0], c[1], c[2], c[3]), sbyte4.One, sbyte4.MinValue, sbyte4.MaxValue));
			Register(VectorOps<short2, short>(2, (v, i) => v[i], c => new short2(c[0], c[1]), short2.One, short2.MinValue, short2.MaxValue));
			Register(VectorOps<short3, short>(3, (v, i) => v[i], c => new short3(c[0], c[1], c[2]), short3.One, short3.MinValue, short3.MaxValue));
			Register(VectorOps<short4, short>(4, (v, i) => v[i], c => new short4(c[0], c[1], c[2], c[3]), short4.One, short4.MinValue, short4.MaxValue));
			Register(VectorOps<ushort2, ushort>(2, (v, i) => v[i], c => new ushort2(c[0], c[1]), ushort2.One, ushort2.MinValue, ushort2.MaxValue));
			Register(VectorOps<ushort3, ushort>(3, (v, i) => v[i], c => new ushort3(c[0], c[1], c[2]), ushort3.One, ushort3.MinValue, ushort3.MaxValue));
			Register(VectorOps<ushort4, ushort>(4, (v, i) => v[i], c => new ushort4(c[0], c[1], c[2], c[3]), ushort4.One, ushort4.MinValue, ushort4.MaxValue));
			Register(VectorOps<int2, int>(2, (v, i) => v[i], c => new int2(c[0], c[1]), int2.One, int2.MinValue, int2.MaxValue));
			Register(VectorOps<int3, int>(3, (v, i) => v[i], c => new int3(c[0], c[1], c[2]), int3.One, int3.MinValue, int3.MaxValue));
			Register(VectorOps<int4, int>(4, (v, i) => v[i], c => new int4(c[0], c[1], c[2], c[3]), int4.One, int4.MinValue, int4.MaxValue));
			Register(VectorOps<uint2, uint>(2, (v, i) => v[i], c => new uint2(c[0], c[1]), uint2.One, uint2.MinValue, uint2.MaxValue));
			Register(VectorOps<uint3, uint>(3, (v, i) => v[i], c => new uint3(c[0], c[1], c[2]), uint3.One, uint3.MinValue, uint3.MaxValue));
			Register(VectorOps<uint4, uint>(4, (v, i) => v[i], c => new uint4(c[0], c[1], c[2], c[3]), uint4.One, uint4.MinValue, uint4.MaxValue));
			Register(VectorOps<long2, long>(2, (v, i) => v[i], c => new long2(c[0], c[1]), long2.One, long2.MinValue, long2.MaxValue));
			Register(VectorOps<long3, long>(3, (v, i) => v[i], c => new long3(c[0], c[1], c[2]), long3.One, long3.MinValue, long3.MaxValue));
			Register(VectorOps<long4, long>(4, (v, i) => v[i], c => new long4(c[0], c[1], c[2], c[3]), long4.One, long4.MinValue, long4.MaxValue));
			Register(VectorOps<ulong2, ulong>(2, (v, i) => v[i], c => new ulong2(c[0], c[1]), ulong2.One, ulong2.MinValue, ulong2.MaxValue));
			Register(VectorOps<ulong3, ulong>(3, (v, i) => v[i], c => new ulong3(c[0], c[1], c[2]), ulong3.One, ulong3.MinValue, ulong3.MaxValue));
			Register(VectorOps<ulong4, ulong>(4, (v, i) => v[i], c => new ulong4(c[0], c[1], c[2], c[3]), ulong4.One, ulong4.MinValue, ulong4.MaxValue));
			Register(VectorOps<float2, float>(2, (v, i) => v[i], c => new float2(c[0], c[1]), float2.One, float2.MinValue, float2.MaxValue));
			Register(VectorOps<float3, float>(3, (v, i) => v[i], c => new float3(c[0], c[1], c[2]), float3.One, float3.MinValue, float3.MaxValue));
			Register(VectorOps<float4, float>(4, (v, i) => v[i], c => new float4(c[0], c[1], c[2], c[3]), float4.One, float4.MinValue, float4.MaxValue));
			Register(VectorOps<double2, double>(2, (v, i) => v[i], c => new double2(c[0], c[1]), double2.One, double2.MinValue, double2.MaxValue));
			Register(VectorOps<double3, double>(3, (v, i) => v[i], c => new double3(c[0], c[1], c[2]), double3.One, double3.MinValue, double3.MaxValue));
			Register(VectorOps<double4, double>(4, (v, i) => v[i], c => new double4(c[0], c[1], c[2], c[3]), double4.One, double4.MinValue, double4.MaxValue));
			Register(VectorOps<bool2, bool>(2, (v, i) => v[i], c => new bool2(c[0], c[1]), bool2.True));
			Register(VectorOps<bool3, bool>(3, (v, i) => v[i], c => new bool3(c[0], c[1], c[2]), bool3.True));
			Register(VectorOps<bool4, bool>(4, (v, i) => v[i], c => new bool4(c[0], c[1], c[2], c[3]), bool4.True));
		}
	}
}
