using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Elements.Core;

namespace FenrefenEngine;

public static partial class Caster<I, O>
{
    [Serializable]
    private sealed partial class bkc
    {
        /// <summary>
        /// The single shared instance whose methods are used as the conversion delegates. The class
        /// holds no state, so every caller can share this instance.
        /// </summary>
        public static readonly bkc pld = new bkc();

        /// <summary>
        /// Identity conversions like this one pass the value through unchanged. They exist so that
        /// converting a type to itself has an entry like every other pair.
        /// </summary>
        internal bool ple(bool i)
        {
            return i;
        }

        internal byte plf(byte i)
        {
            return i;
        }

        /// <summary>
        /// Widening a byte into any wider integer, float, double or decimal is exact. Every byte
        /// value from 0 to 255 fits in each target.
        /// </summary>
        internal ushort plg(byte i)
        {
            return i;
        }

        internal uint plh(byte i)
        {
            return i;
        }

        internal ulong pli(byte i)
        {
            return i;
        }

        /// <summary>
        /// This narrowing runs unchecked, so the bits wrap instead of throwing. For example, 200
        /// becomes -56.
        /// </summary>
        internal sbyte plj(byte i)
        {
            return (sbyte)i;
        }

        internal short plk(byte i)
        {
            return i;
        }

        internal int pll(byte i)
        {
            return i;
        }

        internal long plm(byte i)
        {
            return i;
        }

        internal float pln(byte i)
        {
            return i;
        }

        internal double plo(byte i)
        {
            return i;
        }

        internal decimal plp(byte i)
        {
            return i;
        }

        /// <summary>
        /// Every byte maps to the char with the same code, so 65 becomes 'A'.
        /// </summary>
        internal char plq(byte i)
        {
            return (char)i;
        }

        /// <summary>
        /// This keeps only the low 8 bits, so 300 becomes 44. It never throws.
        /// </summary>
        internal byte plr(ushort i)
        {
            return (byte)i;
        }

        internal ushort pls(ushort i)
        {
            return i;
        }

        internal uint plt(ushort i)
        {
            return i;
        }

        internal ulong plu(ushort i)
        {
            return i;
        }

        /// <summary>
        /// This keeps the low 8 bits as a signed value, so 255 becomes -1.
        /// </summary>
        internal sbyte plv(ushort i)
        {
            return (sbyte)i;
        }

        /// <summary>
        /// Values from 32768 to 65535 wrap to negative values, so 40000 becomes -25536.
        /// </summary>
        internal short plw(ushort i)
        {
            return (short)i;
        }

        internal int plx(ushort i)
        {
            return i;
        }

        internal long ply(ushort i)
        {
            return i;
        }

        internal float plz(ushort i)
        {
            return i;
        }

        internal double pma(ushort i)
        {
            return i;
        }

        internal decimal pmb(ushort i)
        {
            return i;
        }

        /// <summary>
        /// A char is a 16-bit code unit, so every ushort value fits exactly.
        /// </summary>
        internal char pmc(ushort i)
        {
            return (char)i;
        }

        internal byte pmd(uint i)
        {
            return (byte)i;
        }

        internal ushort pme(uint i)
        {
            return (ushort)i;
        }

        internal uint pmf(uint i)
        {
            return i;
        }

        internal ulong pmg(uint i)
        {
            return i;
        }

        internal sbyte pmh(uint i)
        {
            return (sbyte)i;
        }

        internal short pmi(uint i)
        {
            return (short)i;
        }

        internal int pmj(uint i)
        {
            return (int)i;
        }

        internal long pmk(uint i)
        {
            return i;
        }

        /// <summary>
        /// A float has a 24-bit significand, so a uint above 16777216 may round. For example,
        /// 16777217 becomes 16777216.0f.
        /// </summary>
        internal float pml(uint i)
        {
            return i;
        }

        internal double pmm(uint i)
        {
            return i;
        }

        internal decimal pmn(uint i)
        {
            return i;
        }

        /// <summary>
        /// Only the low 16 bits survive, so 65601 becomes 'A'.
        /// </summary>
        internal char pmo(uint i)
        {
            return (char)i;
        }

        internal byte pmp(ulong i)
        {
            return (byte)i;
        }

        internal ushort pmq(ulong i)
        {
            return (ushort)i;
        }

        internal uint pmr(ulong i)
        {
            return (uint)i;
        }

        internal ulong pms(ulong i)
        {
            return i;
        }

        internal sbyte pmt(ulong i)
        {
            return (sbyte)i;
        }

        internal short pmu(ulong i)
        {
            return (short)i;
        }

        internal int pmv(ulong i)
        {
            return (int)i;
        }

        /// <summary>
        /// A ulong above long.MaxValue wraps to a negative value, so ulong.MaxValue becomes -1.
        /// </summary>
        internal long pmw(ulong i)
        {
            return (long)i;
        }

        internal float pmx(ulong i)
        {
            return i;
        }

        /// <summary>
        /// A double holds integers exactly only up to 2^53. Larger ulong values round to the
        /// nearest representable double.
        /// </summary>
        internal double pmy(ulong i)
        {
            return i;
        }

        internal decimal pmz(ulong i)
        {
            return i;
        }

        internal char pna(ulong i)
        {
            return (char)i;
        }

        /// <summary>
        /// A negative value wraps, so -1 becomes 255.
        /// </summary>
        internal byte pnb(sbyte i)
        {
            return (byte)i;
        }

        internal ushort pnc(sbyte i)
        {
            return (ushort)i;
        }

        /// <summary>
        /// A negative input is sign-extended before the wrap, so -1 becomes 4294967295 and not 255.
        /// </summary>
        internal uint pnd(sbyte i)
        {
            return (uint)i;
        }

        internal ulong pne(sbyte i)
        {
            return (ulong)i;
        }

        internal sbyte pnf(sbyte i)
        {
            return i;
        }

        internal short png(sbyte i)
        {
            return i;
        }

        internal int pnh(sbyte i)
        {
            return i;
        }

        internal long pni(sbyte i)
        {
            return i;
        }

        internal float pnj(sbyte i)
        {
            return i;
        }

        internal double pnk(sbyte i)
        {
            return i;
        }

        internal decimal pnl(sbyte i)
        {
            return i;
        }

        internal char pnm(sbyte i)
        {
            return (char)i;
        }

        internal byte pnn(short i)
        {
            return (byte)i;
        }

        /// <summary>
        /// A negative value wraps modulo 65536, so -2 becomes 65534.
        /// </summary>
        internal ushort pno(short i)
        {
            return (ushort)i;
        }

        internal uint pnp(short i)
        {
            return (uint)i;
        }

        internal ulong pnq(short i)
        {
            return (ulong)i;
        }

        internal sbyte pnr(short i)
        {
            return (sbyte)i;
        }

        internal short pns(short i)
        {
            return i;
        }

        internal int pnt(short i)
        {
            return i;
        }

        internal long pnu(short i)
        {
            return i;
        }

        internal float pnv(short i)
        {
            return i;
        }

        internal double pnw(short i)
        {
            return i;
        }

        internal decimal pnx(short i)
        {
            return i;
        }

        internal char pny(short i)
        {
            return (char)i;
        }

        internal byte pnz(int i)
        {
            return (byte)i;
        }

        internal ushort poa(int i)
        {
            return (ushort)i;
        }

        internal uint pob(int i)
        {
            return (uint)i;
        }

        internal ulong poc(int i)
        {
            return (ulong)i;
        }

        internal sbyte pod(int i)
        {
            return (sbyte)i;
        }

        internal short poe(int i)
        {
            return (short)i;
        }

        internal int pof(int i)
        {
            return i;
        }

        internal long pog(int i)
        {
            return i;
        }

        /// <summary>
        /// An int beyond 2^24 in magnitude may lose low digits as a float. A double, by contrast,
        /// holds every int exactly.
        /// </summary>
        internal float poh(int i)
        {
            return i;
        }

        internal double poi(int i)
        {
            return i;
        }

        internal decimal poj(int i)
        {
            return i;
        }

        internal char pok(int i)
        {
            return (char)i;
        }

        internal byte pol(long i)
        {
            return (byte)i;
        }

        internal ushort pom(long i)
        {
            return (ushort)i;
        }

        internal uint pon(long i)
        {
            return (uint)i;
        }

        /// <summary>
        /// A negative long keeps its two's-complement bits, so -1 becomes ulong.MaxValue.
        /// </summary>
        internal ulong poo(long i)
        {
            return (ulong)i;
        }

        internal sbyte pop(long i)
        {
            return (sbyte)i;
        }

        internal short poq(long i)
        {
            return (short)i;
        }

        /// <summary>
        /// Only the low 32 bits survive, so 4294967296 becomes 0.
        /// </summary>
        internal int por(long i)
        {
            return (int)i;
        }

        internal long pot(long i)
        {
            return i;
        }

        /// <summary>
        /// Precision is lost above 2^24 for float and above 2^53 for double. The result is the
        /// nearest representable value.
        /// </summary>
        internal float pou(long i)
        {
            return i;
        }

        internal double pov(long i)
        {
            return i;
        }

        /// <summary>
        /// Every long fits exactly in a decimal.
        /// </summary>
        internal decimal pow(long i)
        {
            return i;
        }

        internal char pox(long i)
        {
            return (char)i;
        }

        /// <summary>
        /// A fraction is truncated toward zero, so 2.9f becomes 2 and -0.5f becomes 0. The result
        /// for NaN, infinity or values outside the target range is not a meaningful number, so
        /// callers must not rely on it.
        /// </summary>
        internal byte poy(float i)
        {
            return (byte)i;
        }

        internal ushort poz(float i)
        {
            return (ushort)i;
        }

        internal uint ppa(float i)
        {
            return (uint)i;
        }

        internal ulong ppb(float i)
        {
            return (ulong)i;
        }

        internal sbyte ppc(float i)
        {
            return (sbyte)i;
        }

        internal short ppd(float i)
        {
            return (short)i;
        }

        /// <summary>
        /// This truncates toward zero, so 3.9f becomes 3 and -3.9f becomes -3.
        /// </summary>
        internal int ppe(float i)
        {
            return (int)i;
        }

        internal long ppf(float i)
        {
            return (long)i;
        }

        internal float ppg(float i)
        {
            return i;
        }

        internal double pph(float i)
        {
            return i;
        }

        /// <summary>
        /// An explicit float-to-decimal cast throws OverflowException for NaN, infinity, or
        /// magnitudes beyond the decimal range.
        /// </summary>
        internal decimal ppi(float i)
        {
            return (decimal)i;
        }

        /// <summary>
        /// The value goes through ushort, so the fraction is truncated first; 65.7f becomes 'A'.
        /// Out-of-range input has no defined meaningful result.
        /// </summary>
        internal char ppj(float i)
        {
            return (char)(ushort)i;
        }

        /// <summary>
        /// As with float, a fraction is truncated toward zero. NaN, infinity and out-of-range
        /// values give no meaningful result.
        /// </summary>
        internal byte ppk(double i)
        {
            return (byte)i;
        }

        internal ushort ppl(double i)
        {
            return (ushort)i;
        }

        internal uint ppm(double i)
        {
            return (uint)i;
        }

        internal ulong ppn(double i)
        {
            return (ulong)i;
        }

        internal sbyte ppo(double i)
        {
            return (sbyte)i;
        }

        internal short ppp(double i)
        {
            return (short)i;
        }

        internal int ppq(double i)
        {
            return (int)i;
        }

        internal long ppr(double i)
        {
            return (long)i;
        }

        /// <summary>
        /// This rounds to the nearest float. A magnitude beyond float.MaxValue becomes infinity.
        /// </summary>
        internal float pps(double i)
        {
            return (float)i;
        }

        internal double ppt(double i)
        {
            return i;
        }

        /// <summary>
        /// This throws OverflowException for NaN, infinity, or values outside the decimal range.
        /// </summary>
        internal decimal ppu(double i)
        {
            return (decimal)i;
        }

        /// <summary>
        /// The cast goes through ushort, so the fraction is truncated before the value is read as a
        /// code unit. For example, 97.2 becomes 'a'.
        /// </summary>
        internal char ppv(double i)
        {
            return (char)(ushort)i;
        }

        /// <summary>
        /// Unlike the float and double versions, casting decimal to an integer type checks the
        /// range. The fraction is truncated (2.7m becomes 2), but 256m or -1m throws
        /// OverflowException.
        /// </summary>
        internal byte ppw(decimal i)
        {
            return (byte)i;
        }

        internal ushort ppx(decimal i)
        {
            return (ushort)i;
        }

        internal uint ppy(decimal i)
        {
            return (uint)i;
        }

        internal ulong ppz(decimal i)
        {
            return (ulong)i;
        }

        internal sbyte pqa(decimal i)
        {
            return (sbyte)i;
        }

        internal short pqb(decimal i)
        {
            return (short)i;
        }

        internal int pqc(decimal i)
        {
            return (int)i;
        }

        internal long pqd(decimal i)
        {
            return (long)i;
        }

        /// <summary>
        /// The result is rounded to the nearest float or double, so some decimal digits may be
        /// lost. It never throws, because the decimal range is within both.
        /// </summary>
        internal float pqe(decimal i)
        {
            return (float)i;
        }

        internal double pqf(decimal i)
        {
            return (double)i;
        }

        internal decimal pqg(decimal i)
        {
            return i;
        }

        /// <summary>
        /// This also checks the range. A value outside 0 to 65535 throws OverflowException, and a
        /// fraction is truncated.
        /// </summary>
        internal char pqh(decimal i)
        {
            return (char)i;
        }

        internal byte pqi(char i)
        {
            return (byte)i;
        }

        internal ushort pqj(char i)
        {
            return i;
        }

        internal uint pqk(char i)
        {
            return i;
        }

        internal ulong pql(char i)
        {
            return i;
        }

        internal sbyte pqm(char i)
        {
            return (sbyte)i;
        }

        internal short pqn(char i)
        {
            return (short)i;
        }

        internal int pqo(char i)
        {
            return i;
        }

        internal long pqp(char i)
        {
            return i;
        }

        internal float pqq(char i)
        {
            return i;
        }

        internal double pqr(char i)
        {
            return i;
        }

        internal decimal pqs(char i)
        {
            return i;
        }

        internal char pqt(char i)
        {
            return i;
        }

        /// <summary>
        /// The reference is passed through unchanged, so a null input gives a null output.
        /// </summary>
        internal string pqu(string i)
        {
            return i;
        }

        /// <summary>
        /// The same Uri instance is returned, and null passes through.
        /// </summary>
        internal Uri pqv(Uri i)
        {
            return i;
        }

        internal bool2 pqw(bool2 i)
        {
            return i;
        }

        /// <summary>
        /// Conversions that change the part count or element type of a vector rely on the implicit
        /// and explicit operators that Elements.Core defines for these vector types.
        /// </summary>
        internal bool3 pqx(bool2 i)
        {
            return i;
        }

        internal bool4 pqy(bool2 i)
        {
            return i;
        }

        internal byte2 pqz(byte2 i)
        {
            return i;
        }

        internal ushort2 pra(byte2 i)
        {
            return i;
        }

        internal uint2 prb(byte2 i)
        {
            return i;
        }

        internal ulong2 prc(byte2 i)
        {
            return i;
        }

        /// <summary>
        /// This explicit cast narrows each element through the library's operator, so the same wrap
        /// or loss caveats as the scalar casts may apply per element.
        /// </summary>
        internal sbyte2 prd(byte2 i)
        {
            return (sbyte2)i;
        }

        internal short2 pre(byte2 i)
        {
            return i;
        }

        internal int2 prf(byte2 i)
        {
            return i;
        }

        internal long2 prg(byte2 i)
        {
            return i;
        }

        internal float2 prh(byte2 i)
        {
            return i;
        }

        internal double2 pri(byte2 i)
        {
            return i;
        }

        internal byte3 prj(byte2 i)
        {
            return i;
        }

        internal byte4 prk(byte2 i)
        {
            return i;
        }

        internal byte2 prl(ushort2 i)
        {
            return (byte2)i;
        }

        internal ushort2 prm(ushort2 i)
        {
            return i;
        }

        internal uint2 prn(ushort2 i)
        {
            return i;
        }

        internal ulong2 pro(ushort2 i)
        {
            return i;
        }

        internal sbyte2 prp(ushort2 i)
        {
            return (sbyte2)i;
        }

        internal short2 prq(ushort2 i)
        {
            return (short2)i;
        }

        internal int2 prr(ushort2 i)
        {
            return i;
        }

        internal long2 prs(ushort2 i)
        {
            return i;
        }

        internal float2 prt(ushort2 i)
        {
            return i;
        }

        internal double2 pru(ushort2 i)
        {
            return i;
        }

        internal ushort3 prv(ushort2 i)
        {
            return i;
        }

        internal ushort4 prw(ushort2 i)
        {
            return i;
        }

        internal byte2 prx(uint2 i)
        {
            return (byte2)i;
        }

        internal ushort2 pry(uint2 i)
        {
            return (ushort2)i;
        }

        internal uint2 prz(uint2 i)
        {
            return i;
        }

        internal ulong2 psa(uint2 i)
        {
            return i;
        }

        internal sbyte2 psb(uint2 i)
        {
            return (sbyte2)i;
        }

        internal short2 psc(uint2 i)
        {
            return (short2)i;
        }

        internal int2 psd(uint2 i)
        {
            return (int2)i;
        }

        internal long2 pse(uint2 i)
        {
            return i;
        }

        internal float2 psf(uint2 i)
        {
            return i;
        }

        internal double2 psg(uint2 i)
        {
            return i;
        }

        internal uint3 psh(uint2 i)
        {
            return i;
        }

        internal uint4 psi(uint2 i)
        {
            return i;
        }

        internal byte2 psj(ulong2 i)
        {
            return (byte2)i;
        }

        internal ushort2 psk(ulong2 i)
        {
            return (ushort2)i;
        }

        internal uint2 psl(ulong2 i)
        {
            return (uint2)i;
        }

        internal ulong2 psm(ulong2 i)
        {
            return i;
        }

        internal sbyte2 psn(ulong2 i)
        {
            return (sbyte2)i;
        }

        internal short2 pso(ulong2 i)
        {
            return (short2)i;
        }

        internal int2 psp(ulong2 i)
        {
            return (int2)i;
        }

        internal long2 psq(ulong2 i)
        {
            return (long2)i;
        }

        internal float2 psr(ulong2 i)
        {
            return i;
        }

        internal double2 pss(ulong2 i)
        {
            return i;
        }

        internal ulong3 pst(ulong2 i)
        {
            return i;
        }

        internal ulong4 psu(ulong2 i)
        {
            return i;
        }

        /// <summary>
        /// Here the signed elements are converted to unsigned through the library's explicit
        /// operator, and negative elements do not map to equal values.
        /// </summary>
        internal byte2 psv(sbyte2 i)
        {
            return (byte2)i;
        }

        internal ushort2 psw(sbyte2 i)
        {
            return (ushort2)i;
        }

        internal uint2 psx(sbyte2 i)
        {
            return (uint2)i;
        }

        internal ulong2 psy(sbyte2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 psz(sbyte2 i)
        {
            return i;
        }

        internal short2 pta(sbyte2 i)
        {
            return i;
        }

        internal int2 ptb(sbyte2 i)
        {
            return i;
        }

        internal long2 ptc(sbyte2 i)
        {
            return i;
        }

        internal float2 ptd(sbyte2 i)
        {
            return i;
        }

        internal double2 pte(sbyte2 i)
        {
            return i;
        }

        internal sbyte3 ptf(sbyte2 i)
        {
            return i;
        }

        internal sbyte4 ptg(sbyte2 i)
        {
            return i;
        }

        internal byte2 pth(short2 i)
        {
            return (byte2)i;
        }

        internal ushort2 pti(short2 i)
        {
            return (ushort2)i;
        }

        internal uint2 ptj(short2 i)
        {
            return (uint2)i;
        }

        internal ulong2 ptk(short2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 ptl(short2 i)
        {
            return (sbyte2)i;
        }

        internal short2 ptm(short2 i)
        {
            return i;
        }

        internal int2 ptn(short2 i)
        {
            return i;
        }

        internal long2 pto(short2 i)
        {
            return i;
        }

        internal float2 ptp(short2 i)
        {
            return i;
        }

        internal double2 ptq(short2 i)
        {
            return i;
        }

        internal short3 ptr(short2 i)
        {
            return i;
        }

        internal short4 pts(short2 i)
        {
            return i;
        }

        internal byte2 ptt(int2 i)
        {
            return (byte2)i;
        }

        internal ushort2 ptu(int2 i)
        {
            return (ushort2)i;
        }

        internal uint2 ptv(int2 i)
        {
            return (uint2)i;
        }

        internal ulong2 ptw(int2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 ptx(int2 i)
        {
            return (sbyte2)i;
        }

        internal short2 pty(int2 i)
        {
            return (short2)i;
        }

        internal int2 ptz(int2 i)
        {
            return i;
        }

        internal long2 pua(int2 i)
        {
            return i;
        }

        internal float2 pub(int2 i)
        {
            return i;
        }

        internal double2 puc(int2 i)
        {
            return i;
        }

        internal int3 pud(int2 i)
        {
            return i;
        }

        internal int4 pue(int2 i)
        {
            return i;
        }

        internal byte2 puf(long2 i)
        {
            return (byte2)i;
        }

        internal ushort2 pug(long2 i)
        {
            return (ushort2)i;
        }

        internal uint2 puh(long2 i)
        {
            return (uint2)i;
        }

        internal ulong2 pui(long2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 puj(long2 i)
        {
            return (sbyte2)i;
        }

        internal short2 puk(long2 i)
        {
            return (short2)i;
        }

        internal int2 pul(long2 i)
        {
            return (int2)i;
        }

        internal long2 pum(long2 i)
        {
            return i;
        }

        internal float2 pun(long2 i)
        {
            return i;
        }

        internal double2 puo(long2 i)
        {
            return i;
        }

        internal long3 pup(long2 i)
        {
            return i;
        }

        internal long4 puq(long2 i)
        {
            return i;
        }

        /// <summary>
        /// Converting a fraction vector to an integer vector goes through the library's explicit
        /// operator. Each fractional element is not kept.
        /// </summary>
        internal byte2 pur(float2 i)
        {
            return (byte2)i;
        }

        internal ushort2 pus(float2 i)
        {
            return (ushort2)i;
        }

        internal uint2 put(float2 i)
        {
            return (uint2)i;
        }

        internal ulong2 puu(float2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 puv(float2 i)
        {
            return (sbyte2)i;
        }

        internal short2 puw(float2 i)
        {
            return (short2)i;
        }

        internal int2 pux(float2 i)
        {
            return (int2)i;
        }

        internal long2 puy(float2 i)
        {
            return (long2)i;
        }

        internal float2 puz(float2 i)
        {
            return i;
        }

        internal double2 pva(float2 i)
        {
            return i;
        }

        internal float3 pvb(float2 i)
        {
            return i;
        }

        internal float4 pvc(float2 i)
        {
            return i;
        }

        internal byte2 pvd(double2 i)
        {
            return (byte2)i;
        }

        internal ushort2 pve(double2 i)
        {
            return (ushort2)i;
        }

        internal uint2 pvf(double2 i)
        {
            return (uint2)i;
        }

        internal ulong2 pvg(double2 i)
        {
            return (ulong2)i;
        }

        internal sbyte2 pvh(double2 i)
        {
            return (sbyte2)i;
        }

        internal short2 pvi(double2 i)
        {
            return (short2)i;
        }

        internal int2 pvj(double2 i)
        {
            return (int2)i;
        }

        internal long2 pvk(double2 i)
        {
            return (long2)i;
        }

        /// <summary>
        /// Each double element narrows to a float, so elements can lose precision.
        /// </summary>
        internal float2 pvl(double2 i)
        {
            return (float2)i;
        }

        internal double2 pvm(double2 i)
        {
            return i;
        }

        internal double3 pvn(double2 i)
        {
            return i;
        }

        internal double4 pvo(double2 i)
        {
            return i;
        }

        /// <summary>
        /// This drops from three parts to two through an explicit operator, so the part that is
        /// removed is not kept.
        /// </summary>
        internal bool2 pvp(bool3 i)
        {
            return (bool2)i;
        }

        internal bool3 pvq(bool3 i)
        {
            return i;
        }

        internal bool4 pvr(bool3 i)
        {
            return i;
        }

        /// <summary>
        /// Going from three parts to two loses one part. Converting back later cannot restore it.
        /// </summary>
        internal byte2 pvs(byte3 i)
        {
            return (byte2)i;
        }

        internal byte3 pvt(byte3 i)
        {
            return i;
        }

        internal ushort3 pvu(byte3 i)
        {
            return i;
        }

        internal uint3 pvv(byte3 i)
        {
            return i;
        }

        internal ulong3 pvw(byte3 i)
        {
            return i;
        }

        internal sbyte3 pvx(byte3 i)
        {
            return (sbyte3)i;
        }

        internal short3 pvy(byte3 i)
        {
            return i;
        }

        internal int3 pvz(byte3 i)
        {
            return i;
        }

        internal long3 pwa(byte3 i)
        {
            return i;
        }

        internal float3 pwb(byte3 i)
        {
            return i;
        }

        internal double3 pwc(byte3 i)
        {
            return i;
        }

        internal byte4 pwd(byte3 i)
        {
            return i;
        }

        internal ushort2 pwe(ushort3 i)
        {
            return (ushort2)i;
        }

        /// <summary>
        /// This narrows both the element type and the value range through the library's explicit
        /// operator, so large elements do not keep their values.
        /// </summary>
        internal byte3 pwf(ushort3 i)
        {
            return (byte3)i;
        }

        internal ushort3 pwg(ushort3 i)
        {
            return i;
        }

        internal uint3 pwh(ushort3 i)
        {
            return i;
        }

        internal ulong3 pwi(ushort3 i)
        {
            return i;
        }

        internal sbyte3 pwj(ushort3 i)
        {
            return (sbyte3)i;
        }

        internal short3 pwk(ushort3 i)
        {
            return (short3)i;
        }

        internal int3 pwl(ushort3 i)
        {
            return i;
        }

        internal long3 pwm(ushort3 i)
        {
            return i;
        }

        internal float3 pwn(ushort3 i)
        {
            return i;
        }

        internal double3 pwo(ushort3 i)
        {
            return i;
        }

        internal ushort4 pwp(ushort3 i)
        {
            return i;
        }

        internal uint2 pwq(uint3 i)
        {
            return (uint2)i;
        }

        internal byte3 pwr(uint3 i)
        {
            return (byte3)i;
        }

        internal ushort3 pws(uint3 i)
        {
            return (ushort3)i;
        }

        internal uint3 pwt(uint3 i)
        {
            return i;
        }

        internal ulong3 pwu(uint3 i)
        {
            return i;
        }

        internal sbyte3 pwv(uint3 i)
        {
            return (sbyte3)i;
        }

        internal short3 pww(uint3 i)
        {
            return (short3)i;
        }

        internal int3 pwx(uint3 i)
        {
            return (int3)i;
        }

        internal long3 pwy(uint3 i)
        {
            return i;
        }

        internal float3 pwz(uint3 i)
        {
            return i;
        }

        internal double3 pxa(uint3 i)
        {
            return i;
        }

        internal uint4 pxb(uint3 i)
        {
            return i;
        }
    }
}
