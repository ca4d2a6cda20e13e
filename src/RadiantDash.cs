using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// The dash: a curved panel of screens, one shown at a time, with a bar of buttons (one per
/// enabled screen, in the screens' slot order) that switch between them.
/// </summary>
[Category(new string[] { "Radiant UI" })]
public class RadiantDash : Component
{
	public readonly SyncRef<RadiantDashScreen> CurrentScreen;

	public readonly Sync<float> Curvature;

	/// <summary>
	/// While false, only screens that are always switchable can be switched to.
	/// </summary>
	public readonly Sync<bool> ScreenSwitchingEnabled;

	protected readonly SyncRef<Slot> _screensContainer;

	protected readonly SyncRef<Slot> _buttonsRoot;

	private RadiantDashScreen _shownScreen;

	public Slot ScreensContainer => _screensContainer.Target;

	protected override void OnAwake()
	{
		base.OnAwake();
		Curvature.Value = 1f;
		ScreenSwitchingEnabled.Value = true;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_screensContainer.Target = base.Slot.AddSlot("Screens");
		Slot buttons = base.Slot.AddSlot("Buttons");
		buttons.AttachComponent<Canvas>().Size.Value = new float2(RadiantDashScreen.DEFAULT_RESOLUTION.x, 96f);
		buttons.AttachComponent<RectTransform>();
		_buttonsRoot.Target = buttons;
	}

	/// <summary>
	/// Adds a screen of type T on a slot of its own under the screens.
	/// </summary>
	public T AttachScreen<T>(string name, colorX? color = null, Uri icon = null) where T : RadiantDashScreen, new()
	{
		T screen = ScreensContainer.AddSlot(name).AttachComponent<T>();
		if (color.HasValue)
		{
			screen.ActiveColor.Value = color;
		}
		if (icon != null)
		{
			screen.Icon.Value = icon;
		}
		return screen;
	}

	public T GetScreen<T>(Predicate<T> filter = null) where T : RadiantDashScreen
	{
		return ScreensContainer?.GetComponentInChildren(filter);
	}

	public void GetScreens(List<RadiantDashScreen> screens)
	{
		ScreensContainer?.GetComponentsInChildren(screens);
	}

	/// <summary>
	/// Makes the screen the current one; false when it is disabled, or switching is blocked and
	/// the screen isn't always switchable.
	/// </summary>
	public bool SwitchTo(RadiantDashScreen screen)
	{
		if (screen == null || !screen.ScreenEnabled.Value || (!ScreenSwitchingEnabled.Value && !screen.AlwaysSwitchable))
		{
			return false;
		}
		CurrentScreen.Target = screen;
		return true;
	}

	/// <summary>
	/// Shows the current screen alone, and keeps a button for each screen.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		RadiantDashScreen current = CurrentScreen.Target;
		if (current != _shownScreen)
		{
			if (_shownScreen != null && !_shownScreen.IsRemoved)
			{
				_shownScreen.Hide();
			}
			_shownScreen = current;
			current?.Show();
			UniLog.Log("Dash screen: " + (current?.Label.Value ?? current?.Slot.Name ?? "none"));
		}
		UpdateButtons();
	}

	private void UpdateButtons()
	{
		Slot root = _buttonsRoot.Target;
		if (root == null || ScreensContainer == null)
		{
			return;
		}
		List<RadiantDashScreen> screens = Pool.BorrowList<RadiantDashScreen>();
		GetScreens(screens);
		foreach (RadiantDashScreen screen in screens)
		{
			if (root.GetComponentInChildren((RadiantDashButton b) => b.Screen.Target == screen) == null)
			{
				RadiantDashButton button = root.AddSlot(screen.Slot.Name).AttachComponent<RadiantDashButton>();
				button.Setup(screen);
				screen.OnButtonGenerated(button);
			}
		}
		foreach (RadiantDashButton button in root.GetComponentsInChildren<RadiantDashButton>())
		{
			button.Slot.OrderOffset = button.Screen.Target?.Slot.OrderOffset ?? 0;
			if (button.Screen.Target == null || button.Screen.Target.IsRemoved)
			{
				button.Slot.Destroy();
			}
		}
		Pool.Return(ref screens);
	}
}
