/*
 * Configures the native texture sheet animator with the grid size, cycle count, animation type and
 * row options. The grid and row index are sanitised before they reach the native module.
 */
using PhotonDust;
using FenrefenEngine;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class TextureSheetAnimator : ParticleSystemModule<global::PhotonDust.TextureSheetAnimator>
{
	public readonly Sync<int2> TileGridSize;

	public readonly Sync<float> AnimationCycleCount;

	public readonly Sync<TextureSheetAnimationType> AnimationType;

	public readonly Sync<int> RowIndex;

	public readonly Sync<bool> UseRandomRow;

	public readonly Sync<bool> StartWithRandomOffset;

	protected override void OnAwake()
	{
		base.OnAwake();
		TileGridSize.Value = int2.One;
		AnimationCycleCount.Value = 1f;
		AnimationType.Value = TextureSheetAnimationType.WholeSheet;
		RowIndex.Value = 0;
		UseRandomRow.Value = true;
		StartWithRandomOffset.Value = false;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.TextureSheetAnimator> manager)
	{
		// Each grid axis is raised to at least 1, so a zero or negative size never reaches the
		// native module; for example, (0, 4) becomes (1, 4).
		manager.NativeModule.TileGridSize = MathX.Max(1, (int2)TileGridSize);
		manager.NativeModule.AnimationCycleCount = AnimationCycleCount;
		manager.NativeModule.AnimationType = AnimationType;
		// The row is clamped against the grid height already stored on the native module, so this
		// line must come after TileGridSize is set; for example, a row of 5 with a height of 2
		// becomes 2.
		manager.NativeModule.RowIndex = MathX.Clamp(RowIndex, 0, manager.NativeModule.TileGridSize.y);
		manager.NativeModule.UseRandomRow = UseRandomRow;
		manager.NativeModule.StartWithRandomOffset = StartWithRandomOffset;
	}
}
