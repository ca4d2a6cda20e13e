// Replacement for Elements.Assets' StereoSample: two channel (left, right) audio frame.
using System;
using System.Runtime.InteropServices;

namespace Elements.Assets
{
	[StructLayout(LayoutKind.Sequential)]
	public struct StereoSample : IAudioSample<StereoSample>
	{
		public float left;
		public float right;

		public StereoSample(float left, float right)
		{
			this.left = left;
			this.right = right;
		}

		public static int ChannelCount => 2;

		public float this[int channel] => channel switch
		{
			0 => left,
			1 => right,
			_ => throw new ArgumentOutOfRangeException(nameof(channel))
		};

		public float Mono => (left + right) * 0.5f;

		public float AbsoluteAmplitude => MathF.Max(MathF.Abs(left), MathF.Abs(right));

		public StereoSample ToStereo() => this;

		public static StereoSample FromMono(float value) => new StereoSample(value, value);

		public static StereoSample FromStereo(in StereoSample sample) => sample;

		public StereoSample Add(in StereoSample other) => new StereoSample(left + other.left, right + other.right);

		public StereoSample Multiply(float factor) => new StereoSample(left * factor, right * factor);

		public static StereoSample Lerp(in StereoSample a, in StereoSample b, float t) => new StereoSample(a.left + (b.left - a.left) * t, a.right + (b.right - a.right) * t);

		public override string ToString() => $"[{left}; {right}]";
	}
}
