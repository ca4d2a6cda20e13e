/*
 * Shows one account migration task. It attaches an AccountMigrationStatus component and keeps its
 * TaskId in sync with the Migration.TaskId variable, which the migration list facet's selection
 * also syncs with. An empty-state panel and a details panel both take their active state from the
 * status Exists flag. The details panel is a scrolling list of localized rows, each given a label
 * color hex and a live status value.
 */
#nullable disable
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

public class MigrationDetailFacetPreset : FacetPreset
{
  public override int Version => 2;

  protected override float2 DefaultSize => new float2(768f, 1024f);

  /// <summary>
  /// Builds the empty-state panel with a title and a smaller subtitle, then returns the panel's
  /// rect so Build can drive its active state. The two NestOut calls leave the layout and then the
  /// panel, so the builder ends where it started.
  /// </summary>
  private RectTransform BuildEmpty(UIBuilder ui)
  {
    RectTransform rectTransform = ui.Panel();
    ui.VerticalLayout(20f, 20f).ForceExpand = false;
    ui.Text("Migration.List.EmptyTitle".AsLocaleKey(), true);
    ui.Text("Migration.List.EmptySubtitle".AsLocaleKey(), true).Size.Value = 20f;
    ui.NestOut();
    ui.NestOut();
    return rectTransform;
  }

  protected override void Build(Facet facet, Slot root, int? oldVersion)
  {
    AccountMigrationStatus data = root.AttachComponent<AccountMigrationStatus>();
    data.TaskId.SyncWithVariable("Migration.TaskId", true, false);
    // The three date fields are wrapped in local-time converters, and the rows below read the
    // converters' LocalDateTime outputs rather than the raw fields.
    LocalDateTimeConvertor createdOn = data.CreatedOn.ToLocal();
    LocalNullableDateTimeConvertor startedOn = data.StartedOn.ToLocal();
    LocalNullableDateTimeConvertor completedOn = data.CompletedOn.ToLocal();
    UIBuilder ui = new UIBuilder(root);
    RadiantUI_Constants.SetupDefaultStyle(ui);
    this.BuildEmpty(ui).Slot.ActiveSelf_Field.DriveByEquality<bool>(data.Exists, true, true);
    ui.Panel().Slot.ActiveSelf_Field.DriveFrom<bool>((IField<bool>) data.Exists, false, false, true);
    // Style values apply only to elements created after they are set. So alignment and MinHeight
    // come before the rows they shape: the title gets 48 and every later row 32.
    ui.Style.ChildAlignment = Alignment.TopLeft;
    ui.Style.TextAlignment = Alignment.TopLeft;
    ui.ScrollArea(Alignment.TopLeft);
    ui.VerticalLayout(4f, 4f);
    ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
    ui.Style.MinHeight = 48f;
    ui.Text("Migration.Report.Title".AsLocaleKey()).Color.Value = RadiantUI_Constants.HEADING_COLOR;
    // The same label hex is passed as the "hex" argument to every row's locale key.
    string hex = RadiantUI_Constants.LABEL_HEX;
    ui.Style.MinHeight = 32f;
    ui.Text("Migration.Report.Description".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) data.Description)));
    ui.Text("Migration.Report.Status".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) data.State)));
    ui.Text("Migration.Report.CreatedOn".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) createdOn.LocalDateTime)));
    // This queue-position row and the group on the next line both compare State with InQueue, with
    // a different last argument. So which of them shows depends on whether the task is still
    // queued.
    ui.Text("Migration.Report.EstimatedQueuePosition".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) data.EstimatedQueuePosition))).Slot.ActiveSelf_Field.DriveByEquality<MigrationState>(data.State, MigrationState.InQueue, false);
    // This vertical layout stays open until the final NestOut, so every row from StartedOn to
    // GroupMemberStatus sits inside it and shares its visibility. FitContent sizes it to its rows.
    ui.VerticalLayout(4f, 0f).Slot.ActiveSelf_Field.DriveByEquality<MigrationState>(data.State, MigrationState.InQueue, true);
    ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
    ui.Text("Migration.Report.StartedOn".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) startedOn.LocalDateTime)));
    ui.Text("Migration.Report.CompletedOn".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) completedOn.LocalDateTime)));
    ui.Text("Migration.Report.CurrentlyMigrating".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) data.CurrentlyMigrating)));
    ui.Text("Migration.Report.CurrentItem".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) data.CurrentItem)));
    // The rate is formatted before it reaches the locale string. RecordsPerMinute drives a
    // ValueField<string> with "{0:F2}", so 12.3456 becomes "12.35", and that field is added as the
    // "value" argument source, unlike the other rows, which pass the raw field.
    LocaleStringDriver localized = ui.Text((LocaleString) "", true, new Alignment?(), true, (string) null).Content.DriveLocalized("Migration.Report.CurrentRate", (string) null, ("hex", (object) hex));
    ValueField<string> valueField = localized.Slot.AttachComponent<ValueField<string>>();
    valueField.Value.DriveFrom<double>(data.RecordsPerMinute, "{0:F2}");
    localized.ArgumentSources.Add("value").Target = valueField.Value;
    // Rows with "current" and "total" arguments show progress as two counts; the record row also
    // gets a "failed" count.
    ui.Text("Migration.Report.ContactStatus".AsLocaleKey((string) null, ("hex", (object) hex), ("current", (object) data.MigratedContactCount), ("total", (object) data.TotalContactCount)));
    ui.Text("Migration.Report.MessageStatus".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) data.MigratedMessageCount)));
    ui.Text("Migration.Report.CloudVariableDefinitionStatus".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) data.TotalMigratedVariableDefinitionCount)));
    ui.Text("Migration.Report.CloudVariableValueStatus".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) data.TotalMigratedVariableCount)));
    ui.Text("Migration.Report.RecordStatus".AsLocaleKey((string) null, ("hex", (object) hex), ("current", (object) data.TotalMigratedRecordCount), ("total", (object) data.TotalRecordCount), ("failed", (object) data.TotalFailedRecordCount)));
    ui.Text("Migration.Report.GroupStatus".AsLocaleKey((string) null, ("hex", (object) hex), ("current", (object) data.MigratedGroupCount), ("total", (object) data.TotalGroupCount)));
    ui.Text("Migration.Report.GroupMemberStatus".AsLocaleKey((string) null, ("hex", (object) hex), ("value", (object) data.TotalMigratedMemberCount)));
    // Leaves the nested vertical layout opened for the rows after the queue position.
    ui.NestOut();
  }

}
