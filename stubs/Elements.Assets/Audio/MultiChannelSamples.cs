// Replacement for Elements.Assets' multi channel sample types: QuadSample, Surround51Sample, Surround71Sample (channels in the WAVE order: front left, front right, center, low frequency, rear left, rear right, side left, side right).
using System;
using System.Runtime.InteropServices;

namespace Elements.Assets
{
	[StructLayout(LayoutKind.Sequential)]
	public struct QuadSample : IAudioSample<QuadSample>
	{
		public float frontLeft;
		public float frontRight;
		public float rearLeft;
		public float rearRight;

		public QuadSample(float frontLeft, float frontRight, float rearLeft, float rearRight)
		{
			this.frontLeft = frontLeft;
			this.frontRight = frontRight;
			this.rearLeft = rearLeft;
			this.rearRight = rearRight;
		}

		public static int ChannelCount => 4;

		public float this[int channel] => channel switch
		{
			0 => frontLeft,
			1 => frontRight,
			2 => rearLeft,
			3 => rearRight,
			_ => throw new ArgumentOutOfRangeException(nameof(channel))
		};

		public float Mono => (frontLeft + frontRight + rearLeft + rearRight) * 0.25f;

		public float AbsoluteAmplitude => MathF.Max(MathF.Max(MathF.Abs(frontLeft), MathF.Abs(frontRight)), MathF.Max(MathF.Abs(rearLeft), MathF.Abs(rearRight)));

		public StereoSample ToStereo() => new StereoSample((frontLeft + rearLeft) * 0.5f, (frontRight + rearRight) * 0.5f);

		public static QuadSample FromMono(float value) => new QuadSample(value, value, value, value);

		public static QuadSample FromStereo(in StereoSample s) => new QuadSample(s.left, s.right, s.left, s.right);

		public QuadSample Add(in QuadSample o) => new QuadSample(frontLeft + o.frontLeft, frontRight + o.frontRight, rearLeft + o.rearLeft, rearRight + o.rearRight);

		public QuadSample Multiply(float f) => new QuadSample(frontLeft * f, frontRight * f, rearLeft * f, rearRight * f);

		public static QuadSample Lerp(in QuadSample a, in QuadSample b, float t) => a.Add(b.Add(a.Multiply(-1f)).Multiply(t));
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct Surround51Sample : IAudioSample<Surround51Sample>
	{
		public float frontLeft;
		public float frontRight;
		public float center;
		public float lowFrequency;
		public float rearLeft;
		public float rearRight;

		public Surround51Sample(float frontLeft, float frontRight, float center, float lowFrequency, float rearLeft, float rearRight)
		{
			this.frontLeft = frontLeft;
			this.frontRight = frontRight;
			this.center = center;
			this.lowFrequency = lowFrequency;
			this.rearLeft = rearLeft;
			this.rearRight = rearRight;
		}

		public static int ChannelCount => 6;

		public float this[int channel] => channel switch
		{
			0 => frontLeft,
			1 => frontRight,
			2 => center,
			3 => lowFrequency,
			4 => rearLeft,
			5 => rearRight,
			_ => throw new ArgumentOutOfRangeException(nameof(channel))
		};

		public float Mono => (frontLeft + frontRight + center + lowFrequency + rearLeft + rearRight) / 6f;

		public float AbsoluteAmplitude
		{
			get
			{
				float max = 0f;
				for (int i = 0; i < 6; i++)
				{
					max = MathF.Max(max, MathF.Abs(this[i]));
				}
				return max;
			}
		}

		public StereoSample ToStereo()
		{
			float shared = (center + lowFrequency) * 0.5f;
			return new StereoSample((frontLeft + rearLeft + shared) / 3f, (frontRight + rearRight + shared) / 3f);
		}

		public static Surround51Sample FromMono(float v) => new Surround51Sample(v, v, v, v, v, v);

		public static Surround51Sample FromStereo(in StereoSample s) => new Surround51Sample(s.left, s.right, (s.left + s.right) * 0.5f, (s.left + s.right) * 0.5f, s.left, s.right);

		public Surround51Sample Add(in Surround51Sample o) => new Surround51Sample(frontLeft + o.frontLeft, frontRight + o.frontRight, center + o.center, lowFrequency + o.lowFrequency, rearLeft + o.rearLeft, rearRight + o.rearRight);

		public Surround51Sample Multiply(float f) => new Surround51Sample(frontLeft * f, frontRight * f, center * f, lowFrequency * f, rearLeft * f, rearRight * f);

		public static Surround51Sample Lerp(in Surround51Sample a, in Surround51Sample b, float t) => a.Add(b.Add(a.Multiply(-1f)).Multiply(t));
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct Surround71Sample : IAudioSample<Surround71Sample>
	{
		public float frontLeft;
		public float frontRight;
		public float center;
		public float lowFrequency;
		public float rearLeft;
		public float rearRight;
		public float sideLeft;
		public float sideRight;

		public Surround71Sample(float frontLeft, float frontRight, float center, float lowFrequency, float rearLeft, float rearRight, float sideLeft, float sideRight)
		{
			this.frontLeft = frontLeft;
			this.frontRight = frontRight;
			this.center = center;
			this.lowFrequency = lowFrequency;
			this.rearLeft = rearLeft;
			this.rearRight = rearRight;
			this.sideLeft = sideLeft;
			this.sideRight = sideRight;
		}

		public static int ChannelCount => 8;

		public float this[int channel] => channel switch
		{
			0 => frontLeft,
			1 => frontRight,
			2 => center,
			3 => lowFrequency,
			4 => rearLeft,
			5 => rearRight,
			6 => sideLeft,
			7 => sideRight,
			_ => throw new ArgumentOutOfRangeException(nameof(channel))
		};

		public float Mono => (frontLeft + frontRight + center + lowFrequency + rearLeft + rearRight + sideLeft + sideRight) * 0.125f;

		public float AbsoluteAmplitude
		{
			get
			{
				float max = 0f;
				for (int i = 0; i < 8; i++)
				{
					max = MathF.Max(max, MathF.Abs(this[i]));
				}
				return max;
			}
		}

		public StereoSample ToStereo()
		{
			float shared = (center + lowFrequency) * 0.5f;
			return new StereoSample((frontLeft + rearLeft + sideLeft + shared) * 0.25f, (frontRight + rearRight + sideRight + shared) * 0.25f);
		}

		public static Surround71Sample FromMono(float v) => new Surround71Sample(v, v, v, v, v, v, v, v);

		public static Surround71Sample FromStereo(in StereoSample s) => new Surround71Sample(s.left, s.right, (s.left + s.right) * 0.5f, (s.left + s.right) * 0.5f, s.left, s.right, s.left, s.right);

		public Surround71Sample Add(in Surround71Sample o) => new Surround71Sample(frontLeft + o.frontLeft, frontRight + o.frontRight, center + o.center, lowFrequency + o.lowFrequency, rearLeft + o.rearLeft, rearRight + o.rearRight, sideLeft + o.sideLeft, sideRight + o.sideRight);

		public Surround71Sample Multiply(float f) => new Surround71Sample(frontLeft * f, frontRight * f, center * f, lowFrequency * f, rearLeft * f, rearRight * f, sideLeft * f, sideRight * f);

		public static Surround71Sample Lerp(in Surround71Sample a, in Surround71Sample b, float t) => a.Add(b.Add(a.Multiply(-1f)).Multiply(t));
	}
}
