/*
 * Turns cloud events (new sessions, contact requests, contact status changes, incoming messages)
 * and engine calls (user join and leave, role changes) into short toast rows with optional sounds
 * on a userspace-only canvas. Each handler filters its event, picks a NotificationType from the
 * current settings, and hands the work to RunSynchronously, which then calls AddNotification.
 * AddNotification drops everything while the user is Busy and queues notifications while they are
 * Away. It plays a sound at most once per 0.1 s of world time and builds a masked button row
 * through the shared uiBuilder, recording each row in _items. The static Current points at the
 * most recently awakened panel so that static helpers can reach it.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class NotificationPanel : Component
{
    private float notificationDelay;
    public const float SCREEN_HEIGHT = 720f;
    public const int MAX_NOTIFICATIONS = 5;
    public const int ITEM_WIDTH = 260;
    public const int ITEM_HEIGHT = 32;
    public const int ITEM_SPACING = 4;
    // Equals ITEM_HEIGHT 32 plus ITEM_SPACING 4.
    public const int TOTAL_ITEM_HEIGHT = 36;

    // Equals TOTAL_ITEM_HEIGHT times SCREEN_SCALE: 36 / 720 = 0.05.
    public const float ITEM_PHYSICAL_HEIGHT = 0.05f;
    // Equals ITEM_WIDTH times SCREEN_SCALE: 260 / 720 ≈ 0.3611.
    public const float ITEM_PHYSICAL_WIDTH = 0.36111113f;
    public const float PHYSICAL_HEIGHT = 0.25f;
    public const float SCREEN_SCALE = 1f / SCREEN_HEIGHT;

    public readonly Sync<float> DisplayDuration;
    public readonly SyncRef<UserspaceRadiantDash> Dash;
    protected readonly SyncRef<Canvas> _canvas;
    protected readonly AssetRef<AudioClip> _notificationClip;
    protected readonly AssetRef<AudioClip> _contactRequestClip;
    protected readonly AssetRef<AudioClip> _inviteClip;
    protected readonly AssetRef<AudioClip> _inviteRequestClip;
    protected readonly AssetRef<AudioClip> _sociableClip;
    protected readonly AssetRef<AudioClip> _userJoinClip;
    protected readonly AssetRef<AudioClip> _userLeaveClip;

    public static float ONLINE_NOTIFICATION_DELAY = 5f;

    private UIBuilder uiBuilder;

    private NotificationSettings _settings;

    // SessionAdded ignores any session whose begin time is more than this long before the event.
    public static TimeSpan NewSessionTime => TimeSpan.FromSeconds(60.0);

    // Minimum gap between two online toasts for the same user, enforced through _lastOnlineUpdate.
    public static TimeSpan OnlineStatusCooldown => TimeSpan.FromSeconds(60.0);

    public static TimeSpan SociableStatusCooldown => TimeSpan.FromSeconds(60.0);

    // Set in OnAwake. OnDestroy clears it only while it still points at the destroyed instance, so
    // destroying an older panel never unsets a newer one.
    public static NotificationPanel Current { get; private set; }

    public override bool UserspaceOnly => true;
    // The height 176 is five items of 36 minus the trailing 4 of spacing: 5 × 36 − 4 = 176.
    public static float2 CANVAS_SIZE => new float2(260f, 176f);

    // Scales the 176-unit canvas height to PHYSICAL_HEIGHT: 0.25 / 176 ≈ 0.00142 per canvas unit.
    public static float VR_SCALE => 0.25f / CANVAS_SIZE.y;

    // Holds closures that replay AddNotification with the original arguments, captured while the
    // status is Away. Only the five newest are kept.
    private Queue<Action> delayedNotifications = new Queue<Action>();

    // World time of the last played clip. Starting at -1 lets the first clip pass the 0.1 s
    // spacing check from world time zero onward.
    private double lastSoundEffect = -1.0;

    // Decremented once per row, so every new row gets a smaller OrderOffset than all earlier rows.
    private long _orderOffset = int.MaxValue;

    private List<NotificationItem> _items = new List<NotificationItem>();

    // UTC time of the last online toast per user id, used for the cooldown check.
    private Dictionary<string, DateTime> _lastOnlineUpdate = new Dictionary<string, DateTime>();

    private Dictionary<string, DateTime> _lastSociableUpdate = new Dictionary<string, DateTime>();

    // Returns the id of the contact selected in the contacts dialog, but only while that dialog's
    // slot is active. Otherwise it returns null. Message toasts from that sender are suppressed.
    private string OpenUserId
    {
        get
        {
            ContactsDialog contactsDialog = World.GetGloballyRegisteredComponent<ContactsDialog>();
            if (contactsDialog == null || !contactsDialog.Slot.IsActive)
            {
                return null;
            }
            return contactsDialog.SelectedContact?.ContactUserId;
        }
    }

    protected override void OnAwake()
    {
        DisplayDuration.Value = 10f;
        Current = this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (Current == this)
        {
            Current = null;
        }
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        Engine.Cloud.Messages.OnMessageReceived -= Messages_OnMessageReceived;
        Engine.Cloud.Contacts.ContactAdded -= ContactAdded;
        Engine.Cloud.Contacts.ContactStatusChanged -= ContactStatusUpdated;
        Engine.Cloud.Sessions.SessionAdded -= SessionAdded;
    }

    private void SessionAdded(SessionInfo session)
    {
        // Skips sessions hosted from this machine or by the current user, and sessions that began
        // over NewSessionTime ago. For example, a session begun 90 s earlier gives 90 > 60, so no
        // toast.
        if (!(session.HostMachineId == Engine.LocalDB.LocalOwnerID) && !(session.HostUserId == Cloud.CurrentUserID) && !(DateTime.UtcNow - session.SessionBeginTime > NewSessionTime))
        {
            // If parsing fails, thumbnailUrl stays null and the row is built without a thumbnail.
            Uri.TryCreate(session.ThumbnailUrl, UriKind.Absolute, out var thumbnailUrl);
            bool isContact = Cloud.Contacts.IsContact(session.HostUserId, true);
            // Chooses the contact or the public setting. With no settings the value is null,
            // GetValueOrDefault turns it into 0, and AddNotification treats 0 as off.
            NotificationType? notificationType = (isContact ? _settings?.ContactSessionStarted.Value : _settings?.PublicSessionStarted.Value);
            RunSynchronously(delegate
            {
                AddNotification(session.HostUserId, LocaleHelper.GetLocalized(this, "Notifications.SessionStarted", "<b>{0}</b>") + " " + session.Name, thumbnailUrl, RadiantUI_Constants.Dark.CYAN, notificationType.GetValueOrDefault(), session.HostUsername, null, null);
            });
        }
    }

    internal void UserJoined(string userId, string username, Uri sessionThumbnailUrl)
    {
        RunSynchronously(delegate
        {
            // The `?? 0` means that without settings the type is 0, so the notification is
            // dropped.
            AddNotification(userId, LocaleHelper.GetLocalized(this, "Notifications.UserJoined", "<b>{0}</b>"), sessionThumbnailUrl, RadiantUI_Constants.Dark.GREEN, _settings?.UserJoinAndLeave.Value ?? 0, username, null, _userJoinClip.Target);
        });
    }

    internal void UserLeft(string userId, string username, Uri sessionThumbnailUrl)
    {
        RunSynchronously(delegate
        {
            AddNotification(userId, LocaleHelper.GetLocalized(this, "Notifications.UserLeft", "<b>{0}</b>"), sessionThumbnailUrl, RadiantUI_Constants.Dark.RED, _settings?.UserJoinAndLeave.Value ?? 0, username, null, _userLeaveClip.Target);
        });
    }

    private void OnNotificationSettingsChanged(NotificationSettings settings)
    {
        _settings = settings;
    }

    private void ContactAdded(ContactData data)
    {
        // Only incoming contact requests produce a toast. The header still shows the contact's
        // username when AddNotification can look the contact up by id.
        if (data.Contact.IsContactRequest)
        {
            RunSynchronously(delegate
            {
                AddNotification(data.UserId, LocaleHelper.GetLocalized(this, "Notifications.ReceivedContactRequest", "<b>{0}</b>"), null, RadiantUI_Constants.Dark.PURPLE, _settings?.ContactRequest.Value ?? 0, "N/A", null, _contactRequestClip.Target);
            });
        }
    }

    private void ContactStatusUpdated(ContactData contact)
    {
        // Only accepted contacts that are not the user's own contact are considered.
        if (contact.Contact.ContactStatus != ContactStatus.Accepted)
        {
            return;
        }
        if (contact.Contact.IsSelfContact)
        {
            return;
        }
        // Status changes within 15 s of the initial session activation produce no toasts.
        if ((DateTime.UtcNow - Cloud.Session.InitialSessionActivationTime).TotalSeconds < 15.0)
        {
            return;
        }
        // A missing status is read as the enum's default value on both sides.
        OnlineStatus previousStatus = contact.PreviousStatus.OnlineStatus.GetValueOrDefault();
        OnlineStatus currentStatus = contact.CurrentStatus.OnlineStatus.GetValueOrDefault();
        if (previousStatus != currentStatus)
        {
            bool sociableNotification = false;
            // With UserSociable off or no settings, only a change from a status other than Online
            // or Sociable into Online or Sociable notifies, always as an online toast. For
            // example, Offline→Sociable shows an online toast, while Online→Sociable shows
            // nothing.
            if ((_settings?.UserSociable.Value ?? 0) == 0)
            {
                if (previousStatus == OnlineStatus.Online || previousStatus == OnlineStatus.Sociable)
                {
                    return;
                }
                if (currentStatus != OnlineStatus.Online && currentStatus != OnlineStatus.Sociable)
                {
                    return;
                }
            }
            else
            {
                // With UserSociable on, a change away from Sociable never notifies. A change into
                // Sociable gives a sociable toast. A change into Online from any other status
                // gives an online toast, so Online→Sociable shows a sociable toast.
                if (previousStatus == OnlineStatus.Sociable)
                {
                    return;
                }
                if (currentStatus != OnlineStatus.Sociable && currentStatus != OnlineStatus.Online)
                {
                    return;
                }
                if (currentStatus == OnlineStatus.Sociable)
                {
                    sociableNotification = true;
                }
            }
            if (sociableNotification)
            {
                // The timestamp is stored only when the toast passes this check. For example, a
                // toast at 0 s blocks the same user until 60 s, so a change at 30 s is skipped and
                // one at 70 s is shown. The timestamp is stored even if AddNotification later
                // drops the toast.
                if (_lastSociableUpdate.TryGetValue(contact.UserId, out var lastSociable) && DateTime.UtcNow - lastSociable < SociableStatusCooldown)
                {
                    return;
                }
                _lastSociableUpdate[contact.UserId] = DateTime.UtcNow;
            }
            else
            {
                if (_lastOnlineUpdate.TryGetValue(contact.UserId, out var lastOnline) && DateTime.UtcNow - lastOnline < OnlineStatusCooldown)
                {
                    return;
                }
                _lastOnlineUpdate[contact.UserId] = DateTime.UtcNow;
            }
            RunSynchronously(delegate
            {
                if (sociableNotification)
                {
                    AddNotification(contact.UserId, LocaleHelper.GetLocalized(this, "Notifications.IsSociable"), null, RadiantUI_Constants.Dark.CYAN, _settings.UserSociable.Value, "N/A", null, _sociableClip.Target);
                }
                else
                {
                    AddNotification(contact.UserId, LocaleHelper.GetLocalized(this, "Notifications.IsOnline"), null, RadiantUI_Constants.Dark.GREEN, _settings?.UserOnline.Value ?? 0, "N/A", null, null);
                }
            });
        }
    }

    public void Messages_OnMessageReceived(Message message)
    {
        // Sent, already-read and prefetched messages are ignored, as are messages from the contact
        // currently open in the contacts dialog.
        if (message.IsSent)
        {
            return;
        }
        if (message.IsRead)
        {
            return;
        }
        if (message.IsPreFetched)
        {
            return;
        }
        if (OpenUserId == message.SenderId)
        {
            return;
        }

        RunSynchronously(delegate
        {
            switch (message.MessageType)
            {
                case SkyFrost.Base.MessageType.Text:
                    {
                        // Uses the short overload: neutral dark colour, an "N/A" fallback header
                        // and no thumbnail.
                        AddNotification(message.SenderId, message.Content, null, _settings?.Message.Value ?? 0, _notificationClip.Target);
                        break;
                    }
                case SkyFrost.Base.MessageType.SessionInvite:
                    {
                        SessionInfo sessionInfo = message.ExtractContent<SessionInfo>();
                        // An invalid or missing thumbnail URL leaves sessionThumbnail null, so no
                        // thumbnail is shown.
                        Uri.TryCreate(sessionInfo.ThumbnailUrl, UriKind.Absolute, out var sessionThumbnail);
                        AddNotification(message.SenderId, LocaleHelper.GetLocalized(this, "Notifications.ReceivedInvite", "<b>{0}</b>") + " " + sessionInfo.Name, sessionThumbnail, RadiantUI_Constants.Dark.YELLOW, _settings?.Invite.Value ?? 0, "N/A", null, _inviteClip.Target);
                        break;
                    }
                case SkyFrost.Base.MessageType.InviteRequest:
                    {
                        InviteRequest inviteRequest = message.ExtractContent<InviteRequest>();
                        // Granted requests produce no toast.
                        if (!inviteRequest.IsGranted)
                        {
                            string requestText ;
                            // When the current user is the one being asked, the direct text is
                            // used. Otherwise the forwarded text names UsernameToInvite.
                            if (inviteRequest.RequestingFromUserId == Cloud.CurrentUserID)
                            {
                                requestText = LocaleHelper.GetLocalized(this, "Notifications.ReceivedInviteRequestDirect".AsLocaleKey());
                            }
                            else
                            {
                                requestText = LocaleHelper.GetLocalized(this, "Notifications.ReceivedInviteRequestForwarded", "<b>{0}</b>") + " " + inviteRequest.UsernameToInvite;
                            }
                            AddNotification(message.SenderId, requestText, null, RadiantUI_Constants.Dark.PURPLE, _settings?.InviteRequest.Value ?? 0, "N/A", null, _inviteRequestClip.Target);
                        }

                        break;
                    }
                case SkyFrost.Base.MessageType.Object:
                    {
                        Record record = message.ExtractContent<Record>();
                        Uri.TryCreate(record.ThumbnailURI, UriKind.Absolute, out var recordThumbnail);
                        AddNotification(message.SenderId, LocaleHelper.GetLocalized(this, "Notifications.ReceivedItem", "<b>{0}</b>") + " " + record.Name, recordThumbnail, _settings?.Message.Value ?? 0, _notificationClip.Target);
                        break;
                    }
                case SkyFrost.Base.MessageType.Sound:
                    // Voice messages use the fixed voice icon as their thumbnail.
                    AddNotification(message.SenderId, LocaleHelper.GetLocalized(this, "Notifications.VoiceMessage", "<b>{0}</b>"), OfficialAssets.Graphics.Icons.Voice.Normal, RadiantUI_Constants.Dark.CYAN, _settings?.Message.Value ?? 0, "N/A", null, _notificationClip.Target);
                    break;
            }
        });
    }

    // The role change is logged even when no panel exists. The closure reads Current again when it
    // runs. Without settings this defaults to Full instead of 0, and the null user id leaves the
    // row without a click action.
    public static void RoleChangedNotification(string oldRole, string newRole, World world)
    {
        UniLog.Log($"Role changed from {oldRole} to {newRole}. Current: {Current}");
        Current?.RunSynchronously(delegate
        {
            string mainMessage = LocaleHelper.GetLocalized(Current, "Notifications.PermissionChanged", null, ("new", newRole));
            string message = LocaleHelper.GetLocalized(Current, "Notifications.PermissionChangedDetail", null, ("old", oldRole), ("world", world.Name));
            Current.AddNotification(null, message, Userspace.GetThumbnailData(world)?.PublicThumbnailUrl, RadiantUI_Constants.Dark.RED, Current._settings?.PermissionChanged.Value ?? NotificationType.Full, mainMessage, null, Current._notificationClip.Target);
        });
    }

    // Lets other code post a notification. This does nothing while no panel is current.
    public static void ShowNotification(string userId, string message, Uri thumbnail, colorX color, NotificationType type)
    {
        Current?.RunSynchronously(delegate
        {
            Current.AddNotification(userId, message, thumbnail, color, type);
        });
    }

    // Fills in the neutral dark colour and the "N/A" fallback header.
    private void AddNotification(string userId, string message, Uri thumbnail, NotificationType type, IAssetProvider<AudioClip> clip = null)
    {
        AddNotification(userId, message, thumbnail, RadiantUI_Constants.Neutrals.DARK, type, "N/A", null, clip);
    }

    private void AddNotification(string userId, string message, Uri thumbnail, colorX color, NotificationType type, string mainMessage = "N/A", Uri overrideProfile = null, IAssetProvider<AudioClip> clip = null)
    {
        // Busy drops the notification entirely, without queueing it.
        if (Engine.Cloud.Status.OnlineStatus == OnlineStatus.Busy)
        {
            return;
        }
        // Type 0 means the setting for this kind of notification is off.
        if ((int)type == 0)
        {
            return;
        }
        colorX baseColor = color;
        colorX textColor = RadiantUI_Constants.Neutrals.LIGHT;
        // While Away, the full call is queued for replay instead of shown. After enqueueing a
        // sixth entry, the oldest is dequeued, so at most five remain.
        if (Engine.Cloud.Status.OnlineStatus == OnlineStatus.Away)
        {
            delayedNotifications.Enqueue(delegate
            {
                AddNotification(userId, message, thumbnail, color, type, mainMessage, overrideProfile, clip);
            });
            if (delayedNotifications.Count > 5)
            {
                delayedNotifications.Dequeue();
            }
            return;
        }
        // A sound needs a clip, an AudioOnly or Full type, and at least 0.1 s of world time since
        // the last sound. With two notifications in the same frame, only the first plays. Pitch
        // varies randomly between 0.95 and 1.05.
        if (clip != null && (type == NotificationType.AudioOnly || type == NotificationType.Full) && Time.WorldTime - lastSoundEffect >= 0.10000000149011612)
        {
            SlotAssets.PlayOneShot(Slot, clip, 1f, InputInterface.VR_Active, null, RandomX.Range(0.95f, 1.05f), true, AudioDistanceSpace.Global, false).SetupAsUI();
            lastSoundEffect = Time.WorldTime;
        }
        // AudioOnly stops here, after its sound, without building a row.
        if (type != NotificationType.ToastOnly && type != NotificationType.Full)
        {
            return;
        }
        uiBuilder.Style.TextColor = textColor;
        NotificationItem notificationItem = new NotificationItem();
        notificationItem.userId = userId;
        notificationItem.addTime = DateTime.UtcNow;
        // The contact is looked up only for a non-blank id. It supplies the header username and
        // the profile icon.
        Contact contact = (string.IsNullOrWhiteSpace(userId) ? null : Engine.Cloud.Contacts.GetContact(userId));
        colorX maskColor = baseColor.SetA(0.95f);
        // The row root is a mask tinted with the given colour at alpha 0.95, styled with the
        // button sprite and nine-slice sizing.
        Mask mask = uiBuilder.Mask(in maskColor, true, true);
        Image image = mask.Slot.GetComponent<Image>();
        image.Sprite.Target = uiBuilder.Style.ButtonSprite;
        image.NineSliceSizing.Value = uiBuilder.Style.NineSliceSizing;
        notificationItem.root = uiBuilder.Current;
        notificationItem.element = uiBuilder.Current.GetComponentOrAttach<LayoutElement>();
        notificationItem.element.UseZeroMetrics.Value = true;
        notificationItem.element.MinHeight.Value = 0f;
        uiBuilder.Current.OrderOffset = _orderOffset--;
        Image tintImage = uiBuilder.Current.GetComponent<Image>();
        Button button = uiBuilder.Current.AttachComponent<Button>();
        // The button's first colour driver drives the mask's image tint, so hover and press states
        // tint the whole row.
        button.ColorDrivers[0].ColorDrive.Target = tintImage.Tint;
        // Rows without a user id get no press action.
        if (userId != null)
        {
            button.SetupAction(OnNotificationPressed, userId);
        }
        _ = uiBuilder.CurrentRect;
        uiBuilder.Nest();
        uiBuilder.Panel();
        // The row is 32 units tall. Its left 32-unit strip holds the profile circle, and a 48-unit
        // footer on the right holds the thumbnail.
        uiBuilder.SetFixedHeight(32f);
        uiBuilder.VerticalHeader(32f, out var profileArea, out var footer);
        uiBuilder.NestInto(footer);
        uiBuilder.VerticalFooter(48f, out var messageFooter, out var header);
        uiBuilder.NestInto(header);
        // The remaining area is split at 0.6. ForceNext places the message in the second part and
        // the bold name in the first.
        uiBuilder.SplitVertically(0.6f, out var first, out var second);
        uiBuilder.ForceNext = second;
        uiBuilder.Text(message, bestFit: true, Elements.Core.Alignment.MiddleLeft, parseRTF: true);
        uiBuilder.ForceNext = first;
        // The contact's username is preferred. Otherwise mainMessage is shown, for example the
        // role text from RoleChangedNotification.
        uiBuilder.Text("<b>" + (contact?.ContactUsername ?? mainMessage) + "</b>", bestFit: true, Elements.Core.Alignment.MiddleLeft, parseRTF: true);
        uiBuilder.NestOutFrom(footer);
        uiBuilder.NestInto(profileArea);
        uiBuilder.SpriteMask(uiBuilder.CircleSprite, false);
        uiBuilder.SetPadding(2f);
        uiBuilder.Nest();
        // The contact's icon is replaced by overrideProfile when one is given. With neither, the
        // circle stays empty.
        Uri.TryCreate(contact?.Profile?.IconUrl, UriKind.Absolute, out var profileUrl);
        if (overrideProfile != null)
        {
            profileUrl = overrideProfile;
        }
        if (profileUrl != null)
        {
            uiBuilder.Image(profileUrl);
            // Anchors from -1 to 2 make the image three times the rect's width, centred, so the
            // circle mask crops its sides.
            uiBuilder.CurrentRect.AnchorMin.Value = new float2(-1f, 0f);
            uiBuilder.CurrentRect.AnchorMax.Value = new float2(2f, 1f);
        }
        uiBuilder.NestOut();
        if (thumbnail != null)
        {
            uiBuilder.NestInto(messageFooter);
            uiBuilder.Mask();
            uiBuilder.Nest();
            uiBuilder.Image(thumbnail);
            uiBuilder.CurrentRect.AnchorMin.Value = new float2(-1f, 0f);
            uiBuilder.CurrentRect.AnchorMax.Value = new float2(2f, 1f);
        }
        // Returns the builder to the mask's rect so that the next row is built as a sibling, not
        // nested inside this one.
        uiBuilder.NestOutFrom(mask.RectTransform);
        button.SetTintColorMode(InteractionElement.ColorMode.Multiply);
        // The base colour tweens from a bright highlight at alpha 0.75 over 0.5 s, flashing each
        // new row.
        colorX highlightColor = new colorX(1.5f, 1.2f, 0.5f, 1f, ColorProfile.sRGB);
        button.BaseColor.TweenFrom(highlightColor.SetA(0.75f), 0.5f);
        _items.Add(notificationItem);
    }

    [SyncMethod(typeof(Delegate),null)]
    private void OnNotificationPressed(IButton button, ButtonEventData eventData, string userId)
    {
        Userspace.UserspaceWorld.GetRadiantDash().OpenContact(userId);
    }

    // Per-row record kept in _items: the row's root slot, its layout element, the creation time
    // and the user id. show and showLerp are not set in AddNotification.
    private class NotificationItem
    {
        public Slot root;
        public LayoutElement element;
        public DateTime addTime;
        public float showLerp;
        public bool show;
        public string userId;
    }
}
