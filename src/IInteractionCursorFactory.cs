/*
 * Disposable factory that creates interaction cursors by kind: custom from a URI, default, grab,
 * interact, pointer, slide and text, with a SettingsChanged event for cursor settings.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public interface IInteractionCursorFactory : IDisposable
{
	event SettingUpdateHandler<CursorSettings> SettingsChanged;

	/// <summary>
	/// The multiplier defaults to 1 here and in Default, which also takes an optional color.
	/// </summary>
	InteractionCursor Custom(Uri uri, float multiplier = 1f);

	InteractionCursor Default(float multiplier = 1f, colorX? color = null);

	InteractionCursor Grab(bool isGrabbing);

	InteractionCursor Interact();

	InteractionCursor Pointer(colorX color);

	InteractionCursor Slide(InteractionDirection orientation);

	InteractionCursor Text();

	bool IsDirectCursorEnabled { get; }

	void RegisterSettingsListener();

	void UnregisterSettingsListener();
}
