/*
 * Blends this RectTransform's computed rect toward another rect's by Lerp. PrepareCompute takes
 * snapshots of the settings, and OnPostComputeSelfRect uses them to return the blended local rect.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Utility" })]
public class RectTransformLerp : UIController
{
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Lerp;

	public readonly SyncRef<RectTransform> SourceRect;

	private float _lerp;

	private RectTransform _sourceRect;

	public override void PrepareCompute()
	{
		// Snapshots taken here are read later during the rect computation instead of the synced
		// fields.
		_lerp = Lerp;
		_sourceRect = SourceRect.Target;
	}

	private void OnComputeRectChanged(RectTransform obj)
	{
		if (!IsDisposed && !(RectTransform == null))
		{
			RectTransform.MarkComputeRectChangedAndPropagate();
		}
	}

	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}

	public override Rect OnPostComputeSelfRect()
	{
		Rect localComputeRect = RectTransform.LocalComputeRect;
		if (_sourceRect == null)
		{
			return localComputeRect;
		}
		// The source can move on its own, so this rect is flagged to be recomputed.
		RectTransform.Canvas.MarkForAutoInvalidation(RectTransform);
		Rect rect = _sourceRect.ComputeGlobalComputeRect();
		rect = RectTransform.GlobalComputeRectToLocal(rect);
		// Example: Lerp 0 keeps this rect, 1 matches the source exactly, and 0.5 lands halfway.
		return Rect.Lerp(localComputeRect, rect, _lerp);
	}
}
