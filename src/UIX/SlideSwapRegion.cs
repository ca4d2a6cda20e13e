/*
 * Makes a masked region whose content can be replaced with a sideways slide. Swap adds a new
 * "Content" child, tweens it in from one side, and tweens the previous content out the other side
 * before destroying it. It returns a UIBuilder for filling the new content.
 */
using System.CodeDom.Compiler;
using Elements.Core;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Utility" })]
public class SlideSwapRegion : Component
{
	public enum Slide
	{
		None,
		Left,
		Right
	}

	protected readonly SyncRef<RectTransform> _current;

	protected override void OnAttach()
	{
		base.OnAttach();
		// The mask clips content while it slides outside the region, and the Image gives the mask
		// its area.
		Slot.AttachComponent<Mask>();
		Slot.AttachComponent<Image>();
	}

	public UIBuilder Swap(Slide slide, float duration = 0.5f)
	{
		Slot slot = Slot.AddSlot("Content");
		RectTransform content = slot.AttachComponent<RectTransform>();
		RectTransform target = _current.Target;
		// Each content gets its own graphic chunk, so the old and new content are built
		// separately.
		slot.AttachComponent<GraphicChunkRoot>();
		switch (slide)
		{
		case Slide.Left:
			// Left: the new content starts one width to the right (x 1–2) and tweens to its
			// current anchors.
			content.AnchorMin.TweenFrom(new float2(1f, 0f), duration, CurvePreset.Sine);
			content.AnchorMax.TweenFrom(new float2(2f, 1f), duration, CurvePreset.Sine);
			if (target != null)
			{
				target.AnchorMin.TweenTo(new float2(-1f, 0f), duration, CurvePreset.Sine);
				// The old content is destroyed once its AnchorMax tween finishes.
				target.AnchorMax.TweenTo(new float2(0f, 1f), duration, CurvePreset.Sine, target.Slot.Destroy);
			}
			break;
		case Slide.Right:
			content.AnchorMin.TweenFrom(new float2(-1f, 0f), duration, CurvePreset.Sine);
			content.AnchorMax.TweenFrom(new float2(0f, 1f), duration, CurvePreset.Sine);
			if (target != null)
			{
				target.AnchorMin.TweenTo(new float2(1f, 0f), duration, CurvePreset.Sine);
				target.AnchorMax.TweenTo(new float2(2f, 1f), duration, CurvePreset.Sine, target.Slot.Destroy);
			}
			break;
		case Slide.None:
			// With no slide, the old content goes at once and the new content appears in place.
			target?.Slot?.Destroy();
			break;
		}
		_current.Target = content;
		return new UIBuilder(content);
	}
}
