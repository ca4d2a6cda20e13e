using Elements.Core;

namespace FenrefenEngine;

public partial class MultiChannelSimplexTexture3D
{
	/// <summary>
	/// The channel's noise at the point, raised to its exponent and mapped from 0..1 onto its
	/// minimum to maximum.
	/// </summary>
	private static float SampleChannel(float3 uvw, ChannelConfiguration channel)
	{
		float noise = SimplexTexture3D.SampleNoise(uvw * channel.scale + channel.offset, channel.use4D, channel.woff);
		return MathX.Lerp(channel.min, channel.max, MathX.Pow(noise, channel.exp));
	}
}
