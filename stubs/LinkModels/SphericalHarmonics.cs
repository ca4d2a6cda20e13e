// Replacement for the external link library's spherical harmonics values: the coefficients of order
// L, each a typed value of the same coefficient type. Generated: every type follows the same
// pattern.
using System.Text.Json.Serialization;

namespace ResoniteLink;

public class SphericalHarmonicsL1
{
	[JsonPropertyName("sh0")]
	public Data SH0 { get; set; }

	[JsonPropertyName("sh1")]
	public Data SH1 { get; set; }

	[JsonPropertyName("sh2")]
	public Data SH2 { get; set; }

	[JsonPropertyName("sh3")]
	public Data SH3 { get; set; }
}

public class SphericalHarmonicsL2
{
	[JsonPropertyName("sh0")]
	public Data SH0 { get; set; }

	[JsonPropertyName("sh1")]
	public Data SH1 { get; set; }

	[JsonPropertyName("sh2")]
	public Data SH2 { get; set; }

	[JsonPropertyName("sh3")]
	public Data SH3 { get; set; }

	[JsonPropertyName("sh4")]
	public Data SH4 { get; set; }

	[JsonPropertyName("sh5")]
	public Data SH5 { get; set; }

	[JsonPropertyName("sh6")]
	public Data SH6 { get; set; }

	[JsonPropertyName("sh7")]
	public Data SH7 { get; set; }

	[JsonPropertyName("sh8")]
	public Data SH8 { get; set; }
}

public class SphericalHarmonicsL3
{
	[JsonPropertyName("sh0")]
	public Data SH0 { get; set; }

	[JsonPropertyName("sh1")]
	public Data SH1 { get; set; }

	[JsonPropertyName("sh2")]
	public Data SH2 { get; set; }

	[JsonPropertyName("sh3")]
	public Data SH3 { get; set; }

	[JsonPropertyName("sh4")]
	public Data SH4 { get; set; }

	[JsonPropertyName("sh5")]
	public Data SH5 { get; set; }

	[JsonPropertyName("sh6")]
	public Data SH6 { get; set; }

	[JsonPropertyName("sh7")]
	public Data SH7 { get; set; }

	[JsonPropertyName("sh8")]
	public Data SH8 { get; set; }

	[JsonPropertyName("sh9")]
	public Data SH9 { get; set; }

	[JsonPropertyName("sh10")]
	public Data SH10 { get; set; }

	[JsonPropertyName("sh11")]
	public Data SH11 { get; set; }

	[JsonPropertyName("sh12")]
	public Data SH12 { get; set; }

	[JsonPropertyName("sh13")]
	public Data SH13 { get; set; }

	[JsonPropertyName("sh14")]
	public Data SH14 { get; set; }

	[JsonPropertyName("sh15")]
	public Data SH15 { get; set; }
}

public class SphericalHarmonicsL4
{
	[JsonPropertyName("sh0")]
	public Data SH0 { get; set; }

	[JsonPropertyName("sh1")]
	public Data SH1 { get; set; }

	[JsonPropertyName("sh2")]
	public Data SH2 { get; set; }

	[JsonPropertyName("sh3")]
	public Data SH3 { get; set; }

	[JsonPropertyName("sh4")]
	public Data SH4 { get; set; }

	[JsonPropertyName("sh5")]
	public Data SH5 { get; set; }

	[JsonPropertyName("sh6")]
	public Data SH6 { get; set; }

	[JsonPropertyName("sh7")]
	public Data SH7 { get; set; }

	[JsonPropertyName("sh8")]
	public Data SH8 { get; set; }

	[JsonPropertyName("sh9")]
	public Data SH9 { get; set; }

	[JsonPropertyName("sh10")]
	public Data SH10 { get; set; }

	[JsonPropertyName("sh11")]
	public Data SH11 { get; set; }

	[JsonPropertyName("sh12")]
	public Data SH12 { get; set; }

	[JsonPropertyName("sh13")]
	public Data SH13 { get; set; }

	[JsonPropertyName("sh14")]
	public Data SH14 { get; set; }

	[JsonPropertyName("sh15")]
	public Data SH15 { get; set; }

	[JsonPropertyName("sh16")]
	public Data SH16 { get; set; }

	[JsonPropertyName("sh17")]
	public Data SH17 { get; set; }

	[JsonPropertyName("sh18")]
	public Data SH18 { get; set; }

	[JsonPropertyName("sh19")]
	public Data SH19 { get; set; }

	[JsonPropertyName("sh20")]
	public Data SH20 { get; set; }

	[JsonPropertyName("sh21")]
	public Data SH21 { get; set; }

	[JsonPropertyName("sh22")]
	public Data SH22 { get; set; }

	[JsonPropertyName("sh23")]
	public Data SH23 { get; set; }

	[JsonPropertyName("sh24")]
	public Data SH24 { get; set; }
}
