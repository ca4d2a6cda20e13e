/*
 * Publishes size, alpha, length and playback engine of a referenced video texture, recomputed in
 * OnChanges on asset updates, and adapts data saved at an older type version when it loads.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Utility" })]
public class VideoTextureAssetMetadata: Component
{
	public readonly AssetRef<VideoTexture> Texture;

	public readonly RawOutput<int2> Size;

	public readonly RawOutput<int> Width;

	public readonly RawOutput<int> Height;

	public readonly RawOutput<bool> HasAlpha;

	public readonly RawOutput<double> Length;

	public readonly RawOutput<string> PlaybackEngine;

	public override int Version => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		Texture.ListenToAssetUpdates = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Sizes and length read -1 while there is no texture, which sets them apart from a real
		// empty one.
		VideoTexture texture = Texture.Asset;
		int2 size = texture?.Size ?? new int2(-1, -1);
		Size.Value = size;
		Width.Value = size.x;
		Height.Value = size.y;
		HasAlpha.Value = texture?.HasAlpha ?? false;
		Length.Value = texture?.Length ?? (-1.0);
		// PlaybackEngine is null when there is no texture, and HasAlpha is false.
		PlaybackEngine.Value = texture?.PlaybackEngine;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// For data saved at type version 0, once loading completes, references that pointed at
		// Length are redirected to a new float field, and a DoubleToFloatCopy feeds that field
		// from Length, so those consumers keep receiving the value as a float.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			control.OnLoaded(this, delegate
			{
				ValueField<float> valueField = base.Slot.AttachComponent<ValueField<float>>();
				base.World.ReplaceReferenceTargets(Length, valueField.Value);
				DoubleToFloatCopy doubleToFloatCopy = base.Slot.AttachComponent<DoubleToFloatCopy>();
				doubleToFloatCopy.Source.Target = Length;
				doubleToFloatCopy.Target.Target = valueField.Value;
			});
		}
	}
}
