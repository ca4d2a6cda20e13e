/*
 * Wraps a Canvas inside a LegacyPanel attached to the same slot, and exposes the canvas size in
 * canvas units and in world units. On attach it builds the panel, puts the canvas in the panel's
 * content slot and sizes it. SetText then fills that canvas with one text element.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[OldTypeHash(8807586161344519971, null)]
[Category(["Hidden"])]
public class LegacyCanvasPanel : Component
{
	protected readonly SyncRef<Canvas> _canvas;

	protected readonly SyncRef<LegacyPanel> _panel;

	public Canvas Canvas => _canvas.Target;

	public LegacyPanel Panel => _panel.Target;

	public float2 CanvasSize
	{
		get
		{
			return _canvas.Target.Size;
		}
		set
		{
			_canvas.Target.Size.Value = value;
		}
	}

	public float CanvasScale
	{
		get
		{
			return _canvas.Target.Slot.LocalScale.x;
		}
		set
		{
			// The setter applies a uniform scale, and the getter reads only the x component.
			_canvas.Target.Slot.LocalScale = float3.One * value;
		}
	}

	public float PhysicalHeight
	{
		get
		{
			return _canvas.Target.Slot.LocalScaleToGlobal(CanvasSize.y);
		}
		set
		{
			// Works out the scale at which CanvasSize.y units span value in world space, for
			// example 0.5 / 600 ≈ 0.000833, then converts it into the parent's local scale.
			CanvasScale = base.Slot.Parent.GlobalScaleToLocal(value / CanvasSize.y);
		}
	}

	public float PhysicalWidth
	{
		get
		{
			return _canvas.Target.Slot.LocalScaleToGlobal(CanvasSize.x);
		}
		set
		{
			CanvasScale = base.Slot.Parent.GlobalScaleToLocal(value / CanvasSize.x);
		}
	}

	protected override void OnAttach()
	{
		LegacyPanel legacyPanel = base.Slot.AttachComponent<LegacyPanel>();
		_panel.Target = legacyPanel;
		legacyPanel.Padding.Value = 0.005f;
		legacyPanel.ZPadding.Value = 0.002f;
		legacyPanel.Thickness.Value = 0.01f;
		Canvas canvas = legacyPanel.ContentSlot.AttachComponent<Canvas>();
		_canvas.Target = canvas;
		legacyPanel.WhiteList.Add(canvas);
		CanvasSize = new float2(300f, 600f);
		// Must run after CanvasSize is set, so that the scale comes from the 600-unit height.
		PhysicalHeight = 0.5f;
	}

	public Text SetText(string content, float size = 13f, bool scrollable = true, Alignment align = Alignment.TopLeft)
	{
		UIBuilder uIBuilder = new UIBuilder(Canvas);
		if (scrollable)
		{
			uIBuilder.ScrollArea();
			uIBuilder.VerticalLayout(0f, 0f);
			uIBuilder.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		}
		LocaleString contentLocale = content;
		Text text = uIBuilder.Text(in contentLocale);
		text.AutoSizeMin.Value = size;
		text.AutoSizeMax.Value = size;
		text.Align = align;
		return text;
	}
}
