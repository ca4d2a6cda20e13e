/*
 * Shrinks its own rect to the largest rect of the set width-to-height ratio that fits inside it,
 * placing the spare space according to the pivot.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine.UIX;

[Category("UIX/Layout")]
[OldTypeName("FenrefenEngine.UI.AspectRatioFitter", null)]
public class AspectRatioFitter : UIController
{
	public readonly Sync<float> AspectRatio;

	private float _aspectRatio;

	protected override void OnAwake()
	{
		base.OnAwake();
		AspectRatio.Value = 1f;
	}

	public override void PrepareCompute()
	{
		_aspectRatio = AspectRatio;
	}

	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}

	public override Rect OnPostComputeSelfRect()
	{
		Rect localComputeRect = RectTransform.LocalComputeRect;
		float fittedWidth = localComputeRect.height * _aspectRatio;
		// A 200 by 100 rect at ratio 1 gives width 100, and a pivot x of 0.5 moves it 50 right; a
		// 100 by 200 rect fails this test and gets height 100 instead.
		if (fittedWidth < localComputeRect.width)
		{
			float spareWidth = localComputeRect.width - fittedWidth;
			float offsetX = RectTransform.ComputePivot.x * spareWidth;
			return new Rect(localComputeRect.x + offsetX, localComputeRect.y, fittedWidth, localComputeRect.height);
		}
		float fittedHeight = localComputeRect.width / _aspectRatio;
		float spareHeight = localComputeRect.height - fittedHeight;
		float offsetY = RectTransform.ComputePivot.y * spareHeight;
		return new Rect(localComputeRect.x, localComputeRect.y + offsetY, localComputeRect.width, fittedHeight);
	}
}
