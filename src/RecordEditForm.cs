/*
 * Provides an in-world form for editing a cloud record's name, description, tags, path, access
 * level and read-only flag. OnAttach shows a loading message until Setup is called with the orb
 * and record, which builds the fields and fills them. Setup also stores the record URL and marks
 * the local user as owner. Save fetches the record again by that URL, applies the form values and
 * saves it. On success it renames the orb and closes the enclosing container; on failure it marks
 * the button with an error. Error replaces the whole form with a red message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Hidden")]
public class RecordEditForm : Component
{
    /// <summary>
    /// The three access levels correspond to the record flags: Patreons sets IsForPatrons, Anyone
    /// sets IsPublic, and OnlyMe sets neither.
    /// </summary>
    private enum PublicSetting
    {
        OnlyMe,
        Patreons,
        Anyone
    }

    protected readonly SyncRef<WorldOrb> _worldOrb;

    protected readonly SyncRef<TextField> _name;

    protected readonly SyncRef<TextField> _description;

    protected readonly SyncRef<TextField> _path;

    protected readonly SyncRef<TextField> _tags;

    private readonly Sync<PublicSetting> _publicSetting;

    protected readonly SyncRef<Checkbox> _readonly;

    /// <summary>
    /// Setup sets this to the local user, and OnSave and OnCancel ignore presses from any other
    /// user.
    /// </summary>
    protected readonly UserRef _ownerUser;

    protected readonly SyncRef<Text> _privateOptionText;

    /// <summary>
    /// Save fetches the record from this URL instead of reusing the object given to Setup, so edits
    /// are applied to the latest stored copy.
    /// </summary>
    private Uri _url;

    protected override void OnAttach()
    {
        base.OnAttach();
        BuildMessageUI("General.Loading".AsLocaleKey());
    }

    private void BuildMessageUI(LocaleString message)
    {
        // Both builders clear every child first, so switching between the message view and the
        // form replaces the old UI instead of adding to it.
        Slot.DestroyChildren();
        UIBuilder ui = new UIBuilder(Slot);
        ui.Text(in message).Color.Value = colorX.White;
    }

    private void BuildRecordUI()
    {
        Slot.DestroyChildren();
        UIBuilder ui = new UIBuilder(Slot);
        RadiantUI_Constants.SetupDefaultStyle(ui);
        ui.VerticalLayout(4f);
        ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
        ui.Style.MinHeight = 32f;
        ui.Style.PreferredHeight = 32f;
        ui.Text("World.Edit.Name".AsLocaleKey());
        _name.Target = ui.TextField();
        ui.Text("World.Edit.Description".AsLocaleKey());
        ui.PushStyle();
        ui.Style.TextAutoSizeMax = 32f;
        ui.Style.MinHeight = 192f;
        ui.Style.PreferredHeight = ui.Style.MinHeight;
        _description.Target = ui.TextField();
        ui.PopStyle();
        ui.Text("World.Edit.Tags".AsLocaleKey());
        _tags.Target = ui.TextField();
        ui.Text("World.Edit.Path".AsLocaleKey());
        _path.Target = ui.TextField();
        ui.Text("World.Edit.AccessLevelHeader".AsLocaleKey("<b>{0}</b>"));
        // The label of the private option is kept so Setup can change its wording for group-owned
        // records.
        ui.ValueRadio("World.Edit.AccessPrivate".AsLocaleKey(), _publicSetting, PublicSetting.OnlyMe, out Text targetText);
        ui.ValueRadio("World.Edit.AccessPatreon".AsLocaleKey(), _publicSetting, PublicSetting.Patreons);
        ui.ValueRadio("World.Edit.AccessPublic".AsLocaleKey(), _publicSetting, PublicSetting.Anyone);
        _privateOptionText.Target = targetText;
        _readonly.Target = ui.Checkbox("World.Edit.ReadOnly".AsLocaleKey(), false);
        ui.Button("General.Save".AsLocaleKey(), OnSave);
        ui.Button("General.Cancel".AsLocaleKey(), OnCancel);
    }

    internal void Error(string error)
    {
        BuildMessageUI("<color=#f00><b>Error!</b>\n" + error + "</color>");
    }

    internal void Setup(WorldOrb orb, Store.Record record)
    {
        _url = record.GetUrl(Cloud.Platform);
        // The form has to be built before the assignments below, because it creates the TextFields
        // and Checkbox those SyncRefs point to.
        BuildRecordUI();
        _worldOrb.Target = orb;
        _name.Target.TargetString = record.Name;
        _description.Target.TargetString = record.Description;
        _path.Target.TargetString = record.Path;
        _readonly.Target.State.Value = record.IsReadOnly;
        if (record.Tags != null)
        {
            // Tags are joined with a trailing separator, so {"a","b"} becomes "a, b, "; Save drops
            // the empty last piece when it splits the text again.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string tag in record.Tags)
            {
                stringBuilder.Append(tag + ", ");
            }
            _tags.Target.TargetString = stringBuilder.ToString();
        }
        // Patron access is checked first, so a record flagged both for patrons and public appears
        // as Patreons.
        if (record.IsForPatrons)
        {
            _publicSetting.Value = PublicSetting.Patreons;
        }
        else if (record.IsPublic)
        {
            _publicSetting.Value = PublicSetting.Anyone;
        }
        else
        {
            _publicSetting.Value = PublicSetting.OnlyMe;
        }
        if (IdUtil.GetOwnerType(record.OwnerId) == OwnerType.Group)
        {
            _privateOptionText.Target.Content.Value = "Only Group Members";
        }
        _ownerUser.Target = base.LocalUser;
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnCancel(IButton button, ButtonEventData eventData)
    {
        if (_ownerUser.Target != base.LocalUser)
        {
            return;
        }
        Close();
    }

    private async Task Save(IButton button, ButtonEventData eventData)
    {
        CloudResult<Store.Record> recordResult = await Engine.RecordManager.FetchRecord(_url).ConfigureAwait(continueOnCapturedContext: false);
        if (recordResult.IsOK)
        {
            Store.Record record = recordResult.Entity;
            record.Name = _name.Target.TargetString.Trim();
            record.Description = _description.Target.TargetString?.Trim();
            record.Path = _path.Target.TargetString;
            // Parsing "a, b,,c " yields {"a","b","c"}: pieces are trimmed, empty ones are skipped
            // and the HashSet drops duplicates. A blank field sets Tags to null.
            if (!string.IsNullOrWhiteSpace(_tags.Target.TargetString))
            {
                record.Tags = new HashSet<string>();
                string[] tagParts = _tags.Target.TargetString.Split(',');
                foreach (string tag in tagParts)
                {
                    string trimmedTag = tag.Trim();
                    if (trimmedTag.Length > 0)
                    {
                        record.Tags.Add(trimmedTag);
                    }
                }
            }
            else
            {
                record.Tags = null;
            }
            var publicSetting = _publicSetting.Value;
            bool isPublic = publicSetting == PublicSetting.Anyone;
            bool isForPatrons = publicSetting == PublicSetting.Patreons;
            // A record is listed only if it is public and has at least one submission; null
            // Submissions counts as zero.
            bool isListed = isPublic && (record.Submissions?.Count ?? 0) > 0;
            // This compares the old flags with the new ones before they are overwritten; for
            // example, going from OnlyMe to Anyone gives true. Referenced records are then updated
            // whether or not the save succeeds.
            bool latestNotifyTrigger = record.IsPublic != isPublic || record.IsForPatrons != isForPatrons;
            record.IsPublic = isPublic;
            record.IsListed = isListed;
            record.IsForPatrons = isForPatrons;
            record.IsReadOnly = _readonly.Target.State.Value;
            if ((await Engine.RecordManager.SaveRecord(record).ConfigureAwait(continueOnCapturedContext: false)).saved)
            {
                // The ToWorld await happens before the orb or button is touched, since the earlier
                // ConfigureAwait(false) calls may have resumed off the captured context.
                await default(ToWorld);
                if (_worldOrb.Target != null)
                {
                    _worldOrb.Target.WorldName = record.Name;
                }
                Close();
            }
            else
            {
                await default(ToWorld);
                button.LabelText = "<color=#f00>Error!</color>";
                // The button is enabled again so the user can retry, because OnSave disabled it.
                button.Enabled = true;
            }
            if (latestNotifyTrigger)
            {
                RecordPublisher.UpdateReferencedRecords(Engine, record);
            }
            return;
        }
        UniLog.Error("Error saving record changes: " + recordResult.State.ToString() + "\n" + recordResult.Content);
        await default(ToWorld);
        button.LabelText = "<color=#f00>Error!</color>";
    }

    private void Close()
    {
        // This closes the nearest enabled IUIContainer on this slot or its ancestors, and does
        // nothing if there is none.
        Slot.GetComponentInParents<IUIContainer>(null, includeSelf: true, excludeDisabled: true)?.CloseContainer();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnSave(IButton button, ButtonEventData eventData)
    {
        if (_ownerUser.Target == base.LocalUser)
        {
            // The button is disabled and labelled as saving, which blocks repeat presses while
            // Save runs as a global task.
            button.LabelText = LocaleHelper.GetLocalized(this, "General.Saving");
            button.Enabled = false;
            StartGlobalTask(async () => await Save(button, eventData));
        }
    }
}
