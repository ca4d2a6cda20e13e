/*
 * Translates a legacy particle animation enum into a texture-sheet animation type on a driven
 * field. It also drives an enabled flag from whether a linked tile grid has more than one tile
 * along either axis.
 */
using PhotonDust;
using System;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

[Category(new string[]{ "Rendering/Particle System/Legacy Adapters" })]
public class LegacyAnimationTypeAdapter : Component
{
	public readonly Sync<LegacyParticleAnimationType> Source;

	public readonly FieldDrive<TextureSheetAnimationType> Target;

	public readonly RelayRef<IValue<int2>> AnimationTiles;

	public readonly FieldDrive<bool> AnimationEnabled;

	public override int Version => 1;

	protected override void OnChanges()
	{
		base.OnChanges();
		if (Target.IsLinkValid)
		{
			switch (Source.Value)
			{
			case LegacyParticleAnimationType.WholeSheet:
				Target.Target.Value = TextureSheetAnimationType.WholeSheet;
				break;
			case LegacyParticleAnimationType.SingleRow:
				Target.Target.Value = TextureSheetAnimationType.SingleRow;
				break;
			default:
				Target.Target.Value = (TextureSheetAnimationType)(-1);
				break;
			}
		}
		if (AnimationEnabled.IsLinkValid && AnimationTiles.Target != null)
		{
			// Comparison is per component: tiles (1,4) give (false,true), so Any is true and
			// animation is on, while (1,1) turns it off.
			AnimationEnabled.Target.Value = (AnimationTiles.Target.Value > 1).Any();
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// For data saved at version 0, the tile and enabled links are set after loading completes,
		// taken from the nearest TextureSheetAnimator above the driven field.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			control.OnLoaded(this, delegate
			{
				TextureSheetAnimator textureSheetAnimator = Target.Target?.FindNearestParent<TextureSheetAnimator>();
				if (textureSheetAnimator != null)
				{
					AnimationTiles.Target = textureSheetAnimator.TileGridSize;
					AnimationEnabled.Target = textureSheetAnimator.EnabledField;
				}
			});
		}
	}
}
