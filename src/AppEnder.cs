/*
 * Keeps the exit or logout screen in front while pending work finishes, then ends the session
 * once. Once Initialized is set, each update recolors the text and shows the first pending stage:
 * active save tasks, then unsaved changes, then record syncing. It also counts frames in which
 * ChangesSaved is true. When no save task is active, more than CHANGES_SAVED_WAIT_FRAMES such
 * frames have passed, and records are synced or Escape has been pressed ten times, it either
 * requests an engine shutdown or runs a cloud logout followed by leaving this world. Losing focus
 * is undone one update later.
 */
using Renderite.Shared;
using System.Threading.Tasks;
using Elements.Core;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category("Hidden")]
public class AppEnder : Component
{
	/// <summary>
	/// Chooses what happens once pending work is done: Exit requests an engine shutdown, Logout
	/// signs out of the cloud session and then leaves this world.
	/// </summary>
	public enum EndMode
	{
		Exit,
		Logout
	}

    /// <summary>
    /// Frames with ChangesSaved true that must pass before ending; the check uses &gt;, so ending
    /// can start on the sixth such frame at the earliest.
    /// </summary>
    private const int CHANGES_SAVED_WAIT_FRAMES = 5;

    /// <summary>
    /// Gate for both focus handling and updates; while false the component does nothing.
    /// </summary>
    public bool Initialized;
	public readonly Sync<EndMode> Mode;
	public readonly Sync<bool> ChangesSaved;
	protected readonly SyncRef<TextRenderer> _text;
	protected readonly FieldDrive<colorX> _textColor;
	protected readonly FieldDrive<colorX> _outlineColor;
	/// <summary>
	/// Set once the end action starts, so shutdown or logout is requested only once even though the
	/// conditions stay true on later frames.
	/// </summary>
	private bool endInitiated;
    /// <summary>
    /// Counts frames where ChangesSaved was true; it is only ever incremented, so frames before and
    /// after a temporary false both count.
    /// </summary>
    private int changedSavedFrames;
    /// <summary>
    /// Escape presses while this screen runs; ten or more let the end proceed without waiting for
    /// record syncing.
    /// </summary>
    private int _exitPressCount;

	public override void OnFocusChanged(World.WorldFocus focus)
	{
		if(!Initialized)
			return;

		if (focus != World.WorldFocus.Focused)
		{
			// Refocusing is deferred by one update, and a destroyed world is skipped, so this
			// world regains focus right after anything else takes it.
			Engine.GlobalCoroutineManager.RunInUpdates(1, () => {
                if (World.IsDestroyed)
                {
                    // World has already been removed, which would mean AppEnder was done already
                    return;
                }
                Engine.WorldManager.FocusWorld(World);
            });
        }
	}
	protected override void OnCommonUpdate()
	{
        if (!Initialized)
            return;

        if (InputInterface.GetKeyDown(Key.Escape))
		{
			_exitPressCount++;
        }

        // Hue grows by 0.1 per second of world time, e.g. 2.5 at 25 seconds; the text stays near
        // black (value 0.05) and the outline bright (value 2), both tinted by the same hue.
        var hue = (float)Time.WorldTime * 0.1f;
        _textColor.Target.Value = new ColorHSV(hue: hue, saturation: 0.05f, value: 0.05f).ToRGB();
        _outlineColor.Target.Value = new ColorHSV(hue: hue, saturation: 0.2f, value: 2).ToRGB();

        // The status shown is the first that applies: save tasks, unsaved changes, syncing
        // records, then the final exit or logout message.
        if(Userspace.ActiveSaveTaskCount > 0)
		{
			// This is check must be done first, as ChangesSaved may become false and true in the meatime
			_text.Target.Text.Value = LocaleHelper.GetLocalized(this, "Exiting.SavingItems", null, "n", Userspace.ActiveSaveTaskCount);
        }
		else if (!ChangesSaved)
		{
			_text.Target.Text.Value = LocaleHelper.GetLocalized(this, "Exiting.SavingChanges");
        }
		else if(Engine.RecordManager.SyncingRecordsCount > 0)
		{
			// Upload progress is a 0–1 fraction scaled to a percent with one decimal, e.g. 0.456
			// becomes "45.6"; with no current upload task it shows 0.0.
			var itemPercent = ((Engine.RecordManager.CurrentUploadTask?.Progress ?? 0f) * 100).ToString("F1");

            _text.Target.Text.Value = LocaleHelper.GetLocalized(this, "Indicator.Sync.SyncingItems", null, new Dictionary<string, object>() 
			{
				{ "item_count", Engine.RecordManager.SyncingRecordsCount }, 
				{ "item_percent", itemPercent}
			});
        }
		else
        {
            _text.Target.Text.Value = Mode.Value == EndMode.Exit ? LocaleHelper.GetLocalized(this, "Exiting.Exiting") : LocaleHelper.GetLocalized(this, "Exiting.LoggingOut");
        }

		if(ChangesSaved)
		{
			changedSavedFrames++;
        }

        bool forceExit = _exitPressCount >= 10;

        // Save tasks and the frame wait apply even on a forced exit; only record syncing can be
        // skipped.
        if (Userspace.ActiveSaveTaskCount == 0 && changedSavedFrames > CHANGES_SAVED_WAIT_FRAMES)
		{
            // Only proceed on forced exit or last sync record got uploaded.
            // If changes are being saved and exit is forced, we don't wait for anymore change data syncing
            if (forceExit || Engine.RecordManager.SyncingRecordsCount == 0)
			{
                if (!endInitiated)
				{
					endInitiated = true;
					switch (Mode.Value)
					{
						case AppEnder.EndMode.Exit:
							Engine.RequestShutdown();
							break;
						case AppEnder.EndMode.Logout:
							// Logout runs on a background task that is not awaited; a failed
							// logout is logged and the world is still exited, after which
							// IsLoggingOut is cleared.
							_ = Task.Run(async () => {
                                try
								{
									UniLog.Log("Logging out...");
									await Engine.Cloud.Session.Logout(true);
                                }
								catch (Exception ex)
                                {
									UniLog.Error("Exception when running log-out:\n" + ex);
								}
								UniLog.Log("Log out complete, existing log out world");

								await Userspace.ExitWorld(World);
								Userspace.IsLoggingOut = false;
                            });
							break;
						default:
							break;
					}
				}
			}
		}
	}
}
