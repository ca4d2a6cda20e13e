/*
 * Holds one conversion method for each listed pair of source and target type: bool, the eight
 * integer types, float, double, decimal and char, identity methods for string and Uri, and vector
 * types from Elements.Core. Each method performs a single C# conversion and nothing else. Where
 * the language or the vector type offers an implicit conversion the method just returns its
 * argument; otherwise it uses an explicit cast. Rounding, wrapping and exceptions therefore come
 * entirely from the language or from the vector type's operator. The class keeps no state, and the
 * static Instance field gives the object to call these instance methods on. Because CastFunctions
 * is nested in the generic Caster<I, O>, each constructed Caster type gets its own CastFunctions
 * type and its own Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Elements.Core;

namespace FenrefenEngine;

public static partial class Caster<I, O>
{
    [Serializable]
    private sealed partial class CastFunctions
    {
        /// <summary>
        /// Shared object for calling the conversion methods. None of them reads or writes a field,
        /// so calls made through this one object do not affect one another.
        /// </summary>
        public static readonly CastFunctions Instance = new CastFunctions();

        /// <summary>
        /// Bool converts only to itself here. No numeric method takes or returns bool, so this
        /// class has no mapping of false/true to 0/1.
        /// </summary>
        internal bool BoolToBool(bool i)
        {
            return i;
        }

        internal byte ByteToByte(byte i)
        {
            return i;
        }

        /// <summary>
        /// Widening from byte: every value from 0 to 255 fits ushort, uint, ulong, short, int,
        /// long, float, double and decimal. These implicit conversions are exact and cannot throw.
        /// </summary>
        internal ushort ByteToUshort(byte i)
        {
            return i;
        }

        internal uint ByteToUint(byte i)
        {
            return i;
        }

        internal ulong ByteToUlong(byte i)
        {
            return i;
        }

        /// <summary>
        /// The bit pattern is read as signed, so 128 to 255 become negative: 200 gives 200 - 256 =
        /// -56. If the build enables checked arithmetic, such values throw OverflowException
        /// instead.
        /// </summary>
        internal sbyte ByteToSbyte(byte i)
        {
            return (sbyte)i;
        }

        internal short ByteToShort(byte i)
        {
            return i;
        }

        internal int ByteToInt(byte i)
        {
            return i;
        }

        internal long ByteToLong(byte i)
        {
            return i;
        }

        internal float ByteToFloat(byte i)
        {
            return i;
        }

        internal double ByteToDouble(byte i)
        {
            return i;
        }

        internal decimal ByteToDecimal(byte i)
        {
            return i;
        }

        /// <summary>
        /// Exact: the byte becomes the UTF-16 code unit with the same number, e.g. 65 gives 'A'.
        /// </summary>
        internal char ByteToChar(byte i)
        {
            return (char)i;
        }

        /// <summary>
        /// Keeps only the low 8 bits in an unchecked context: 300 (0x012C) gives 0x2C = 44.
        /// </summary>
        internal byte UshortToByte(ushort i)
        {
            return (byte)i;
        }

        internal ushort UshortToUshort(ushort i)
        {
            return i;
        }

        internal uint UshortToUint(ushort i)
        {
            return i;
        }

        internal ulong UshortToUlong(ushort i)
        {
            return i;
        }

        internal sbyte UshortToSbyte(ushort i)
        {
            return (sbyte)i;
        }

        /// <summary>
        /// Values above 32767 wrap to negative: 40000 gives 40000 - 65536 = -25536.
        /// </summary>
        internal short UshortToShort(ushort i)
        {
            return (short)i;
        }

        internal int UshortToInt(ushort i)
        {
            return i;
        }

        internal long UshortToLong(ushort i)
        {
            return i;
        }

        /// <summary>
        /// Exact, because every ushort fits within float's 24-bit significand.
        /// </summary>
        internal float UshortToFloat(ushort i)
        {
            return i;
        }

        internal double UshortToDouble(ushort i)
        {
            return i;
        }

        internal decimal UshortToDecimal(ushort i)
        {
            return i;
        }

        /// <summary>
        /// ushort and char have the same 16 bits, so this and CharToUshort round-trip every value
        /// unchanged.
        /// </summary>
        internal char UshortToChar(ushort i)
        {
            return (char)i;
        }

        internal byte UintToByte(uint i)
        {
            return (byte)i;
        }

        internal ushort UintToUshort(uint i)
        {
            return (ushort)i;
        }

        internal uint UintToUint(uint i)
        {
            return i;
        }

        internal ulong UintToUlong(uint i)
        {
            return i;
        }

        /// <summary>
        /// Only the low 8 bits survive, read as signed: 0x1FF keeps 0xFF, which is -1 as an sbyte.
        /// </summary>
        internal sbyte UintToSbyte(uint i)
        {
            return (sbyte)i;
        }

        internal short UintToShort(uint i)
        {
            return (short)i;
        }

        /// <summary>
        /// Values from 2^31 upward wrap to negative: 2147483648 gives -2147483648, and 4294967295
        /// gives -1.
        /// </summary>
        internal int UintToInt(uint i)
        {
            return (int)i;
        }

        internal long UintToLong(uint i)
        {
            return i;
        }

        /// <summary>
        /// Implicit, but it can round: above 2^24 not every uint has a float, e.g. 16777217 gives
        /// 16777216. UintToDouble below holds every uint exactly.
        /// </summary>
        internal float UintToFloat(uint i)
        {
            return i;
        }

        internal double UintToDouble(uint i)
        {
            return i;
        }

        internal decimal UintToDecimal(uint i)
        {
            return i;
        }

        /// <summary>
        /// Keeps the low 16 bits as a code unit: 65601 (0x10041) gives 0x41, which is 'A'.
        /// </summary>
        internal char UintToChar(uint i)
        {
            return (char)i;
        }

        internal byte UlongToByte(ulong i)
        {
            return (byte)i;
        }

        internal ushort UlongToUshort(ulong i)
        {
            return (ushort)i;
        }

        internal uint UlongToUint(ulong i)
        {
            // Keeps the low 32 bits: 4294967296 (2^32) gives 0.
            return (uint)i;
        }

        internal ulong UlongToUlong(ulong i)
        {
            return i;
        }

        internal sbyte UlongToSbyte(ulong i)
        {
            return (sbyte)i;
        }

        internal short UlongToShort(ulong i)
        {
            return (short)i;
        }

        internal int UlongToInt(ulong i)
        {
            return (int)i;
        }

        internal long UlongToLong(ulong i)
        {
            // Values at or above 2^63 come out negative: 18446744073709551615 gives -1.
            return (long)i;
        }

        /// <summary>
        /// Rounds to the nearest float. UlongToDouble also rounds once values exceed 2^53, so large
        /// ulongs do not always survive a round trip through either type.
        /// </summary>
        internal float UlongToFloat(ulong i)
        {
            return i;
        }

        internal double UlongToDouble(ulong i)
        {
            return i;
        }

        /// <summary>
        /// decimal's 96-bit integer part covers every ulong, so this conversion is exact and does
        /// not throw.
        /// </summary>
        internal decimal UlongToDecimal(ulong i)
        {
            return i;
        }

        internal char UlongToChar(ulong i)
        {
            return (char)i;
        }

        internal byte SbyteToByte(sbyte i)
        {
            // Negative values wrap: -1 gives 255 and -128 gives 128. Values 0 to 127 are
            // unchanged.
            return (byte)i;
        }

        internal ushort SbyteToUshort(sbyte i)
        {
            // The value is sign-extended and then read as unsigned. So -1 gives 65535 here,
            // 4294967295 in SbyteToUint and 18446744073709551615 in SbyteToUlong.
            return (ushort)i;
        }

        internal uint SbyteToUint(sbyte i)
        {
            return (uint)i;
        }

        internal ulong SbyteToUlong(sbyte i)
        {
            return (ulong)i;
        }

        internal sbyte SbyteToSbyte(sbyte i)
        {
            return i;
        }

        internal short SbyteToShort(sbyte i)
        {
            return i;
        }

        internal int SbyteToInt(sbyte i)
        {
            return i;
        }

        internal long SbyteToLong(sbyte i)
        {
            return i;
        }

        internal float SbyteToFloat(sbyte i)
        {
            return i;
        }

        internal double SbyteToDouble(sbyte i)
        {
            return i;
        }

        internal decimal SbyteToDecimal(sbyte i)
        {
            return i;
        }

        internal char SbyteToChar(sbyte i)
        {
            return (char)i;
        }

        internal byte ShortToByte(short i)
        {
            // Keeps the low 8 bits: -1 gives 255, 256 gives 0 and 300 gives 44.
            return (byte)i;
        }

        internal ushort ShortToUshort(short i)
        {
            // Same 16 bits read as unsigned: -1 gives 65535 and -32768 gives 32768. Non-negative
            // values are unchanged.
            return (ushort)i;
        }

        internal uint ShortToUint(short i)
        {
            return (uint)i;
        }

        internal ulong ShortToUlong(short i)
        {
            return (ulong)i;
        }

        internal sbyte ShortToSbyte(short i)
        {
            // Keeps the low byte read as signed: 200 (0x00C8) gives -56.
            return (sbyte)i;
        }

        internal short ShortToShort(short i)
        {
            return i;
        }

        internal int ShortToInt(short i)
        {
            return i;
        }

        internal long ShortToLong(short i)
        {
            return i;
        }

        internal float ShortToFloat(short i)
        {
            return i;
        }

        internal double ShortToDouble(short i)
        {
            return i;
        }

        internal decimal ShortToDecimal(short i)
        {
            return i;
        }

        internal char ShortToChar(short i)
        {
            return (char)i;
        }

        /// <summary>
        /// Keeps the low 8 bits: 257 gives 1 and -1 gives 255.
        /// </summary>
        internal byte IntToByte(int i)
        {
            return (byte)i;
        }

        internal ushort IntToUshort(int i)
        {
            return (ushort)i;
        }

        internal uint IntToUint(int i)
        {
            return (uint)i;
        }

        internal ulong IntToUlong(int i)
        {
            // Sign-extends first: -1 gives 18446744073709551615, not 4294967295.
            return (ulong)i;
        }

        internal sbyte IntToSbyte(int i)
        {
            return (sbyte)i;
        }

        internal short IntToShort(int i)
        {
            return (short)i;
        }

        internal int IntToInt(int i)
        {
            return i;
        }

        internal long IntToLong(int i)
        {
            return i;
        }

        /// <summary>
        /// Rounds once the magnitude passes 2^24, e.g. 16777217 gives 16777216. IntToDouble below
        /// is exact for every int.
        /// </summary>
        internal float IntToFloat(int i)
        {
            return i;
        }

        internal double IntToDouble(int i)
        {
            return i;
        }

        internal decimal IntToDecimal(int i)
        {
            return i;
        }

        internal char IntToChar(int i)
        {
            return (char)i;
        }

        internal byte LongToByte(long i)
        {
            return (byte)i;
        }

        internal ushort LongToUshort(long i)
        {
            return (ushort)i;
        }

        internal uint LongToUint(long i)
        {
            return (uint)i;
        }

        internal ulong LongToUlong(long i)
        {
            return (ulong)i;
        }

        internal sbyte LongToSbyte(long i)
        {
            return (sbyte)i;
        }

        internal short LongToShort(long i)
        {
            return (short)i;
        }

        /// <summary>
        /// Keeps the low 32 bits: 2^32 gives 0 and 2147483648 gives -2147483648.
        /// </summary>
        internal int LongToInt(long i)
        {
            return (int)i;
        }

        internal long LongToLong(long i)
        {
            return i;
        }

        /// <summary>
        /// Both float and double conversions from long can round. Double is exact only up to 2^53
        /// in magnitude, so 9007199254740993 gives 9007199254740992.
        /// </summary>
        internal float LongToFloat(long i)
        {
            return i;
        }

        internal double LongToDouble(long i)
        {
            return i;
        }

        internal decimal LongToDecimal(long i)
        {
            return i;
        }

        internal char LongToChar(long i)
        {
            return (char)i;
        }

        /// <summary>
        /// Float-to-integer casts truncate toward zero: 2.9f gives 2, and -2.9f gives -2 for signed
        /// targets. NaN, infinities and results outside the target's range give an unspecified
        /// value in an unchecked context. In a checked build they throw OverflowException. The same
        /// holds for the other float and double methods returning integer types.
        /// </summary>
        internal byte FloatToByte(float i)
        {
            return (byte)i;
        }

        internal ushort FloatToUshort(float i)
        {
            return (ushort)i;
        }

        internal uint FloatToUint(float i)
        {
            return (uint)i;
        }

        internal ulong FloatToUlong(float i)
        {
            return (ulong)i;
        }

        internal sbyte FloatToSbyte(float i)
        {
            return (sbyte)i;
        }

        internal short FloatToShort(float i)
        {
            return (short)i;
        }

        internal int FloatToInt(float i)
        {
            return (int)i;
        }

        internal long FloatToLong(float i)
        {
            return (long)i;
        }

        internal float FloatToFloat(float i)
        {
            return i;
        }

        /// <summary>
        /// Exact: every float value, including NaN and infinities, exists as a double.
        /// </summary>
        internal double FloatToDouble(float i)
        {
            return i;
        }

        /// <summary>
        /// Throws OverflowException for NaN, infinities and magnitudes beyond decimal's range of
        /// about 7.9e28. Values too small for decimal become zero.
        /// </summary>
        internal decimal FloatToDecimal(float i)
        {
            return (decimal)i;
        }

        /// <summary>
        /// First truncated exactly as in FloatToUshort, then the 16 bits become the char: 65.7f
        /// gives 65, which is 'A'. Out-of-range input inherits the unspecified ushort result.
        /// </summary>
        internal char FloatToChar(float i)
        {
            return (char)(ushort)i;
        }

        internal byte DoubleToByte(double i)
        {
            return (byte)i;
        }

        internal ushort DoubleToUshort(double i)
        {
            return (ushort)i;
        }

        internal uint DoubleToUint(double i)
        {
            return (uint)i;
        }

        internal ulong DoubleToUlong(double i)
        {
            return (ulong)i;
        }

        internal sbyte DoubleToSbyte(double i)
        {
            return (sbyte)i;
        }

        internal short DoubleToShort(double i)
        {
            return (short)i;
        }

        internal int DoubleToInt(double i)
        {
            return (int)i;
        }

        internal long DoubleToLong(double i)
        {
            return (long)i;
        }

        /// <summary>
        /// Rounds to the nearest float. Magnitudes beyond float's range become infinity rather than
        /// throwing, and values too small for float become zero.
        /// </summary>
        internal float DoubleToFloat(double i)
        {
            return (float)i;
        }

        internal double DoubleToDouble(double i)
        {
            return i;
        }

        internal decimal DoubleToDecimal(double i)
        {
            // Fails like FloatToDecimal: NaN, infinities and magnitudes above about 7.9e28 throw
            // OverflowException.
            return (decimal)i;
        }

        internal char DoubleToChar(double i)
        {
            // Goes through ushort exactly like FloatToChar, so 97.2 gives 97, which is 'a'.
            return (char)(ushort)i;
        }

        /// <summary>
        /// Decimal-to-integer casts truncate toward zero (2.9m gives 2) and always throw
        /// OverflowException when the truncated value is out of range, checked build or not. For
        /// example, 256m or -1m fails here. The other decimal-to-integer methods follow the same
        /// rule.
        /// </summary>
        internal byte DecimalToByte(decimal i)
        {
            return (byte)i;
        }

        internal ushort DecimalToUshort(decimal i)
        {
            return (ushort)i;
        }

        internal uint DecimalToUint(decimal i)
        {
            return (uint)i;
        }

        internal ulong DecimalToUlong(decimal i)
        {
            return (ulong)i;
        }

        internal sbyte DecimalToSbyte(decimal i)
        {
            return (sbyte)i;
        }

        internal short DecimalToShort(decimal i)
        {
            return (short)i;
        }

        internal int DecimalToInt(decimal i)
        {
            return (int)i;
        }

        internal long DecimalToLong(decimal i)
        {
            return (long)i;
        }

        /// <summary>
        /// Rounds to the nearest float. Decimal's range lies well inside float's and double's, so
        /// this and DecimalToDouble never overflow.
        /// </summary>
        internal float DecimalToFloat(decimal i)
        {
            return (float)i;
        }

        internal double DecimalToDouble(decimal i)
        {
            return (double)i;
        }

        internal decimal DecimalToDecimal(decimal i)
        {
            return i;
        }

        internal char DecimalToChar(decimal i)
        {
            // Truncates toward zero and throws OverflowException outside 0 to 65535, e.g. 65.9m
            // gives 'A' and -1m throws.
            return (char)i;
        }

        internal byte CharToByte(char i)
        {
            return (byte)i;
        }

        internal ushort CharToUshort(char i)
        {
            return i;
        }

        internal uint CharToUint(char i)
        {
            return i;
        }

        internal ulong CharToUlong(char i)
        {
            return i;
        }

        internal sbyte CharToSbyte(char i)
        {
            return (sbyte)i;
        }

        internal short CharToShort(char i)
        {
            return (short)i;
        }

        internal int CharToInt(char i)
        {
            return i;
        }

        internal long CharToLong(char i)
        {
            return i;
        }

        internal float CharToFloat(char i)
        {
            return i;
        }

        internal double CharToDouble(char i)
        {
            return i;
        }

        internal decimal CharToDecimal(char i)
        {
            return i;
        }

        internal char CharToChar(char i)
        {
            return i;
        }

        /// <summary>
        /// Returns the same reference it received, so a null argument yields null.
        /// </summary>
        internal string StringToString(string i)
        {
            return i;
        }

        /// <summary>
        /// Same reference in and out, with null passed through as null.
        /// </summary>
        internal Uri UriToUri(Uri i)
        {
            return i;
        }

        /// <summary>
        /// From here on the types come from Elements.Core. Methods that return the argument without
        /// a cast compile because that library defines an implicit conversion; those with a cast
        /// rely on an explicit one. The split follows the scalar methods: a cast appears exactly
        /// where the matching scalar conversion needs one.
        /// </summary>
        internal bool2 Bool2ToBool2(bool2 i)
        {
            return i;
        }

        /// <summary>
        /// Raises the dimension from two to three. What the added component holds is decided by the
        /// library's conversion operator, not here.
        /// </summary>
        internal bool3 Bool2ToBool3(bool2 i)
        {
            return i;
        }

        internal bool4 Bool2ToBool4(bool2 i)
        {
            return i;
        }

        internal byte2 Byte2ToByte2(byte2 i)
        {
            return i;
        }

        internal ushort2 Byte2ToUshort2(byte2 i)
        {
            return i;
        }

        internal uint2 Byte2ToUint2(byte2 i)
        {
            return i;
        }

        internal ulong2 Byte2ToUlong2(byte2 i)
        {
            return i;
        }

        /// <summary>
        /// Needs a cast just as ByteToSbyte does. How out-of-range components come out is whatever
        /// the explicit operator does.
        /// </summary>
        internal sbyte2 Byte2ToSbyte2(byte2 i)
        {
            return (sbyte2)i;
        }

        internal short2 Byte2ToShort2(byte2 i)
        {
            return i;
        }

        internal int2 Byte2ToInt2(byte2 i)
        {
            return i;
        }

        internal long2 Byte2ToLong2(byte2 i)
        {
            return i;
        }

        internal float2 Byte2ToFloat2(byte2 i)
        {
            return i;
        }

        internal double2 Byte2ToDouble2(byte2 i)
        {
            return i;
        }

        internal byte3 Byte2ToByte3(byte2 i)
        {
            return i;
        }

        internal byte4 Byte2ToByte4(byte2 i)
        {
            return i;
        }

        /// <summary>
        /// Explicit cast for a narrowing element type, matching the scalar UshortToByte.
        /// </summary>
        internal byte2 Ushort2ToByte2(ushort2 i)
        {
            return (byte2)i;
        }

        internal ushort2 Ushort2ToUshort2(ushort2 i)
        {
            return i;
        }

        internal uint2 Ushort2ToUint2(ushort2 i)
        {
            return i;
        }

        internal ulong2 Ushort2ToUlong2(ushort2 i)
        {
            return i;
        }

        internal sbyte2 Ushort2ToSbyte2(ushort2 i)
        {
            return (sbyte2)i;
        }

        /// <summary>
        /// Explicit cast because ushort to short can change sign in the scalar case, as with 40000
        /// to -25536.
        /// </summary>
        internal short2 Ushort2ToShort2(ushort2 i)
        {
            return (short2)i;
        }

        internal int2 Ushort2ToInt2(ushort2 i)
        {
            return i;
        }

        internal long2 Ushort2ToLong2(ushort2 i)
        {
            return i;
        }

        internal float2 Ushort2ToFloat2(ushort2 i)
        {
            return i;
        }

        internal double2 Ushort2ToDouble2(ushort2 i)
        {
            return i;
        }

        /// <summary>
        /// Same element type, larger dimension, so no cast is written.
        /// </summary>
        internal ushort3 Ushort2ToUshort3(ushort2 i)
        {
            return i;
        }

        internal ushort4 Ushort2ToUshort4(ushort2 i)
        {
            return i;
        }

        internal byte2 Uint2ToByte2(uint2 i)
        {
            return (byte2)i;
        }

        internal ushort2 Uint2ToUshort2(uint2 i)
        {
            return (ushort2)i;
        }

        internal uint2 Uint2ToUint2(uint2 i)
        {
            return i;
        }

        internal ulong2 Uint2ToUlong2(uint2 i)
        {
            return i;
        }

        internal sbyte2 Uint2ToSbyte2(uint2 i)
        {
            return (sbyte2)i;
        }

        internal short2 Uint2ToShort2(uint2 i)
        {
            return (short2)i;
        }

        /// <summary>
        /// Explicit cast, matching the scalar UintToInt, where 4294967295 gives -1.
        /// </summary>
        internal int2 Uint2ToInt2(uint2 i)
        {
            return (int2)i;
        }

        internal long2 Uint2ToLong2(uint2 i)
        {
            return i;
        }

        internal float2 Uint2ToFloat2(uint2 i)
        {
            return i;
        }

        internal double2 Uint2ToDouble2(uint2 i)
        {
            return i;
        }

        internal uint3 Uint2ToUint3(uint2 i)
        {
            return i;
        }

        internal uint4 Uint2ToUint4(uint2 i)
        {
            return i;
        }

        internal byte2 Ulong2ToByte2(ulong2 i)
        {
            return (byte2)i;
        }

        internal ushort2 Ulong2ToUshort2(ulong2 i)
        {
            return (ushort2)i;
        }

        internal uint2 Ulong2ToUint2(ulong2 i)
        {
            return (uint2)i;
        }

        internal ulong2 Ulong2ToUlong2(ulong2 i)
        {
            return i;
        }

        internal sbyte2 Ulong2ToSbyte2(ulong2 i)
        {
            return (sbyte2)i;
        }

        internal short2 Ulong2ToShort2(ulong2 i)
        {
            return (short2)i;
        }

        internal int2 Ulong2ToInt2(ulong2 i)
        {
            return (int2)i;
        }

        internal long2 Ulong2ToLong2(ulong2 i)
        {
            // Explicit cast for ulong2 to long2, matching the scalar UlongToLong.
            return (long2)i;
        }

        /// <summary>
        /// Written with no cast, just as the scalar UlongToFloat is implicit.
        /// </summary>
        internal float2 Ulong2ToFloat2(ulong2 i)
        {
            return i;
        }

        internal double2 Ulong2ToDouble2(ulong2 i)
        {
            return i;
        }

        internal ulong3 Ulong2ToUlong3(ulong2 i)
        {
            return i;
        }

        internal ulong4 Ulong2ToUlong4(ulong2 i)
        {
            return i;
        }

        /// <summary>
        /// Signed to unsigned vector element types always carry an explicit cast here, like the
        /// scalar SbyteToByte, where -1 gives 255.
        /// </summary>
        internal byte2 Sbyte2ToByte2(sbyte2 i)
        {
            return (byte2)i;
        }

        internal ushort2 Sbyte2ToUshort2(sbyte2 i)
        {
            return (ushort2)i;
        }

        internal uint2 Sbyte2ToUint2(sbyte2 i)
        {
            return (uint2)i;
        }

        internal ulong2 Sbyte2ToUlong2(sbyte2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 Sbyte2ToSbyte2(sbyte2 i)
        {
            return i;
        }

        internal short2 Sbyte2ToShort2(sbyte2 i)
        {
            return i;
        }

        internal int2 Sbyte2ToInt2(sbyte2 i)
        {
            return i;
        }

        internal long2 Sbyte2ToLong2(sbyte2 i)
        {
            return i;
        }

        internal float2 Sbyte2ToFloat2(sbyte2 i)
        {
            return i;
        }

        internal double2 Sbyte2ToDouble2(sbyte2 i)
        {
            return i;
        }

        internal sbyte3 Sbyte2ToSbyte3(sbyte2 i)
        {
            return i;
        }

        internal sbyte4 Sbyte2ToSbyte4(sbyte2 i)
        {
            return i;
        }

        internal byte2 Short2ToByte2(short2 i)
        {
            return (byte2)i;
        }

        internal ushort2 Short2ToUshort2(short2 i)
        {
            return (ushort2)i;
        }

        internal uint2 Short2ToUint2(short2 i)
        {
            return (uint2)i;
        }

        internal ulong2 Short2ToUlong2(short2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 Short2ToSbyte2(short2 i)
        {
            return (sbyte2)i;
        }

        internal short2 Short2ToShort2(short2 i)
        {
            return i;
        }

        internal int2 Short2ToInt2(short2 i)
        {
            return i;
        }

        internal long2 Short2ToLong2(short2 i)
        {
            return i;
        }

        internal float2 Short2ToFloat2(short2 i)
        {
            return i;
        }

        internal double2 Short2ToDouble2(short2 i)
        {
            return i;
        }

        internal short3 Short2ToShort3(short2 i)
        {
            return i;
        }

        internal short4 Short2ToShort4(short2 i)
        {
            return i;
        }

        internal byte2 Int2ToByte2(int2 i)
        {
            return (byte2)i;
        }

        internal ushort2 Int2ToUshort2(int2 i)
        {
            return (ushort2)i;
        }

        internal uint2 Int2ToUint2(int2 i)
        {
            return (uint2)i;
        }

        internal ulong2 Int2ToUlong2(int2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 Int2ToSbyte2(int2 i)
        {
            return (sbyte2)i;
        }

        internal short2 Int2ToShort2(int2 i)
        {
            return (short2)i;
        }

        internal int2 Int2ToInt2(int2 i)
        {
            return i;
        }

        internal long2 Int2ToLong2(int2 i)
        {
            return i;
        }

        internal float2 Int2ToFloat2(int2 i)
        {
            return i;
        }

        internal double2 Int2ToDouble2(int2 i)
        {
            return i;
        }

        internal int3 Int2ToInt3(int2 i)
        {
            return i;
        }

        internal int4 Int2ToInt4(int2 i)
        {
            return i;
        }

        internal byte2 Long2ToByte2(long2 i)
        {
            return (byte2)i;
        }

        internal ushort2 Long2ToUshort2(long2 i)
        {
            return (ushort2)i;
        }

        internal uint2 Long2ToUint2(long2 i)
        {
            return (uint2)i;
        }

        internal ulong2 Long2ToUlong2(long2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 Long2ToSbyte2(long2 i)
        {
            return (sbyte2)i;
        }

        internal short2 Long2ToShort2(long2 i)
        {
            return (short2)i;
        }

        internal int2 Long2ToInt2(long2 i)
        {
            return (int2)i;
        }

        internal long2 Long2ToLong2(long2 i)
        {
            return i;
        }

        internal float2 Long2ToFloat2(long2 i)
        {
            return i;
        }

        internal double2 Long2ToDouble2(long2 i)
        {
            return i;
        }

        internal long3 Long2ToLong3(long2 i)
        {
            return i;
        }

        internal long4 Long2ToLong4(long2 i)
        {
            return i;
        }

        internal byte2 Float2ToByte2(float2 i)
        {
            return (byte2)i;
        }

        internal ushort2 Float2ToUshort2(float2 i)
        {
            return (ushort2)i;
        }

        internal uint2 Float2ToUint2(float2 i)
        {
            return (uint2)i;
        }

        internal ulong2 Float2ToUlong2(float2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 Float2ToSbyte2(float2 i)
        {
            return (sbyte2)i;
        }

        internal short2 Float2ToShort2(float2 i)
        {
            return (short2)i;
        }

        /// <summary>
        /// Explicit cast from a floating vector to an integer vector, as in the scalar FloatToInt.
        /// </summary>
        internal int2 Float2ToInt2(float2 i)
        {
            return (int2)i;
        }

        internal long2 Float2ToLong2(float2 i)
        {
            return (long2)i;
        }

        internal float2 Float2ToFloat2(float2 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit, like the exact scalar FloatToDouble.
        /// </summary>
        internal double2 Float2ToDouble2(float2 i)
        {
            return i;
        }

        internal float3 Float2ToFloat3(float2 i)
        {
            return i;
        }

        internal float4 Float2ToFloat4(float2 i)
        {
            return i;
        }

        internal byte2 Double2ToByte2(double2 i)
        {
            return (byte2)i;
        }

        internal ushort2 Double2ToUshort2(double2 i)
        {
            return (ushort2)i;
        }

        internal uint2 Double2ToUint2(double2 i)
        {
            return (uint2)i;
        }

        internal ulong2 Double2ToUlong2(double2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 Double2ToSbyte2(double2 i)
        {
            return (sbyte2)i;
        }

        internal short2 Double2ToShort2(double2 i)
        {
            return (short2)i;
        }

        internal int2 Double2ToInt2(double2 i)
        {
            return (int2)i;
        }

        internal long2 Double2ToLong2(double2 i)
        {
            return (long2)i;
        }

        /// <summary>
        /// The only double2 conversion to a floating type that needs a cast, matching the scalar
        /// DoubleToFloat.
        /// </summary>
        internal float2 Double2ToFloat2(double2 i)
        {
            return (float2)i;
        }

        internal double2 Double2ToDouble2(double2 i)
        {
            return i;
        }

        internal double3 Double2ToDouble3(double2 i)
        {
            return i;
        }

        internal double4 Double2ToDouble4(double2 i)
        {
            return i;
        }

        /// <summary>
        /// Lowering the dimension takes an explicit cast. Which component is dropped is decided by
        /// the library's operator.
        /// </summary>
        internal bool2 Bool3ToBool2(bool3 i)
        {
            return (bool2)i;
        }

        internal bool3 Bool3ToBool3(bool3 i)
        {
            return i;
        }

        internal bool4 Bool3ToBool4(bool3 i)
        {
            return i;
        }

        /// <summary>
        /// Narrows the dimension with the element type unchanged, so only the explicit dimension
        /// conversion is involved.
        /// </summary>
        internal byte2 Byte3ToByte2(byte3 i)
        {
            return (byte2)i;
        }

        internal byte3 Byte3ToByte3(byte3 i)
        {
            return i;
        }

        internal ushort3 Byte3ToUshort3(byte3 i)
        {
            return i;
        }

        internal uint3 Byte3ToUint3(byte3 i)
        {
            return i;
        }

        internal ulong3 Byte3ToUlong3(byte3 i)
        {
            return i;
        }

        internal sbyte3 Byte3ToSbyte3(byte3 i)
        {
            return (sbyte3)i;
        }

        internal short3 Byte3ToShort3(byte3 i)
        {
            return i;
        }

        internal int3 Byte3ToInt3(byte3 i)
        {
            return i;
        }

        internal long3 Byte3ToLong3(byte3 i)
        {
            return i;
        }

        internal float3 Byte3ToFloat3(byte3 i)
        {
            return i;
        }

        internal double3 Byte3ToDouble3(byte3 i)
        {
            return i;
        }

        internal byte4 Byte3ToByte4(byte3 i)
        {
            return i;
        }

        /// <summary>
        /// Dimension narrowing for ushort vectors, again through an explicit cast.
        /// </summary>
        internal ushort2 Ushort3ToUshort2(ushort3 i)
        {
            return (ushort2)i;
        }

        internal byte3 Ushort3ToByte3(ushort3 i)
        {
            return (byte3)i;
        }

        internal ushort3 Ushort3ToUshort3(ushort3 i)
        {
            return i;
        }

        internal uint3 Ushort3ToUint3(ushort3 i)
        {
            return i;
        }

        internal ulong3 Ushort3ToUlong3(ushort3 i)
        {
            return i;
        }

        internal sbyte3 Ushort3ToSbyte3(ushort3 i)
        {
            return (sbyte3)i;
        }

        internal short3 Ushort3ToShort3(ushort3 i)
        {
            return (short3)i;
        }

        internal int3 Ushort3ToInt3(ushort3 i)
        {
            return i;
        }

        internal long3 Ushort3ToLong3(ushort3 i)
        {
            return i;
        }

        internal float3 Ushort3ToFloat3(ushort3 i)
        {
            return i;
        }

        internal double3 Ushort3ToDouble3(ushort3 i)
        {
            return i;
        }

        internal ushort4 Ushort3ToUshort4(ushort3 i)
        {
            return i;
        }

        /// <summary>
        /// Dimension narrowing for uint vectors through an explicit operator.
        /// </summary>
        internal uint2 Uint3ToUint2(uint3 i)
        {
            return (uint2)i;
        }

        internal byte3 Uint3ToByte3(uint3 i)
        {
            return (byte3)i;
        }

        internal ushort3 Uint3ToUshort3(uint3 i)
        {
            return (ushort3)i;
        }

        internal uint3 Uint3ToUint3(uint3 i)
        {
            return i;
        }

        internal ulong3 Uint3ToUlong3(uint3 i)
        {
            return i;
        }

        internal sbyte3 Uint3ToSbyte3(uint3 i)
        {
            return (sbyte3)i;
        }

        internal short3 Uint3ToShort3(uint3 i)
        {
            return (short3)i;
        }

        /// <summary>
        /// Explicit cast from uint3 to int3, matching UintToInt and Uint2ToInt2.
        /// </summary>
        internal int3 Uint3ToInt3(uint3 i)
        {
            return (int3)i;
        }

        internal long3 Uint3ToLong3(uint3 i)
        {
            return i;
        }

        internal float3 Uint3ToFloat3(uint3 i)
        {
            return i;
        }

        internal double3 Uint3ToDouble3(uint3 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit dimension widening from uint3 to uint4, like Ushort3ToUshort4 and Byte3ToByte4.
        /// </summary>
        internal uint4 Uint3ToUint4(uint3 i)
        {
            return i;
        }
    }
}
