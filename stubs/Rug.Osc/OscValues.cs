// Replacement for Rug.Osc's argument value types: OSC nil, RGBA color, time tag and symbol.
using System;

namespace Rug.Osc;

/// <summary>
/// The OSC nil argument ('N'). There is one instance.
/// </summary>
public sealed class OscNull
{
	public static readonly OscNull Value = new OscNull();

	private OscNull()
	{
	}

	public override string ToString() => "null";
}

/// <summary>
/// The OSC 32-bit RGBA color argument ('r'), one byte per channel.
/// </summary>
public readonly struct OscColor
{
	public readonly byte R;

	public readonly byte G;

	public readonly byte B;

	public readonly byte A;

	public OscColor(byte r, byte g, byte b, byte a)
	{
		R = r;
		G = g;
		B = b;
		A = a;
	}

	public override string ToString() => $"RGBA({R}, {G}, {B}, {A})";
}

/// <summary>
/// The OSC symbol argument ('S'): a string kept apart from ordinary strings.
/// </summary>
public readonly struct OscSymbol
{
	public readonly string Value;

	public OscSymbol(string value)
	{
		Value = value;
	}

	public override string ToString() => Value;
}

/// <summary>
/// An OSC time tag ('t'): a 64-bit NTP time stamp, whole seconds since 1900-01-01 UTC in the high
/// 32 bits and the fraction of a second in the low 32 bits. The value 1 means "immediately".
/// </summary>
public readonly struct OscTimeTag
{
	private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public readonly ulong Value;

	public OscTimeTag(ulong value)
	{
		Value = value;
	}

	public static OscTimeTag FromDataTime(DateTime time)
	{
		TimeSpan sinceEpoch = time.ToUniversalTime() - Epoch;
		ulong seconds = (ulong)(sinceEpoch.Ticks / TimeSpan.TicksPerSecond);
		ulong fraction = (ulong)(sinceEpoch.Ticks % TimeSpan.TicksPerSecond) * 0x1_0000_0000UL / TimeSpan.TicksPerSecond;
		return new OscTimeTag((seconds << 32) | fraction);
	}

	/// <summary>
	/// The time stamp as a UTC DateTime, to the nearest tick.
	/// </summary>
	public DateTime ToDataTime()
	{
		ulong seconds = Value >> 32;
		ulong fraction = Value & 0xFFFF_FFFFUL;
		long ticks = (long)seconds * TimeSpan.TicksPerSecond + (long)((fraction * TimeSpan.TicksPerSecond + 0x8000_0000UL) >> 32);
		return Epoch.AddTicks(ticks);
	}

	public override string ToString() => ToDataTime().ToString("o");
}
