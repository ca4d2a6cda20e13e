/*
 * Shows the cloud's account migration tasks as a scrollable list of selectable buttons, refreshed
 * in userspace at most once a second. OnAttach builds a scroll area with a vertical layout and
 * stores its content slot. Each refresh first creates a button for any task ID not yet in the
 * dictionary; clicking that button writes its ID to SelectedTaskId. It then updates every listed
 * task's label text, colour and position from the task's current data.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using SkyFrost.Base;
using System.Globalization;

namespace FenrefenEngine;

[Category("Hidden")]
public class MigrationListUI : Component
{
    public readonly Sync<string> SelectedTaskId;

    protected readonly SyncRef<Slot> _listRoot;

    private UIBuilder ui;

    private DateTime lastUpdate;

    // Track tasks by their ID to avoid rebuilding everything each time
    private Dictionary<string, Button> tasks = new Dictionary<string, Button>();
    

    /// <summary>
    /// Creates the builder only once; later calls return without using root.
    /// </summary>
    private void EnsureBuilder(Slot root)
    {
        if (ui == null)
        {
            ui = new UIBuilder(root);
            RadiantUI_Constants.SetupDefaultStyle(ui);
        }
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        EnsureBuilder(Slot);
        ui.ScrollArea();
        ui.VerticalLayout(4f, 4f);
        ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
        // Stored so that a builder created later by OnCommonUpdate adds buttons straight into the
        // list layout.
        _listRoot.Target = ui.Root;
    }

    protected override void OnCommonUpdate()
    {
        if (!World.IsUserspace())
        {
            return;
        }
        EnsureBuilder(_listRoot.Target);


        // A refresh 0.4 s after the last one returns early, while one 1.2 s after it runs.
        // lastUpdate starts at the default DateTime, so the first update always refreshes.
        if ((DateTime.UtcNow - lastUpdate).TotalSeconds < 1.0)
        {
            return;
        }
        lastUpdate = DateTime.UtcNow;
        var Tasks = Cloud.Migration.MigrationTasks.OrderByDescending(a => a.CreatedOn);

        int index = 0;
        foreach (AccountMigrationTask task in Tasks)
        {
            // Create Task UI if it doesn't exist
            if (!tasks.TryGetValue(task.TaskId, out var button))
            {
                // The style is set before each new button so every task button is 80 high with
                // left-aligned, padded text.
                ui.Style.MinHeight = 80f;
                ui.Style.ButtonTextAlignment = Alignment.MiddleLeft;
                ui.Style.ButtonTextPadding = 4f;

                button = ui.Button("");
                button.ConvertTintToAdditive();
                // The first option description uses the active tab colour and the second the
                // inactive one.
                button.SetupValueSet(SelectedTaskId, task.TaskId,
                    new OptionDescription<string> { color = RadiantUI_Constants.TAB_ACTIVE_BACKGROUND_COLOR },
                    new OptionDescription<string> { color = RadiantUI_Constants.TAB_INACTIVE_BACKGROUND_COLOR });

                button.Slot.PersistentSelf = false;
                // This offset from creation ticks is replaced by the running index at the end of
                // the same pass.
                button.Slot.OrderOffset = task.CreatedOn.Ticks;

                tasks.Add(task.TaskId, button);
            }

            // A missing name takes the description's first word, so "Move account data" gives
            // "Move". A description with no space is used whole.
            if (task.Name == null && task.Description != null)
            {
                int nameEnd = task.Description.IndexOf(' ');
                task.Name = nameEnd >= 0 ? task.Description.Substring(0, nameEnd) : task.Description;
            }

            button.Label.Content.Value = this.GetLocalized("Migration.List.ButtonLabel".AsLocaleKey(null, ("name", task.Name), ("time", task.CreatedOn.ToLocalTime().DateTime.ToString(CultureInfo.CurrentCulture)), ("state", task.State)));
            // States not listed here leave the label colour unchanged.
            switch (task.State)
            {
                case MigrationState.Failed:
                    button.Label.Color.Value = colorX.Red;
                    break;
                case MigrationState.Complete:
                    button.Label.Color.Value = colorX.Cyan;
                    break;
                case MigrationState.Pending:
                    button.Label.Color.Value = colorX.Yellow;
                    break;
            }

            // Positions are reassigned on every refresh so the buttons follow the newest-first
            // order of Tasks.
            button.Slot.OrderOffset = index++;
        }
    }

    protected override void OnDispose()
    {
        ui = null;
        tasks = null;
        base.OnDispose();
    }
}
