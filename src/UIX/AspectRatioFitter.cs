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
		// Marks dirty on every pass, without checking whether AspectRatio changed.
		rect.MarkChangeDirty();
	}

	public override Rect OnPostComputeSelfRect()
	{
		Rect localComputeRect = RectTransform.LocalComputeRect;
		float num = localComputeRect.height * _aspectRatio;
		// A rect that is too wide keeps its height and narrows, and the spare width is split by
		// the pivot. For example, 200×100 at ratio 1 with pivot 0.5 gives width 100 at x + 50.
		if (num < localComputeRect.width)
		{
			float num2 = localComputeRect.width - num;
			float num3 = RectTransform.ComputePivot.x * num2;
			return new Rect(localComputeRect.x + num3, localComputeRect.y, num, localComputeRect.height);
		}
		float num4 = localComputeRect.width / _aspectRatio;
		float num5 = localComputeRect.height - num4;
		float num6 = RectTransform.ComputePivot.y * num5;
		return new Rect(localComputeRect.x, localComputeRect.y + num6, localComputeRect.width, num4);
	}
}
