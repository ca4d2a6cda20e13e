/*
 * Makes laser cursor descriptions from the engine's icons, scaling each by SizeMultiplier. Each
 * settings change stores the latest CursorSettings and passes it on through SettingsChanged. A
 * flag guards registering and unregistering, so repeated calls subscribe only once. Dispose
 * unsubscribes and drops every listener.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The laser cursors of the engine's own icons, sized by the user's cursor settings. Until
/// RegisterSettingsListener is called the settings are not followed and the defaults apply.
/// </summary>
public class DefaultInteractionCursorFactory : IInteractionCursorFactory
{
	/// <summary>
	/// Null until the first change arrives; until then the properties below fall back to their
	/// defaults.
	/// </summary>
	private CursorSettings _settings;

	private bool _listening;

	public EngineSkyFrostInterface Cloud { get; private set; }

	public event SettingUpdateHandler<CursorSettings> SettingsChanged;

	/// <summary>
	/// Scale of every cursor made, from the settings (1 without them).
	/// </summary>
	public float SizeMultiplier => _settings?.CursorScale.Value ?? 1f;

	/// <summary>
	/// Without settings, the direct cursor counts as shown.
	/// </summary>
	public bool IsDirectCursorEnabled => _settings?.ShowDirectCursor.Value ?? true;

	public DefaultInteractionCursorFactory(EngineSkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	public void RegisterSettingsListener()
	{
		if (_listening)
		{
			return;
		}
		_listening = true;
		// The flag is set before subscribing, so a second call returns early and the handler is
		// never added twice.
		Settings.RegisterComponentChanges<CursorSettings>(OnSettingsChanged);
	}

	public void UnregisterSettingsListener()
	{
		if (!_listening)
		{
			return;
		}
		_listening = false;
		Settings.UnregisterComponentChanges<CursorSettings>(OnSettingsChanged);
	}

	private void OnSettingsChanged(CursorSettings settings)
	{
		// Stored before the event is raised, so handlers that read SizeMultiplier already see the
		// new scale.
		_settings = settings;
		SettingsChanged?.Invoke(settings);
	}

	public InteractionCursor Custom(Uri uri, float multiplier = 1f)
	{
		// A null uri falls back to the default icon. Scales multiply, so a multiplier of 2 with
		// CursorScale 1.5 gives 3.
		return new InteractionCursor(uri ?? InteractionCursor.DEFAULT_ICON, colorX.White, multiplier * SizeMultiplier);
	}

	public InteractionCursor Default(float multiplier = 1f, colorX? color = null)
	{
		return new InteractionCursor(InteractionCursor.DEFAULT_ICON, color ?? colorX.White, multiplier * SizeMultiplier);
	}

	public InteractionCursor Grab(bool isGrabbing)
	{
		Uri icon = isGrabbing ? OfficialAssets.Graphics.Icons.Laser.GrabCursor : OfficialAssets.Graphics.Icons.Laser.GrabHoverCursor;
		return new InteractionCursor(icon, colorX.White, SizeMultiplier);
	}

	public InteractionCursor Interact()
	{
		return new InteractionCursor(OfficialAssets.Graphics.Icons.Laser.InteractCursor, colorX.White, SizeMultiplier);
	}

	public InteractionCursor Pointer(colorX color)
	{
		return new InteractionCursor(InteractionCursor.DEFAULT_ICON, color, SizeMultiplier);
	}

	public InteractionCursor Slide(InteractionDirection orientation)
	{
		// Any direction other than horizontal or vertical gets the two-way slider icon.
		Uri icon = orientation switch
		{
			InteractionDirection.Horizontal => OfficialAssets.Graphics.Icons.Laser.SliderHorizontalCursor,
			InteractionDirection.Vertical => OfficialAssets.Graphics.Icons.Laser.SliderVerticalCursor,
			_ => OfficialAssets.Graphics.Icons.Laser.SliderBothCursor,
		};
		return new InteractionCursor(icon, colorX.White, SizeMultiplier);
	}

	public InteractionCursor Text()
	{
		return new InteractionCursor(OfficialAssets.Graphics.Icons.Laser.TypingCursor, colorX.White, SizeMultiplier);
	}

	public void Dispose()
	{
		UnregisterSettingsListener();
		// Clearing the event drops every subscriber, so the disposed factory holds no handlers.
		SettingsChanged = null;
	}
}
