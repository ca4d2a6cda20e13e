/*
 * Drives the export popup. A synced list pairs each exportable with one of its export types,
 * SelectedExportOption indexes that list, and ExportName holds the file name being typed.
 * OnChanges keeps the name's extension in step with the chosen option and enables the export
 * button only for a valid name. ExportPressed checks the user, selection, name and save
 * permissions, locks the UI, runs the export in a task, shows the result and destroys the dialog's
 * slot. CancelPressed only notifies and destroys.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class ExportDialog : Component
{
    class ExportOption : SyncObject
    {
        public readonly SyncRef<IExportable> Exportable;
        public readonly Sync<int> ExportType;
    }

    public Action<ExportDialog> ExportFinished;
    public Action<ExportDialog> ExportCanceled;

    public readonly Sync<int> SelectedExportOption;
    public readonly SyncRef<TextField> ExportName;

    // Out-of-range values such as -1 mean no option is selected, and SelectedOption is then null.
    public bool ValidOptionSelected => SelectedExportOption.Value >= 0 && SelectedExportOption.Value < _exportOptions.Count;
    ExportOption SelectedOption => ValidOptionSelected ? _exportOptions[SelectedExportOption.Value] : null;

    protected readonly Sync<string> _targetFolder;
    protected readonly Sync<bool> EditEnabled;
    protected readonly SyncRef<Button> _cancel, _export;
    readonly SyncList<ExportOption> _exportOptions;
    protected readonly RelayRef<IField> FileName;

    private User _safeUser;

    protected override void OnChanges()
    {
        base.OnChanges();

        var name = ExportName.Target.TargetString;
        // Only a change of selection rewrites the extension. For example, "scene.obj" with a
        // ".ply" option becomes "scene.ply", and a null extension strips it to "scene".
        if (SelectedExportOption.GetWasChangedAndClear())
        {
            if (ValidOptionSelected && !string.IsNullOrWhiteSpace(name))
            {
                var o = SelectedOption;
                name = Path.ChangeExtension(name, o.Exportable.Target.GetExportExtension(o.ExportType));
                ExportName.Target.TargetString = name;
            }
        }

        if (ValidName(name))
        {
            _export.Target.Enabled = true;
            _export.Target.LabelText = this.GetLocalized("Exporter.Export");
        }
        else
        {
            _export.Target.Enabled = false;
            _export.Target.LabelText = this.GetLocalized("Exporter.InvalidFileName");
        }
    }

    private void _targetFolder_Changed(IChangeable obj)
    {
        // ExportPressed goes on only when LocalUser equals this field, so clearing it stops
        // exports by any non-null local user.
        _safeUser = null;
    }

    private bool ValidName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            return false;
        // Rejects any character the platform disallows in file names, such as path separators.
        foreach (char c in Path.GetInvalidFileNameChars())
        {
            if (name.Contains(c))
                return false;
        }
        return true;
    }

    [SyncMethod]
    void ExportPressed(IButton button, ButtonEventData eventData)
    {
        if (LocalUser != _safeUser) return;

        if (!ValidOptionSelected) return;
        string name = ExportName.Target.TargetString;
        if (!ValidName(name)) return;

        var option = SelectedOption;
        IExportable exportable = option.Exportable.Target;

        if (!this.World.CanSaveItems()) return;

        // Every export root must allow all of its child components to be saved, and one refusal
        // aborts before the UI is locked.
        foreach (var root in exportable.ExportRoots)
        {
            if (!root.ForeachComponentInChildren<IItemPermissions>(p => p.CanSave))
                return;
        }

        EditEnabled.Value = false;
        _cancel.Target.Enabled = false;
        _export.Target.Enabled = false;
        _export.Target.LabelText = this.GetLocalized("Exporter.Exporting");

        StartTask(async () =>
        {
            bool error = false;
            try
            {
                // The name is trimmed here, after ValidName has accepted the untrimmed text.
                if (!await option.Exportable.Target.Export(_targetFolder, ExportName.Target.TargetString.Trim(), option.ExportType))
                {
                    error = true;
                }
            }
            catch (Exception e)
            {
                UniLog.Error($"Exception when exporting:\n{DebugManager.PreprocessException(e)}", true);
                error = true;
            }

            // Listeners are told the export ended whether it failed or not.
            ExportFinished?.Invoke(this);

            _export.Target.LabelText = error ? "Error! Check log." : "Done!";
            _export.Target.BaseColor.Value = error ? colorX.Red : colorX.Green;
            // The result stays visible for ten seconds after an error and two seconds after
            // success before the dialog is removed.
            await Task.Delay(TimeSpan.FromSeconds(error ? 10 : 2));

            await default(ToWorld);

            Slot.Destroy();
        });
    }

    [SyncMethod]
    void CancelPressed(IButton button, ButtonEventData eventData)
    {
        ExportCanceled?.Invoke(this);
        Slot.Destroy();
    }
}
