using System.Threading.Tasks;
using Elements.Assets;

namespace FenrefenEngine;

/// <summary>
/// An audio clip loaded from a URL: streamed or decoded as <see cref="LoadMode"/> says, at its own
/// sample rate or the audio system's.
/// </summary>
[Category(new string[] { "Assets" })]
public class StaticAudioClip : StaticAssetProvider<AudioClip, DummyMetadata, AudioClipVariantDescriptor>
{
	public readonly Sync<AudioLoadMode> LoadMode;

	public readonly Sync<SampleRateMode> SampleRateMode;

	public override EngineAssetClass AssetClass => EngineAssetClass.Audio;

	protected override bool FetchMetadata => false;

	/// <summary>
	/// A new descriptor only when the load settings changed; null keeps the current one.
	/// </summary>
	protected override ValueTask<AudioClipVariantDescriptor> UpdateVariantDescriptor(DummyMetadata metadata, AudioClipVariantDescriptor descriptor)
	{
		if (descriptor != null && descriptor.LoadMode == LoadMode.Value && descriptor.SampleRateMode == SampleRateMode.Value)
		{
			return new ValueTask<AudioClipVariantDescriptor>((AudioClipVariantDescriptor)null);
		}
		return new ValueTask<AudioClipVariantDescriptor>(new AudioClipVariantDescriptor(LoadMode.Value, SampleRateMode.Value));
	}
}
