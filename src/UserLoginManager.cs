/*
 * Reflects the cloud session's current user into outputs on every update and, in the userspace
 * world only, drives a login/logout button. Profile fields refresh only when the user changes or
 * on the first update, and the button label only when the login, logout or confirmation state
 * changes. DoLoginLogout uses a two-click logout: the first click arms confirmation for two
 * seconds and the second logs out. Without a user, it opens a login dialog.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Cloud")]
[GloballyRegistered]
public class UserLoginManager : Component
{
    public readonly RawOutput<bool> IsLoggedIn;
    public readonly RawOutput<bool> IsLoggingOut;
    public readonly RawOutput<string> CurrentUsername;
    public readonly RawOutput<string> CurrentUserId;
    public readonly RawOutput<string> CurrentAccountType;
    public readonly RawOutput<colorX?> CurrentAccountColorOverride;
    [NonPersistent] public readonly Sync<Uri> CurrentProfileIcon;

    public readonly SyncRef<Button> LoginLogoutButton;

    private SkyFrost.Base.User _lastUser;
    private bool _initialized;
    private bool _confirmLogout;

    private bool _lastLoggedIn;
    private bool _lastLoggingOut;
    private bool _lastConfirmLogout;

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();

        var user = Cloud.Session.CurrentUser;

        IsLoggedIn.Value = user != null;
        IsLoggingOut.Value = Userspace.IsLoggingOut;
        // Refreshes when the user differs from the last one seen, or on the first update.
        if (_lastUser != user || !_initialized)
        {
            _lastUser = user;
            if (user != null)
            {
                CurrentUsername.SetLocalized(user.Username);
                CurrentUserId.Value = user.Id;
                CurrentAccountType.SetLocalized(user.GetAccountName(Cloud.Platform.Name, out colorX? overrideColor));
                CurrentAccountColorOverride.Value = overrideColor;
                // A missing or unparsable icon URL leaves resultUri null, which clears the icon.
                Uri.TryCreate(user?.Profile?.IconUrl, UriKind.Absolute, out var resultUri);
                CurrentProfileIcon.Value = resultUri;
            }
            else
            {
                CurrentUsername.SetLocalized("Account.Anonymous".AsLocaleKey("<i>{0}</i>"));
                CurrentUserId.Value = null;
                CurrentAccountType.SetLocalized(null);
                CurrentAccountColorOverride.Value = null;
                CurrentProfileIcon.Value = OfficialAssets.Graphics.Thumbnails.AnonymousHeadset;
            }
        }

        // Everything below applies only in the userspace world.
        if (World != Userspace.UserspaceWorld)
        {
            return;
        }

        if (LoginLogoutButton.Target != null)
        {
            // _initialized is still false on the first pass, so the label is always set once.
            if (_lastLoggedIn != IsLoggedIn.Value ||
                _lastLoggingOut != IsLoggingOut.Value ||
                _confirmLogout != _lastConfirmLogout ||
                !_initialized)
            {
                LocaleString localizedContent;
                // Priority order: logging out, then a pending confirmation, then logged in, then
                // logged out.
                if (Userspace.IsLoggingOut)
                {
                    localizedContent = "Account.LoggingOut".AsLocaleKey();
                }
                else if (_confirmLogout)
                {
                    localizedContent = "Account.LogoutConfirm".AsLocaleKey("<color=#f00>{0}</color>");
                }
                else if (IsLoggedIn.Value)
                {
                    localizedContent = "Account.Logout".AsLocaleKey();
                }
                else
                {
                    localizedContent = "Account.LoginOrRegister".AsLocaleKey();
                }

                LoginLogoutButton.Target.Label.LocaleContent = localizedContent;
                // Remembers the shown state so the label is rebuilt only when that state changes.
                _lastLoggedIn = IsLoggedIn;
                _lastLoggingOut = IsLoggingOut;
                _lastConfirmLogout = _confirmLogout;
            }
        }

        if (!_initialized)
        {
            _initialized = true;
        }
    }

    [SyncMethod]
    public void DoLoginLogout(IButton button, ButtonEventData eventData)
    {
        if (World != Userspace.UserspaceWorld)
        {
            // We should never be able to click this when we are not in the Userspace world.
            return;
        }

        // Clicks during a logout are ignored.
        if (Userspace.IsLoggingOut)
        {
            return;
        }

        if (Cloud.Session.CurrentUser != null)
        {
            if (_confirmLogout)
            {
                _confirmLogout = false;
                Userspace.LogoutUser();
            }
            else
            {
                _confirmLogout = true;
                // If no second click arrives within two seconds, the confirmation lapses and the
                // label returns to Logout on the next update.
                RunInSeconds(
                    2,
                    () =>
                    {
                        _confirmLogout = false;
                    });
            }
        }
        else
        {
            var canvas =
                Slot.OpenModalOverlay(new float2(2, 4.5f) * 0.2f);

            // Prefers a modal login dialog. If no overlay can be opened, it falls back to the
            // dash's login screen.
            if (canvas != null)
            {
                canvas.Slot.AttachComponent<LoginDialog>();
                return;
            }

            UserspaceRadiantDashExtensions.GetRadiantDash(World).FocusScreenOrAttach<LoginScreen>();
        }
    }
}
