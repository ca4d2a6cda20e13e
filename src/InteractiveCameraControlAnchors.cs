/*
 * Lists the camera anchors of the focused world as numbered buttons that activate an anchor when
 * pressed. OnAttach puts a vertical layout on the canvas and keeps it in _uiRoot. Each update
 * builds the buttons into that layout. They are rebuilt when the focused world changes or more
 * than 0.25 seconds of world time have passed.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Hidden")]
public class InteractiveCameraControlAnchors : LegacyCanvasPanel
{
	/// <summary>
	/// A change of focused world forces a refresh even within the 0.25 second wait.
	/// </summary>
	private World? _lastFocusedWorld;

	/// <summary>
	/// Button i stands for anchors[i], and both lists have the same length after each refresh.
	/// </summary>
	private List<Button> anchorButtons = [];

	private List<InteractiveCameraAnchor> anchors = [];

	/// <summary>
	/// Setting this to -100 makes the next update refresh at once, since WorldTime minus -100 is
	/// always over 0.25.
	/// </summary>
	private double _lastUpdate;

	private UIBuilder uiBuilder = null!;

	protected readonly SyncRef<Slot> _uiRoot;

	protected readonly SyncRef<InteractiveCameraControl> _cameraControl;

	protected readonly SyncRef<Text> _noAnchorMessage;

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = new UIBuilder(base.Canvas);
		ui.VerticalLayout(4f);
		_uiRoot.Target = ui.Root;
	}

	protected override void OnCommonUpdate()
	{
		// The buttons and the message go into the list that OnAttach made.
		if (uiBuilder == null)
		{
			// uiBuilder starts as null!, so this runs only on the first update.
			uiBuilder = new UIBuilder(_uiRoot.Target);
			RadiantUI_Constants.SetupDefaultStyle(uiBuilder);
			uiBuilder.Style.MinHeight = 32f;
		}
		World focusedWorld = this.Engine.WorldManager.FocusedWorld;
		if (focusedWorld != _lastFocusedWorld || Time.WorldTime - _lastUpdate > 0.25)
		{
			anchors.Clear();
			focusedWorld?.GetGloballyRegisteredComponents<InteractiveCameraAnchor>(anchors);
			// Sorting by ReferenceID keeps the numbering and the button order the same between
			// refreshes.
			anchors.Sort((InteractiveCameraAnchor a, InteractiveCameraAnchor b) => a.ReferenceID.CompareTo(b.ReferenceID));
			while (anchorButtons.Count > anchors.Count)
			{
				anchorButtons.TakeLast().Slot.Destroy();
			}
			LocaleString label;
			while (anchorButtons.Count < anchors.Count)
			{
				label = "";
				Button button = uiBuilder.Button(in label);
				// Each button keeps its own index, so the third button made reads anchors[2],
				// whichever anchor sits there after the latest sort.
				int index = anchorButtons.Count;
				button.LocalPressed += delegate
				{
					InteractiveCameraAnchor instance = anchors[index];
					instance.RunSynchronously(instance.Activate);
					_lastUpdate = -100.0;
				};
				anchorButtons.Add(button);
			}
			for (int i = 0; i < anchors.Count; i++)
			{
				InteractiveCameraAnchor interactiveCameraAnchor = anchors[i];
				Button anchorButton = anchorButtons[i];
				anchorButton.LabelText = $"{i + 1}: {interactiveCameraAnchor.Slot.Name}";
				bool isActiveAnchor = _cameraControl.Target.FocusedWorldCamera?.ActiveAnchor.Target == interactiveCameraAnchor;
				// Anchors marked InUse stay clickable only when they are this camera's active
				// anchor.
				anchorButton.Enabled = isActiveAnchor || !interactiveCameraAnchor.InUse.Value;
				// The active anchor is shown green and all others get the default button color.
				colorX colorX = (isActiveAnchor ? RadiantUI_Constants.Sub.GREEN : RadiantUI_Constants.BUTTON_COLOR);
				anchorButton.SetColors(in colorX);
			}
			if (anchors.Count == 0 && _noAnchorMessage.Target == null)
			{
				SyncRef<Text> noAnchorMessage = _noAnchorMessage;
				UIBuilder uIBuilder = uiBuilder;
				label = LocaleHelper.AsLocaleKey("CameraControl.Anchors.NoAnchors");
				noAnchorMessage.Target = uIBuilder.Text(in label);
			}
			if (anchors.Count > 0 && _noAnchorMessage.Target != null)
			{
				_noAnchorMessage.Target.Destroy();
			}
			_lastUpdate = Time.WorldTime;
			_lastFocusedWorld = focusedWorld;
		}
	}
}
