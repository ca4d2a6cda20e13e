// Stands in for the POpusCodec library's Opus class: reports the version of the codec that does
// the work, Concentus (a managed Opus).
using System;
using Concentus;

namespace POpusCodec;

public static class Opus
{
	private static readonly Lazy<string> _version = new Lazy<string>(() => OpusCodecFactory.CreateDecoder(48000, 1).GetVersionString());

	/// <summary>
	/// Version string of the Opus implementation in use.
	/// </summary>
	public static string Version => _version.Value;
}
