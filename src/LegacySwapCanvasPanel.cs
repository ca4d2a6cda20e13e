/*
 * Shows one content page at a time inside a masked container on the canvas and swaps pages with a
 * horizontal slide. OnAttach builds the container through the overridable SetupContainer and adds
 * a Mask and an Image. SwapPanel adds a new "Content" page and tweens it in from one side. The
 * previous page in _currentPanel tweens out the other side and is destroyed when its tween ends,
 * or at once for Slide.None. The new page becomes current and comes back as a UIBuilder.
 */
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Hidden")]
[OldTypeHash(-3742906288285612710L)]
public class LegacySwapCanvasPanel : LegacyCanvasPanel
{
  protected readonly SyncRef<RectTransform> _currentPanel;
  protected readonly SyncRef<Slot> _container;

  public UIBuilder SwapPanel(LegacySwapCanvasPanel.Slide slide, float duration = 0.5f)
  {
    RectTransform component = this._container.Target.AddSlot("Content").AttachComponent<RectTransform>();
    switch (slide)
    {
      case LegacySwapCanvasPanel.Slide.Left:
        // With a canvas width of 800, Left starts the new page offset by +800 and the old page
        // moves to -800, so content slides leftward; Right mirrors this.
        component.OffsetMin.TweenFrom<Elements.Core.float2>(new Elements.Core.float2(this.CanvasSize.x, 0.0f), duration);
        component.OffsetMax.TweenFrom<Elements.Core.float2>(new Elements.Core.float2(this.CanvasSize.x, 0.0f), duration);
        if (this._currentPanel.Target != null)
        {
          this._currentPanel.Target.OffsetMin.TweenTo<Elements.Core.float2>(new Elements.Core.float2(-this.CanvasSize.x, 0.0f), duration);
          this._currentPanel.Target.OffsetMax.TweenTo<Elements.Core.float2>(new Elements.Core.float2(-this.CanvasSize.x, 0.0f), duration, CurvePreset.Sine, new System.Action(this._currentPanel.Target.Slot.Destroy));
          break;
        }
        break;
      case LegacySwapCanvasPanel.Slide.Right:
        component.OffsetMin.TweenFrom<Elements.Core.float2>(new Elements.Core.float2(-this.CanvasSize.x, 0.0f), duration);
        component.OffsetMax.TweenFrom<Elements.Core.float2>(new Elements.Core.float2(-this.CanvasSize.x, 0.0f), duration);
        if (this._currentPanel.Target != null)
        {
          this._currentPanel.Target.OffsetMin.TweenTo<Elements.Core.float2>(new Elements.Core.float2(this.CanvasSize.x, 0.0f), duration);
          this._currentPanel.Target.OffsetMax.TweenTo<Elements.Core.float2>(new Elements.Core.float2(this.CanvasSize.x, 0.0f), duration, CurvePreset.Sine, new System.Action(this._currentPanel.Target.Slot.Destroy));
          break;
        }
        break;
      case LegacySwapCanvasPanel.Slide.None:
        this._currentPanel.Target?.Slot.Destroy();
        break;
    }
    // Replaced even while the old page is still tweening out, because that page is destroyed by
    // its own tween callback.
    this._currentPanel.Target = component;
    return new UIBuilder(component);
  }

  protected override void OnAttach()
  {
    base.OnAttach();
    this.Slot.GetComponentOrAttach<ObjectRoot>();
    this._container.Target = this.SetupContainer();
    // The Mask clips pages that are sliding past the container's edges.
    this._container.Target.AttachComponent<Mask>();
    this._container.Target.AttachComponent<Image>();
  }

  protected virtual Slot SetupContainer()
  {
    return this.Canvas.Slot.AddSlot("Container");
  }

  public enum Slide
  {
    None,
    Left,
    Right,
  }
}
