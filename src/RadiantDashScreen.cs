using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// A screen of the dash: a canvas of its own, shown while the dash has it as its current screen,
/// and a button in the dash's bar (label, icon, colour) that switches to it.
/// </summary>
[Category(new string[] { "Radiant UI/Screens" })]
public class RadiantDashScreen : Component
{
	public static readonly float2 DEFAULT_RESOLUTION = new float2(1920f, 1080f);

	public readonly Sync<string> Label;

	public readonly Sync<Uri> Icon;

	public readonly Sync<colorX?> ActiveColor;

	/// <summary>
	/// A disabled screen has no button and can't be switched to.
	/// </summary>
	public readonly Sync<bool> ScreenEnabled;

	public readonly Sync<float2> BaseResolution;

	protected readonly SyncRef<Canvas> _screenCanvas;

	public Canvas ScreenCanvas => _screenCanvas.Target;

	public RadiantDash Dash => base.Slot.GetComponentInParents<RadiantDash>();

	/// <summary>
	/// Whether the screen can be switched to even while the dash blocks switching.
	/// </summary>
	public virtual bool AlwaysSwitchable => false;

	public bool IsShown { get; private set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		ScreenEnabled.Value = true;
		BaseResolution.Value = DEFAULT_RESOLUTION;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		Slot canvasSlot = base.Slot.AddSlot("Canvas");
		canvasSlot.ActiveSelf = false;
		Canvas canvas = canvasSlot.AttachComponent<Canvas>();
		canvas.Size.Value = BaseResolution.Value;
		_screenCanvas.Target = canvas;
	}

	internal void Show()
	{
		if (IsShown)
		{
			return;
		}
		IsShown = true;
		if (ScreenCanvas != null)
		{
			ScreenCanvas.Slot.ActiveSelf = true;
		}
		OnShow();
	}

	internal void Hide()
	{
		if (!IsShown)
		{
			return;
		}
		IsShown = false;
		if (ScreenCanvas != null)
		{
			ScreenCanvas.Slot.ActiveSelf = false;
		}
		OnHide();
	}

	protected virtual void OnShow()
	{
	}

	protected virtual void OnHide()
	{
	}

	/// <summary>
	/// Called when the dash made the screen's button, for the screen to add to it.
	/// </summary>
	public virtual void OnButtonGenerated(RadiantDashButton button)
	{
	}

	/// <summary>
	/// Fills the screen's canvas with a grid of facets, cellCount cells with the padding between
	/// them.
	/// </summary>
	protected GridContainer SetupAsGridContainer(int2 cellCount, float padding)
	{
		Slot gridSlot = ScreenCanvas.Slot.AddSlot("Grid");
		gridSlot.AttachComponent<RectTransform>();
		GridContainer grid = gridSlot.AttachComponent<GridContainer>();
		grid.CellCount.Value = cellCount;
		grid.Padding.Value = new float2(padding, padding);
		grid.FacetsRoot.Target = gridSlot.AddSlot("Facets");
		return grid;
	}

	/// <summary>
	/// An image of the dash's background colour filling the slot.
	/// </summary>
	protected Image BuildBackground(Slot root)
	{
		UIBuilder ui = new UIBuilder(root);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		return BuildBackground(ui);
	}

	/// <summary>
	/// Adds the background image at the builder's position; with nest the builder goes on inside it.
	/// </summary>
	protected Image BuildBackground(UIBuilder ui, bool nest = false)
	{
		Image image = ui.Image(UserspaceRadiantDash.DEFAULT_BACKGROUND);
		if (nest)
		{
			ui.NestInto(image.RectTransform);
		}
		return image;
	}
}
