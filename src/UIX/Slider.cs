using System;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// A value between Min and Max set by pressing or dragging along the element's width. The fill
/// rect, when set, is driven to cover the part up to the value.
/// </summary>
[Category(new string[] { "UIX/Interaction" })]
public class Slider<T> : InteractionElement
{
	public readonly Sync<T> Value;

	public readonly Sync<T> Min;

	public readonly Sync<T> Max;

	/// <summary>
	/// A float or double value snaps to whole numbers.
	/// </summary>
	public readonly Sync<bool> Integers;

	public readonly SyncRef<RectTransform> FillRect;

	protected readonly FieldDrive<float2> _fillAnchor;

	public float NormalizedValue => MathX.Clamp01(Coder<T>.InverseLerp(Min.Value, Max.Value, Value.Value));

	protected override void OnAwake()
	{
		base.OnAwake();
		PassThroughHorizontalMovement.Value = false;
		PassThroughVerticalMovement.Value = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		RectTransform fill = FillRect.Target;
		if (fill != null && _fillAnchor.Target != fill.AnchorMax)
		{
			_fillAnchor.Target = fill.AnchorMax;
		}
		if (_fillAnchor.IsLinkValid)
		{
			_fillAnchor.Target.Value = new float2(NormalizedValue, 1f);
		}
	}

	/// <summary>
	/// Sets the value from a point given as a fraction of the width.
	/// </summary>
	public void SetNormalizedValue(float normalized)
	{
		T value = Coder<T>.Lerp(Min.Value, Max.Value, MathX.Clamp01(normalized));
		if (Integers.Value)
		{
			if (value is float f)
			{
				value = (T)(object)MathX.Round(f);
			}
			else if (value is double d)
			{
				value = (T)(object)Math.Round(d);
			}
		}
		Value.Value = value;
	}

	protected override void OnPressed(ButtonEventData eventData)
	{
		SetNormalizedValue(eventData.normalizedPressPoint.x);
	}

	protected override void OnPressing(ButtonEventData eventData)
	{
		SetNormalizedValue(eventData.normalizedPressPoint.x);
	}

	protected override void OnReleased(ButtonEventData eventData)
	{
	}

	protected override void OnHoverEnter(ButtonEventData eventData)
	{
	}

	protected override void OnHoverStay(ButtonEventData eventData)
	{
	}

	protected override void OnHoverLeave(ButtonEventData eventData)
	{
	}
}
