using System;
using Elements.Data;
using Elements.Core;

namespace FenrefenEngine
{
	/// <summary>
	/// Caster is a fast casting class that will cast any C# primitives to some degree.
	/// 
	/// Casting between the supported basic types, vectors, matrices, quaternions and colors is resolved once per type pair.
	/// Casting between standard types should work as well.
	/// Unknown types fall back to a generic cast when the input type is castable to the output type.
	/// </summary>
	public static partial class Caster<I,O>
	{
		/// <summary>
		/// The runtime runs a static constructor once for each closed generic type, so
		/// Caster&lt;int,float&gt; and Caster&lt;float,int&gt; each run this table once, before
		/// their first static member is used. Type initialization is serialized by the runtime, so
		/// two threads that both touch a new pair still see a single run. After that the string
		/// matching below is never repeated for that pair; only the stored delegate is used.
		/// </summary>
		static Caster ()
		{
			switch (typeof(I).Name) {
			// A bool input is matched only to a bool output. Any other O, for example
			// Caster<bool,int>, finds no inner case, so _cast is not set, and the default branch
			// is not tried either, because the outer case has already been taken.
			case nameof(Boolean):
				// The inner switch repeats the name match for O; each row of the table below is
				// one outer case holding the outputs that are supported for that input.
				switch (typeof(O).Name) {
				case nameof(Boolean):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<bool,bool>(ToBoolean); break;
				}
				// This break leaves the outer switch after the inner one, whether or not an output
				// matched. That is why a known input with an unknown output ends with no delegate
				// instead of falling back to ToCastable.
				break;
			// The Byte row is the pattern shared by all twelve scalar inputs: each maps to all
			// twelve scalar outputs, from Byte to Char and including Decimal and itself. Together
			// the scalar rows cover 144 pairs. Every scalar row lists its outputs in the same
			// order.
			case nameof(Byte):					
				switch (typeof(O).Name) {
				// Even the identity pair gets its own delegate. Caster<byte,byte> runs through
				// ToByte(byte) rather than returning the input unchanged here, so any rule that
				// ToByte applies also holds for a same-type cast.
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,ulong>(ToULong); break;
				// Byte to SByte narrows the range: 200 fits in a byte but not in an sbyte. How
				// such a value comes out, whether wrapped, clamped or rejected, is decided
				// entirely by the ToSByte overload for byte, not by this table.
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,short>(ToShort); break;
				// Worked trace for Caster<byte,int>: typeof(byte).Name is "Byte", which selects
				// this row, and typeof(int).Name is "Int32", which selects this case. _cast then
				// holds CastDelegate<byte,int> bound to ToInt(byte).
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,decimal>(ToDecimal); break;
				// Char is a valid target for every numeric scalar, so Caster<byte,char> and
				// Caster<double,char> both resolve here; the rounding and range handling belong to
				// the ToChar overloads.
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<byte,char>(ToChar); break;
				}
				break;
			// Case labels are compile-time constants from nameof, so their order inside a switch
			// has no effect on matching. Adding a label that repeats an existing one in the same
			// switch is a compile error, which keeps each pair's entry unique.
			case nameof(UInt16):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<ushort,char>(ToChar); break;
				}
				break;
			// The UInt32 row has the same twelve outputs; converting uint to Single can lose low
			// digits for values above 2^24, and that rounding is left to ToFloat.
			case nameof(UInt32):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<uint,char>(ToChar); break;
				}
				break;
			// UInt64 holds values up to 2^64-1, beyond what Int64 can hold, so its signed outputs
			// rely on the matching overloads to deal with the upper half of the range.
			case nameof(UInt64):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<ulong,char>(ToChar); break;
				}
				break;
			// SByte is the first signed input. Its unsigned targets receive negative values such
			// as -1, and what ToByte or ToUInt make of them depends on those overloads alone.
			case nameof(SByte):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,sbyte>(ToSByte); break;
				// From sbyte to short every value fits: -128 stays -128. Such widening pairs still
				// go through a dedicated delegate like every other pair.
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<sbyte,char>(ToChar); break;
				}
				break;
			// The Int16 row follows the scalar pattern; its targets run from Byte to Char in the
			// same order as every other scalar row.
			case nameof(Int16):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<short,char>(ToChar); break;
				}
				break;
			// Worked trace for Caster<int,float>: the outer name "Int32" picks this row and
			// "Single" picks the ToFloat case, so _cast becomes CastDelegate<int,float> over
			// ToFloat(int). Calling it with 16777217 would leave the float result to ToFloat's
			// rounding, since float has 24 bits of mantissa.
			case nameof(Int32):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<int,char>(ToChar); break;
				}
				break;
			// The Int64 row mirrors Int32, with twelve outputs and no vector targets; scalars
			// never turn into vectors in this table.
			case nameof(Int64):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<long,char>(ToChar); break;
				}
				break;
			// Single input to integer outputs: a value such as 2.7f must be rounded, truncated or
			// range-checked, and which of these happens is up to the chosen To... overload.
			case nameof(Single):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,long>(ToLong); break;
				// Float to float is the identity case for this row and, like the others, goes
				// through ToFloat(float).
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<float,char>(ToChar); break;
				}
				break;
			case nameof(Double):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<double,char>(ToChar); break;
				}
				break;
			// Decimal is both input and output for all twelve scalars, but it never appears in a
			// vector, matrix or color row, so decimal values only convert among scalars.
			case nameof(Decimal):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,decimal>(ToDecimal); break;
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<decimal,char>(ToChar); break;
				}
				break;
			// Char as input feeds its code unit to numeric outputs; for example 'A' goes to
			// ToInt(char), and the resulting value is whatever that overload returns.
			case nameof(Char):
				switch (typeof(O).Name) {
				case nameof(Byte):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,byte>(ToByte); break;
				case nameof(UInt16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,ushort>(ToUShort); break;
				case nameof(UInt32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,uint>(ToUInt); break;
				case nameof(UInt64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,ulong>(ToULong); break;
				case nameof(SByte):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,sbyte>(ToSByte); break;
				case nameof(Int16):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,short>(ToShort); break;
				case nameof(Int32):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,int>(ToInt); break;
				case nameof(Int64):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,long>(ToLong); break;
				case nameof(Single):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,float>(ToFloat); break;
				case nameof(Double):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,double>(ToDouble); break;
				case nameof(Decimal):			_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,decimal>(ToDecimal); break;
				// Char to Char closes the last scalar row and the twelve-by-twelve block.
				case nameof(Char):				_cast = (CastDelegate<I,O>)(object)new CastDelegate<char,char>(ToChar); break;
				}
				// After this break the non-numeric single-type rows begin, where each input maps
				// only to itself.
				break;
			// String only converts to String. With one permitted target a plain if replaces the
			// inner switch; Caster<string,int> leaves through the early break with no delegate and
			// does not reach ToCastable, since this case is already chosen.
			case nameof(String):
				if (typeof(O).Name != nameof(String))
					break;
				// The delegate type takes a string and returns one, so it binds to the class's
				// static ToString(string) overload; object's parameterless ToString cannot fit
				// that signature.
				_cast = (CastDelegate<I,O>)(object)new CastDelegate<string,string>(ToString);
				break;
			// Uri here is System.Uri, brought in by the using directive at the top, and it
			// converts only to Uri.
			case nameof(Uri):
				if (typeof(O).Name != nameof(Uri))
					break;
				_cast = (CastDelegate<I,O>)(object)new CastDelegate<Uri,Uri>(ToUri);
				break;
			// The bool vector rows convert only among bool2, bool3 and bool4. No bool vector maps
			// to a numeric vector, and no numeric vector maps to a bool vector.
			case nameof(bool2):
				switch (typeof(O).Name) {
				// bool2 to bool2 is the identity case for the bool vectors.
				case nameof(bool2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<bool2, bool2>(ToBool2); break;
				case nameof(bool3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<bool2, bool3>(ToBool3); break;
				case nameof(bool4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<bool2, bool4>(ToBool4); break;
				}
				break;
			// Each two-component numeric row maps to the same size in all ten element types (byte,
			// ushort, uint, ulong, sbyte, short, int, long, float, double), which makes a 10-by-10
			// block. It also widens to the three- and four-component vector of its own element
			// type only. Char and decimal have no vector forms here.
			case nameof(byte2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, long2>(ToLong2); break;
				// byte2 to float2 changes only the element type; each component passes through the
				// float2 overload for byte2.
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, double2>(ToDouble2); break;
				// Widening to byte3 adds a component. The value placed in the new slot is defined
				// by ToByte3 for byte2, not here. Widening to another element type at the same
				// time, such as byte2 to int3, is not listed.
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, byte3>(ToByte3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte2, byte4>(ToByte4); break;
				}
				break;
			// The ushort2 row repeats the two-component pattern, and its widening targets are
			// ushort3 and ushort4.
			case nameof(ushort2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, long2>(ToLong2); break;
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, double2>(ToDouble2); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, ushort3>(ToUShort3); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort2, ushort4>(ToUShort4); break;
				}
				break;
			// The uint2 row keeps the same ten same-size targets, and its widening targets are
			// uint3 and uint4.
			case nameof(uint2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, long2>(ToLong2); break;
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, double2>(ToDouble2); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, uint3>(ToUInt3); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint2, uint4>(ToUInt4); break;
				}
				break;
			// ulong2 to float2 or double2 can round large components, and that precision is
			// handled inside the chosen overloads.
			case nameof(ulong2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, long2>(ToLong2); break;
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, double2>(ToDouble2); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, ulong3>(ToULong3); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong2, ulong4>(ToULong4); break;
				}
				break;
			// sbyte2 is the first signed two-component input; its unsigned targets such as byte2
			// receive negative components, and how they are treated is up to ToByte2.
			case nameof(sbyte2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, long2>(ToLong2); break;
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, double2>(ToDouble2); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, sbyte3>(ToSByte3); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte2, sbyte4>(ToSByte4); break;
				}
				break;
			// The short2 row widens only to short3 and short4.
			case nameof(short2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, long2>(ToLong2); break;
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, double2>(ToDouble2); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, short3>(ToShort3); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short2, short4>(ToShort4); break;
				}
				break;
			// Worked trace for Caster<int2,float2>: "int2" selects this row and "float2" selects
			// the ToFloat2 case, giving CastDelegate<int2,float2> over ToFloat2(int2).
			case nameof(int2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, long2>(ToLong2); break;
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, double2>(ToDouble2); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, int3>(ToInt3); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int2, int4>(ToInt4); break;
				}
				break;
			// The long2 row follows the same pattern, widening to long3 and long4.
			case nameof(long2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, long2>(ToLong2); break;
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, double2>(ToDouble2); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, long3>(ToLong3); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long2, long4>(ToLong4); break;
				}
				break;
			// float2 to integer vectors needs a rounding or truncation rule for values like 1.5,
			// which ToInt2 and the other integer overloads supply.
			case nameof(float2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, long2>(ToLong2); break;
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, double2>(ToDouble2); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, float3>(ToFloat3); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2, float4>(ToFloat4); break;
				}
				break;
			// The double2 row completes the two-component block; it widens only to double3 and
			// double4.
			case nameof(double2):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, byte2>(ToByte2); break;
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, ushort2>(ToUShort2); break;
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, uint2>(ToUInt2); break;
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, ulong2>(ToULong2); break;
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, sbyte2>(ToSByte2); break;
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, short2>(ToShort2); break;
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, int2>(ToInt2); break;
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, long2>(ToLong2); break;
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, float2>(ToFloat2); break;
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, double2>(ToDouble2); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, double3>(ToDouble3); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2, double4>(ToDouble4); break;
				}
				break;
			// bool3 can shrink to bool2, keep its size, or grow to bool4.
			case nameof(bool3):
				switch (typeof(O).Name) {
				case nameof(bool2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<bool3, bool2>(ToBool2); break;
				case nameof(bool3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<bool3, bool3>(ToBool3); break;
				case nameof(bool4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<bool3, bool4>(ToBool4); break;
				}
				break;
			// The three-component rows cover all ten three-component element types. They also
			// narrow to the two-component vector of the same element type and widen to the
			// four-component one. byte3 therefore reaches byte2 and byte4, but never ushort2 or
			// int4.
			case nameof(byte3):
				switch (typeof(O).Name) {
				// byte3 to byte2 drops a component; which two are kept is fixed by the ToByte2
				// overload for byte3.
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, byte2>(ToByte2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, double3>(ToDouble3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte3, byte4>(ToByte4); break;
				}
				break;
			// The ushort3 row puts its narrowing case first. Since labels do not depend on order,
			// this only affects reading. ushort3 to byte2 is absent, so that pair gets no
			// delegate.
			case nameof(ushort3):
				switch (typeof(O).Name) {
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, ushort2>(ToUShort2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, double3>(ToDouble3); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort3, ushort4>(ToUShort4); break;
				}
				break;
			// The uint3 row narrows to uint2 and widens to uint4, and otherwise lists the same ten
			// three-component targets.
			case nameof(uint3):
				switch (typeof(O).Name) {
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, uint2>(ToUInt2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, double3>(ToDouble3); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint3, uint4>(ToUInt4); break;
				}
				break;
			// The ulong3 row keeps its resizing to ulong2 and ulong4 and converts to every
			// three-component element type.
			case nameof(ulong3):
				switch (typeof(O).Name) {
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, ulong2>(ToULong2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, double3>(ToDouble3); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong3, ulong4>(ToULong4); break;
				}
				break;
			// In the sbyte3 row, negative components reaching unsigned targets such as byte3 are
			// handled by those overloads.
			case nameof(sbyte3):
				switch (typeof(O).Name) {
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, sbyte2>(ToSByte2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, double3>(ToDouble3); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte3, sbyte4>(ToSByte4); break;
				}
				break;
			// The short3 row resizes only within short, to short2 and short4.
			case nameof(short3):
				switch (typeof(O).Name) {
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, short2>(ToShort2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, double3>(ToDouble3); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short3, short4>(ToShort4); break;
				}
				break;
			// int3 follows the same pattern as the other three-component rows; Caster<int3,float3>
			// resolves to ToFloat3(int3).
			case nameof(int3):
				switch (typeof(O).Name) {
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, int2>(ToInt2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, double3>(ToDouble3); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int3, int4>(ToInt4); break;
				}
				break;
			// The long3 row converts to every three-component element type and resizes to long2
			// and long4.
			case nameof(long3):
				switch (typeof(O).Name) {
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, long2>(ToLong2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, double3>(ToDouble3); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long3, long4>(ToLong4); break;
				}
				break;
			// float3 is the source for float2 and float4 within float, and for all the other
			// three-component element types at the same size.
			case nameof(float3):
				switch (typeof(O).Name) {
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, float2>(ToFloat2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, double3>(ToDouble3); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3, float4>(ToFloat4); break;
				}
				break;
			// double3 completes the three-component block, resizing to double2 and double4.
			case nameof(double3):
				switch (typeof(O).Name) {
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, double2>(ToDouble2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, byte3>(ToByte3); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, ushort3>(ToUShort3); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, uint3>(ToUInt3); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, ulong3>(ToULong3); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, sbyte3>(ToSByte3); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, short3>(ToShort3); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, int3>(ToInt3); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, long3>(ToLong3); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, float3>(ToFloat3); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, double3>(ToDouble3); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3, double4>(ToDouble4); break;
				}
				break;
			// bool4 can narrow to bool2 or bool3 or stay bool4; it has no colour or numeric
			// outputs.
			case nameof(bool4):
				switch (typeof(O).Name) {
				case nameof(bool2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<bool4, bool2>(ToBool2); break;
				case nameof(bool3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<bool4, bool3>(ToBool3); break;
				case nameof(bool4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<bool4, bool4>(ToBool4); break;
				}
				break;
			// The four-component rows narrow to the two- and three-component vectors of their own
			// element type and map to all ten four-component element types. byte4 also reaches
			// color32, the only route from a plain vector to color32.
			case nameof(byte4):
				switch (typeof(O).Name) {
				case nameof(byte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, byte2>(ToByte2); break;
				case nameof(byte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, byte3>(ToByte3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, double4>(ToDouble4); break;
				// byte4 to color32 matches four byte components to a 32-bit colour; the channel
				// order and meaning are set by ToColor32 for byte4.
				case nameof(color32): _cast = (CastDelegate<I, O>)(object)new CastDelegate<byte4, color32>(ToColor32); break;
				}
				break;
			// ushort4 has no colour or quaternion targets, only the usual resizing and element
			// conversions.
			case nameof(ushort4):
				switch (typeof(O).Name) {
				case nameof(ushort2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, ushort2>(ToUShort2); break;
				case nameof(ushort3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, ushort3>(ToUShort3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ushort4, double4>(ToDouble4); break;
				}
				break;
			// The uint4 row follows the four-component pattern without extra targets.
			case nameof(uint4):
				switch (typeof(O).Name) {
				case nameof(uint2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, uint2>(ToUInt2); break;
				case nameof(uint3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, uint3>(ToUInt3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<uint4, double4>(ToDouble4); break;
				}
				break;
			// The ulong4 row follows the same pattern, narrowing to ulong2 and ulong3.
			case nameof(ulong4):
				switch (typeof(O).Name) {
				case nameof(ulong2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, ulong2>(ToULong2); break;
				case nameof(ulong3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, ulong3>(ToULong3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<ulong4, double4>(ToDouble4); break;
				}
				break;
			// sbyte4 narrows to sbyte2 and sbyte3 and maps to all ten four-component element
			// types.
			case nameof(sbyte4):
				switch (typeof(O).Name) {
				case nameof(sbyte2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, sbyte2>(ToSByte2); break;
				case nameof(sbyte3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, sbyte3>(ToSByte3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<sbyte4, double4>(ToDouble4); break;
				}
				break;
			// short4 follows the plain four-component pattern.
			case nameof(short4):
				switch (typeof(O).Name) {
				case nameof(short2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, short2>(ToShort2); break;
				case nameof(short3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, short3>(ToShort3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<short4, double4>(ToDouble4); break;
				}
				break;
			// int4 follows the plain four-component pattern; for example Caster<int4,int2> binds
			// ToInt2(int4).
			case nameof(int4):
				switch (typeof(O).Name) {
				case nameof(int2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, int2>(ToInt2); break;
				case nameof(int3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, int3>(ToInt3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<int4, double4>(ToDouble4); break;
				}
				break;
			// long4 follows the plain four-component pattern.
			case nameof(long4):
				switch (typeof(O).Name) {
				case nameof(long2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, long2>(ToLong2); break;
				case nameof(long3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, long3>(ToLong3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<long4, double4>(ToDouble4); break;
				}
				break;
			// float4 has the widest row. Besides the vector targets it converts to floatQ, color
			// and colorX, so a float4 is the common go-between for quaternions and both floating
			// colour types.
			case nameof(float4):
				switch (typeof(O).Name) {
				case nameof(float2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, float2>(ToFloat2); break;
				case nameof(float3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, float3>(ToFloat3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, double4>(ToDouble4); break;
				// float4 to floatQ reinterprets four floats as a quaternion; which component
				// becomes the real part, and whether any normalizing happens, is defined by
				// ToFloatQ for float4.
				case nameof(floatQ): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, floatQ>(ToFloatQ); break;
				// float4 goes to both color and colorX directly, so neither path needs an extra
				// step through the other colour type.
				case nameof(color): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, color>(ToColor); break;
				case nameof(colorX): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4, colorX>(ToColorX); break;
				}
				break;
			// double4 reaches doubleQ but no colour type. A double colour path would have to go
			// through float4 in two separate casts.
			case nameof(double4):
				switch (typeof(O).Name) {
				case nameof(double2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, double2>(ToDouble2); break;
				case nameof(double3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, double3>(ToDouble3); break;
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, byte4>(ToByte4); break;
				case nameof(ushort4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, ushort4>(ToUShort4); break;
				case nameof(uint4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, uint4>(ToUInt4); break;
				case nameof(ulong4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, ulong4>(ToULong4); break;
				case nameof(sbyte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, sbyte4>(ToSByte4); break;
				case nameof(short4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, short4>(ToShort4); break;
				case nameof(int4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, int4>(ToInt4); break;
				case nameof(long4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, long4>(ToLong4); break;
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, float4>(ToFloat4); break;
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, double4>(ToDouble4); break;
				// double4 to doubleQ is the double-precision counterpart of the float4 to floatQ
				// case above.
				case nameof(doubleQ): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4, doubleQ>(ToDoubleQ); break;
				}
				break;
			// Matrix rows change either precision at the same size or size at the same precision,
			// never both in one step. float2x2 reaches double2x2, float3x3 and float4x4, but not
			// double3x3. Vectors and matrices never convert into each other in this table.
			case nameof(float2x2):
				switch (typeof(O).Name) {
				case nameof(float2x2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2x2, float2x2>(ToFloat2x2); break;
				case nameof(double2x2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2x2, double2x2>(ToDouble2x2); break;
				// Growing from 2x2 to 3x3 needs values for the new cells; ToFloat3x3 for float2x2
				// decides them.
				case nameof(float3x3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2x2, float3x3>(ToFloat3x3); break;
				case nameof(float4x4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float2x2, float4x4>(ToFloat4x4); break;
				}
				break;
			// double2x2 mirrors the float2x2 row in double precision, switching to float only at
			// the same 2x2 size.
			case nameof(double2x2):
				switch (typeof(O).Name) {
				case nameof(float2x2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2x2, float2x2>(ToFloat2x2); break;
				case nameof(double2x2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2x2, double2x2>(ToDouble2x2); break;
				case nameof(double3x3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2x2, double3x3>(ToDouble3x3); break;
				case nameof(double4x4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double2x2, double4x4>(ToDouble4x4); break;
				}
				break;
			// float3x3 can shrink to 2x2, grow to 4x4, or change precision to double3x3.
			case nameof(float3x3):
				switch (typeof(O).Name) {
				case nameof(float2x2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3x3, float2x2>(ToFloat2x2); break;
				case nameof(float3x3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3x3, float3x3>(ToFloat3x3); break;
				case nameof(double3x3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3x3, double3x3>(ToDouble3x3); break;
				case nameof(float4x4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float3x3, float4x4>(ToFloat4x4); break;
				}
				break;
			// double3x3 shrinks to double2x2, grows to double4x4, or drops to float3x3 at the same
			// size.
			case nameof(double3x3):
				switch (typeof(O).Name) {
				case nameof(double2x2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3x3, double2x2>(ToDouble2x2); break;
				case nameof(float3x3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3x3, float3x3>(ToFloat3x3); break;
				case nameof(double3x3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3x3, double3x3>(ToDouble3x3); break;
				case nameof(double4x4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double3x3, double4x4>(ToDouble4x4); break;
				}
				break;
			// float4x4 narrows to 3x3 or 2x2 in float and converts to double4x4 at full size.
			case nameof(float4x4):
				switch (typeof(O).Name) {
				case nameof(float2x2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4x4, float2x2>(ToFloat2x2); break;
				case nameof(float3x3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4x4, float3x3>(ToFloat3x3); break;
				case nameof(float4x4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4x4, float4x4>(ToFloat4x4); break;
				case nameof(double4x4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<float4x4, double4x4>(ToDouble4x4); break;
				}
				break;
			// double4x4 completes the matrix block, with float4x4 as its only precision change.
			case nameof(double4x4):
				switch (typeof(O).Name) {
				case nameof(double2x2): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4x4, double2x2>(ToDouble2x2); break;
				case nameof(double3x3): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4x4, double3x3>(ToDouble3x3); break;
				case nameof(float4x4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4x4, float4x4>(ToFloat4x4); break;
				case nameof(double4x4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<double4x4, double4x4>(ToDouble4x4); break;
				}
				break;
			// floatQ converts to float4, to itself and to doubleQ, but not to double4;
			// Caster<floatQ,double4> gets no delegate and would need to go through float4 or
			// doubleQ.
			case nameof(floatQ):
				switch (typeof(O).Name) {
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<floatQ, float4>(ToFloat4); break;
				case nameof(floatQ): _cast = (CastDelegate<I, O>)(object)new CastDelegate<floatQ, floatQ>(ToFloatQ); break;
				case nameof(doubleQ): _cast = (CastDelegate<I, O>)(object)new CastDelegate<floatQ, doubleQ>(ToDoubleQ); break;
				}
				break;
			// doubleQ converts to double4, floatQ and itself, matching the floatQ row with the
			// precisions swapped.
			case nameof(doubleQ):
				switch (typeof(O).Name) {
				case nameof(double4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<doubleQ, double4>(ToDouble4); break;
				case nameof(floatQ): _cast = (CastDelegate<I, O>)(object)new CastDelegate<doubleQ, floatQ>(ToFloatQ); break;
				case nameof(doubleQ): _cast = (CastDelegate<I, O>)(object)new CastDelegate<doubleQ, doubleQ>(ToDoubleQ); break;
				}
				break;
			// DateTime converts only to DateTime, using the same early-break guard as String and
			// Uri, so Caster<DateTime,long> ends with no delegate.
			case nameof(DateTime):
				if (typeof(O).Name != nameof(DateTime))
					break;
				// The identity delegate goes through ToDateTime, like every other identity pair in
				// the table.
				_cast = (CastDelegate<I,O>)(object)new CastDelegate<DateTime,DateTime>(ToDateTime);
				break;
			// TimeSpan, like DateTime, has only its identity pair.
			case nameof(TimeSpan):
				if (typeof(O).Name != nameof(TimeSpan))
					break;
				_cast = (CastDelegate<I,O>)(object)new CastDelegate<TimeSpan,TimeSpan>(ToTimeSpan);
				break;
			// color is the only colour that reaches all three colour types (color, colorX and
			// color32) as well as float4, so it links the byte-based and float-based colour forms.
			case nameof(color):
				switch (typeof(O).Name) {
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<color, float4>(ToFloat4); break;
				case nameof(color): _cast = (CastDelegate<I, O>)(object)new CastDelegate<color, color>(ToColor); break;
				case nameof(colorX): _cast = (CastDelegate<I, O>)(object)new CastDelegate<color, colorX>(ToColorX); break;
				case nameof(color32): _cast = (CastDelegate<I, O>)(object)new CastDelegate<color, color32>(ToColor32); break;
				}
				break;
			// colorX reaches float4, color and itself but not color32; a colorX to color32
			// conversion would need a step through color.
			case nameof(colorX):
				switch (typeof(O).Name) {
				case nameof(float4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<colorX, float4>(ToFloat4); break;
				case nameof(color): _cast = (CastDelegate<I, O>)(object)new CastDelegate<colorX, color>(ToColor); break;
				case nameof(colorX): _cast = (CastDelegate<I, O>)(object)new CastDelegate<colorX, colorX>(ToColorX); break;
				}
				break;
			// color32 maps to byte4, color and itself, but not to float4 or colorX; from color32
			// the only floating target is color.
			case nameof(color32):
				switch (typeof(O).Name) {
				case nameof(byte4): _cast = (CastDelegate<I, O>)(object)new CastDelegate<color32, byte4>(ToByte4); break;
				case nameof(color): _cast = (CastDelegate<I, O>)(object)new CastDelegate<color32, color>(ToColor); break;
				case nameof(color32): _cast = (CastDelegate<I, O>)(object)new CastDelegate<color32, color32>(ToColor32); break;
				}
				break;
			// Only input types whose name matched none of the labels above reach this branch, for
			// example a user struct or Nullable<int>. IsCastableTo, called on typeof(I), decides
			// whether the generic fallback is used. When it returns false, _cast is not assigned
			// for this pair.
			default:
				// ToCastable is assigned without the object round trip because its signature
				// already fits CastDelegate<I,O>; the compiler converts the method group directly.
				if(typeof(I).IsCastableTo(typeof(O)))
					_cast = ToCastable;
				// The default branch shares the outer switch's exit, so after one pass exactly one
				// of three outcomes holds: a table delegate, ToCastable, or no assignment.
				break;
			}
		}
	}
}
