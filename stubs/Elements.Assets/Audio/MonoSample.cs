// Replacement for Elements.Assets' MonoSample: one channel audio frame.
using System;
using System.Runtime.InteropServices;

namespace Elements.Assets
{
	[StructLayout(LayoutKind.Sequential)]
	public struct MonoSample : IAudioSample<MonoSample>
	{
		public float amplitude;

		public MonoSample(float amplitude)
		{
			this.amplitude = amplitude;
		}

		public static int ChannelCount => 1;

		public float this[int channel] => channel == 0 ? amplitude : throw new ArgumentOutOfRangeException(nameof(channel));

		public float Mono => amplitude;

		public float AbsoluteAmplitude => MathF.Abs(amplitude);

		public StereoSample ToStereo() => new StereoSample(amplitude, amplitude);

		public static MonoSample FromMono(float value) => new MonoSample(value);

		public static MonoSample FromStereo(in StereoSample sample) => new MonoSample((sample.left + sample.right) * 0.5f);

		public MonoSample Add(in MonoSample other) => new MonoSample(amplitude + other.amplitude);

		public MonoSample Multiply(float factor) => new MonoSample(amplitude * factor);

		public static MonoSample Lerp(in MonoSample a, in MonoSample b, float t) => new MonoSample(a.amplitude + (b.amplitude - a.amplitude) * t);

		public override string ToString() => amplitude.ToString();
	}
}
