/*
 * Builds the migration task list on a translucent black panel, with a header button that opens a
 * MigrationDialog modal. The list's selected task id syncs with the Migration.TaskId variable that
 * the detail facet reads.
 */
#nullable disable
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class MigrationListFacetPreset : FacetPreset
{
  protected override float2 DefaultSize => new float2(256f, 1024f);

  protected override void Build(Facet facet, Slot root, int? oldVersion)
  {
    UIBuilder ui = new UIBuilder(root);
    RadiantUI_Constants.SetupDefaultStyle(ui);
    ui.Panel(colorX.Black.SetA(0.88f));
    ui.HorizontalHeader(64f, out RectTransform header, out RectTransform content);
    // Forces the next element, the button, into the header rect.
    ui.ForceNext = header;
    GenericModalDialogSpawner<MigrationDialog> dialogSpawner = ui.Button("Migration.NewTask".AsLocaleKey()).Slot.AttachComponent<GenericModalDialogSpawner<MigrationDialog>>();
    dialogSpawner.Size.Value = new float2(0.6f, 0.6f);
    // The spawned dialog does not close when clicked.
    dialogSpawner.CloseOnClick.Value = false;
    content.Slot.AttachComponent<MigrationListUI>().SelectedTaskId.SyncWithVariable("Migration.TaskId", true, false);
  }
}
