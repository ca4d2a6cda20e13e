using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// Shows a progress from 0 to 1 by driving the right anchor of a target rect.
/// </summary>
[Category(new string[] { "UIX/Graphics" })]
public class ProgressBar : UIComponent
{
	public readonly Sync<float> Progress;

	protected readonly FieldDrive<float2> _anchorMax;

	/// <summary>
	/// The rect that fills up; it should start out spanning the whole bar.
	/// </summary>
	public void SetTarget(RectTransform rect)
	{
		_anchorMax.Target = rect.AnchorMax;
		MarkChangeDirty();
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (_anchorMax.IsLinkValid)
		{
			_anchorMax.Target.Value = new float2(MathX.Clamp01(Progress.Value), 1f);
		}
	}
}
