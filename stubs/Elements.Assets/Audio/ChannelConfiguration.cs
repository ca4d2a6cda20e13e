// Replacement for Elements.Assets' ChannelConfiguration and ChannelHelper: the channel layouts of audio (each value is its channel count).
using System;

namespace Elements.Assets
{
	public enum ChannelConfiguration
	{
		Mono = 1,
		Stereo = 2,
		Quad = 4,
		Surround51 = 6,
		Surround71 = 8
	}

	public static class ChannelHelper
	{
		public static ChannelConfiguration FromChannelCount(int channels)
		{
			if (!Enum.IsDefined(typeof(ChannelConfiguration), channels))
			{
				throw new ArgumentException("Unsupported channel count: " + channels);
			}
			return (ChannelConfiguration)channels;
		}

		public static int ChannelCount(this ChannelConfiguration configuration) => (int)configuration;
	}
}
