// Replacement for Elements.Assets' IAudioSample<S>: what every audio sample type (one frame of one or more channels) offers generic audio code.
namespace Elements.Assets
{
	/// <summary>
	/// One frame of audio: a value per channel. Layouts convert into each other through mono (the
	/// average) or stereo (left and right sides).
	/// </summary>
	public interface IAudioSample<S> where S : unmanaged, IAudioSample<S>
	{
		static abstract int ChannelCount { get; }

		/// <summary>The value of one channel.</summary>
		float this[int channel] { get; }

		/// <summary>The average of the channels.</summary>
		float Mono { get; }

		/// <summary>The largest absolute value of the channels.</summary>
		float AbsoluteAmplitude { get; }

		/// <summary>Left side channels into left, right side into right, centered ones into both.</summary>
		StereoSample ToStereo();

		static abstract S FromMono(float value);

		static abstract S FromStereo(in StereoSample sample);

		S Add(in S other);

		S Multiply(float factor);

		static abstract S Lerp(in S a, in S b, float t);
	}
}
