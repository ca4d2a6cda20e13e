/*
 * Runs an account dialog that signs the user in, registers a new account, recovers a login with a
 * mailed code, or signs in through a SAML 2 provider, redrawing its content for each State through
 * BuildUI. On attach it picks the first view from the configured login methods, going straight to
 * SAML provider loading when SAML 2 is the only method. While it is active it keeps the local home
 * world focused and remembers the world it took focus from, handing focus back when deactivated or
 * destroyed. Button handlers check the input fields, flash the first bad one and stop, or start
 * background tasks against the cloud session and user APIs. SetInteraction disables the buttons
 * while a request runs, and failure paths turn them back on.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

#pragma warning disable CA1416 // Validate platform compatibility
namespace FenrefenEngine;

[Category("Hidden")]
public partial class LoginDialog : Component
{
    /// <summary>
    /// The display mode the login dialog was in.
    /// </summary>
    public enum State
    {
        /// <summary>
        /// Login view, where the user can input their login credentials
        /// </summary>
        Login,

        /// <summary>
        /// Register view, where the user can create a new account
        /// </summary>
        Register,

        /// <summary>
        /// Message view, where the user can be presented with a message
        /// </summary>
        Message,

        /// <summary>
        /// Lost password view, where the user can retrieve their password by resetting it
        /// </summary>
        LostPassword,

        /// <summary>
        /// Recover login view, where the user can recover their login by entering a token
        /// </summary>
        RecoverLogin,

        /// <summary>
        /// SAML 2 selection view, where the user can select their SAML 2 login method
        /// </summary>
        Saml2Selection,

        /// <summary>
        /// The user is currently being logged in to SAML 2, this view restricts user interaction
        /// </summary>
        LoggingInSaml2,
    }

    /// <summary>
    /// Whether to only allow registrations, this is used to display the login dialog in a register-only mode
    /// </summary>
    public readonly Sync<bool> RegisterOnly;

    /// <summary>
    /// Whether the user can interact with the UI, this is used to disable the UI when an operation is in progress
    /// </summary>
    protected readonly Sync<bool> _interactionEnabled;

    /// <summary>
    /// Slide region attached to this component's slot in OnAttach, before any view is opened.
    /// </summary>
    protected readonly SyncRef<SlideSwapRegion> _swapRegion;

    /// <summary>
    /// Input fields read by the button handlers through TargetString; _password and _passwordRepeat
    /// serve both registration and password reset, and _email serves both registration and the
    /// recovery code request.
    /// </summary>
    protected readonly SyncRef<TextField> _username;
    protected readonly SyncRef<TextField> _email;
    protected readonly SyncRef<TextField> _emailRepeat;
    protected readonly SyncRef<TextField> _password;
    protected readonly SyncRef<TextField> _passwordRepeat;
    protected readonly SyncRef<TextField> _recoveryCode;
    protected readonly SyncRef<TextField> _promoCode;

    /// <summary>
    /// Birth date parts; OnCommonUpdate enables the register button only while all three parse as
    /// valid, and DoRegister builds the date from their values.
    /// </summary>
    protected readonly SyncRef<IntTextEditorParser> _birthMonth;
    protected readonly SyncRef<IntTextEditorParser> _birthDay;
    protected readonly SyncRef<IntTextEditorParser> _birthYear;

    /// <summary>
    /// Remember-login is read by login, registration and password reset; the policies box must be
    /// checked before a registration is sent.
    /// </summary>
    protected readonly SyncRef<Checkbox> _rememberLogin;
    protected readonly SyncRef<Checkbox> _policies;

    /// <summary>
    /// Left out of SetInteraction because OnCommonUpdate recomputes its Enabled on every update.
    /// </summary>
    protected readonly SyncRef<Button> _registerButton;

    /// <summary>
    /// Email captured when a recovery code is requested; DoResetPassword later uses it as the login
    /// credential instead of reading the email field again.
    /// </summary>
    protected readonly Sync<string> _loginEmail;

    /// <summary>
    /// World to give focus back to when the dialog is deactivated or destroyed.
    /// </summary>
    private World _originalWorld;
    /// <summary>
    /// Cleared through ClearStoredCredentials when the component is disposed.
    /// </summary>
    private string? _storedUsername;
    private string? _storedEmail;
    private string? _storedPassword;
    private DateTimeOffset _storedDateOfBirth;
    /// <summary>
    /// Source for the SAML 2 login in progress; OpenLogin and OnDispose cancel it and set it to
    /// null.
    /// </summary>
    private CancellationTokenSource? _loginCancellationSource;
    /// <summary>
    /// Filled by LoadSamlSelection with the providers returned for Engine.UniverseId.
    /// </summary>
    private List<SamlIdentityProvider>? _samlProviders;

    public override bool UserspaceOnly => true;

    /// <summary>
    /// Cancels any SAML login still awaiting before the base dispose runs, then drops the world
    /// reference and the stored credentials.
    /// </summary>
    protected override void OnDispose()
    {
        _loginCancellationSource?.Cancel();
        _loginCancellationSource = null;

        base.OnDispose();
        _originalWorld = null;
        ClearStoredCredentials();
    }

    private void ClearStoredCredentials()
    {
        _storedUsername = null;
        _storedEmail = null;
        _storedPassword = null;
    }

    /// <summary>
    /// Checks whether a login method should be available based on Engine configuration
    /// </summary>
    /// <param name="method"><see cref="LoginMethods"/> identifying the login method</param>
    /// <returns>Whether <paramref name="method"/> is available for use</returns>
    private bool CanUseLoginMethod(LoginMethods method)
    {
        // A null AvailableLoginMethods list means no restriction, so every method counts as
        // usable; otherwise the method must be in the list.
        return Engine.Config.AvailableLoginMethods?.Contains(method) ?? true;
    }

    /// <summary>
    /// Checks whether the login dialog should skip past the login method selection and directly
    /// display SAML 2 provider selection.
    /// </summary>
    /// <returns>Whether the login dialog should skip past the login method selection.</returns>
    private bool ShouldSkipToSAML()
    {
        // True only when SAML2 is allowed and the list holds exactly one entry, which means the
        // list is exactly SAML2. With a null list the first check passes but null == 1 is false,
        // so the result is false.
        return CanUseLoginMethod(LoginMethods.SAML2)
            && Engine.Config.AvailableLoginMethods?.Count == 1;
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        _swapRegion.Target = Slot.AttachComponent<SlideSwapRegion>();

        // Remembers the world that had focus when the dialog appeared.
        _originalWorld = Engine.WorldManager.FocusedWorld;

        // Disable register-only if not using a registration-capable method
        if (!CanUseLoginMethod(LoginMethods.Password) && RegisterOnly.Value)
            RegisterOnly.Value = false;

        // Skip straight to loading & displaying SAML provider selection if only SAML is permitted
        if (ShouldSkipToSAML())
        {
            // Returning here leaves no view open until the providers are loaded and
            // LoadSamlSelection opens one.
            StartTask(LoadSamlSelection);
            return;
        }

        Open(RegisterOnly.Value ? State.Register : State.Login);
    }

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();

        // Whenever another world takes focus, that world is recorded and focus is forced back to
        // the local home, so TryFocusOriginal later restores the world the user last picked.
        if (Engine.WorldManager.FocusedWorld != Userspace.LocalHome)
        {
            _originalWorld = Engine.WorldManager.FocusedWorld;
            Engine.WorldManager.FocusWorld(Userspace.LocalHome);
        }

        // Recomputed every update; with _interactionEnabled false the button stays disabled, even
        // though SetInteraction skips it.
        if (_registerButton.Target != null)
            _registerButton.Target.Enabled = _birthDay.Target.ParsedValue.IsValid &&
                                             _birthMonth.Target.ParsedValue.IsValid &&
                                             _birthYear.Target.ParsedValue.IsValid &&
                                             _interactionEnabled.Value;
    }

    protected override void OnDestroy()
    {
        // Hands focus back to the remembered world when the dialog goes away.
        TryFocusOriginal();
    }

    protected override void OnActivated()
    {
        // Re-records the focused world each time the component becomes active again.
        _originalWorld = Engine.WorldManager.FocusedWorld;
    }

    protected override void OnDeactivated()
    {
        TryFocusOriginal();
    }

    private void TryFocusOriginal()
    {
        // A destroyed world is skipped, leaving focus where it is.
        if (_originalWorld != null && !_originalWorld.IsDestroyed)
            Engine.WorldManager.FocusWorld(_originalWorld);
    }

    public void Open(State state)
    {
        // Opens a view with no slide animation and no message.
        BuildUI(state, SlideSwapRegion.Slide.None, null, default);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnPolicesClick(IButton button, ButtonEventData eventData)
    {
        // Process.Start runs in the background so opening the policies page does not block the
        // update.
        RunInBackground(() => Process.Start(Cloud.Platform.PoliciesPage));
    }

    /// <summary>
    /// Sets the interaction state of all required interaction components.
    /// </summary>
    /// <remarks>
    /// Each component is visited recursively and set accordingly.
    /// </remarks>
    /// <param name="enabled">Whether the UI should be interactable</param>
    private void SetInteraction(bool enabled)
    {
        // Stored so OnCommonUpdate can apply the same state to the register button.
        _interactionEnabled.Value = enabled;
        // Walks every Button below this slot; returning true keeps the walk going.
        Slot.ForeachComponentInChildren<Button>(b =>
        {
            if (b == _registerButton.Target) return true;
            b.Enabled = enabled;
            return true;
        });
    }

    private void Close(IButton button, ButtonEventData eventData)
    {
        Close();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void DoLogin(IButton button, ButtonEventData eventData)
    {
        // The login name is passed on as the credential; only blank checks happen here, and the
        // first blank field is flashed before returning.
        var loginName = _username.Target.TargetString;
        var password = _password.Target.TargetString;
        var rememberMe = _rememberLogin.Target.IsChecked;

        if (string.IsNullOrWhiteSpace(loginName))
        {
            FlashError(_username);
            return;
        }

        if (string.IsNullOrWhiteSpace(password))
        {
            FlashError(_password);
            return;
        }

        StartTask(async () => await Login(loginName, new PasswordLogin(password), rememberMe));
    }

    private async Task LoadSamlSelection()
    {
        // Fetches the SAML identity providers for this universe, keeping only the result's Entity.
        _samlProviders = (await Cloud.Apps.GetSamlProviders(Engine.UniverseId)).Entity;

        // If there's only one provider available, skip the selection screen and log in directly
        if (_samlProviders is [var provider])
        {
            DoLoginSaml2Internal(provider.EntityId);
            return;
        }

        Open(State.Saml2Selection);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void DoLoginSaml2(IButton button, ButtonEventData eventData)
    {
        // Disables the pressed button and shows a loading label so it cannot start a second fetch
        // while the providers load.
        button.Enabled = false;
        LocaleHelper.SetLocalized(button.LabelTextField, "General.Loading".AsLocaleKey());
        StartTask(LoadSamlSelection);
    }

    private void DoLoginSaml2Internal(string entityId)
    {
        // Shows the waiting view first, then makes a new cancellation source whose token the task
        // captures.
        Open(State.LoggingInSaml2);

        _loginCancellationSource = new();
        var cancellation = _loginCancellationSource.Token;

        StartTask(async () =>
        {
            // Signs in through the chosen provider with this machine's secret ID.
            var result = await Cloud.Session.LoginSaml2(entityId, Engine.LocalDB.SecretMachineID, cancellation);

            // If we don't have a result, open the login dialog again
            if (!result)
            {
                Open(State.Login);
                return;
            }

            // If the login was manually cancelled, don't close the dialog
            if (cancellation.IsCancellationRequested)
                return;

            // Close the dialog after logging in
            Close();
        });
    }

    /// <summary>
    /// Overload that takes a provider's entity ID and starts that provider's login directly.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    private void DoLoginSaml2(IButton button, ButtonEventData eventData, string entityId) => DoLoginSaml2Internal(entityId);

    [SyncMethod(typeof(Delegate), null)]
    private void DoRegister(IButton button, ButtonEventData eventData)
    {
        // Emails and promo code are trimmed before comparing or sending; passwords are used
        // exactly as typed.
        var username = _username.Target.TargetString;
        var email = _email.Target.TargetString?.Trim();
        var emailRepeat = _emailRepeat.Target.TargetString?.Trim();
        var password = _password.Target.TargetString;
        var passwordRepeat = _passwordRepeat.Target.TargetString;
        var rememberMe = _rememberLogin.Target.IsChecked;
        var promoCode = _promoCode.Target.TargetString?.Trim();

        // The parsed values are read here but checked only by the date construction below.
        var month = _birthMonth.Target.ParsedValue.Value;
        var day = _birthDay.Target.ParsedValue.Value;
        var year = _birthYear.Target.ParsedValue.Value;

        if (string.IsNullOrWhiteSpace(username))
        {
            FlashError(_username);
            return;
        }

        if (string.IsNullOrWhiteSpace(email))
        {
            FlashError(_email);
            return;
        }

        if (email != emailRepeat)
        {
            SetHeaderMessage("Account.ErrorEmailMismatch".AsLocaleKey(), colorX.Red);
            FlashError(_email);
            FlashError(_emailRepeat);
            return;
        }

        // The password is only compared with its repeat here, with no blank check.
        if (password != passwordRepeat)
        {
            SetHeaderMessage("Account.ErrorPasswordMismatch".AsLocaleKey(), colorX.Red);
            FlashError(_password);
            FlashError(_passwordRepeat);
            return;
        }

        DateTimeOffset dateOfBirth;

        try
        {
            // Impossible dates throw, e.g. year 2001, month 2, day 29 (not a leap year), which the
            // catch turns into an error on all three date fields.
            dateOfBirth = new DateTime(year, month, day);
        }
        catch (Exception)
        {
            SetHeaderMessage("Account.InvalidDateOfBirth".AsLocaleKey(), colorX.Red);
            FlashError(_birthDay);
            FlashError(_birthMonth);
            FlashError(_birthYear);
            return;
        }

        if (!_policies.Target.IsChecked)
        {
            FlashError(_policies);
            return;
        }

        // Interaction stays off through the whole async chain; each failure path below turns it
        // back on.
        SetInteraction(false);
        SetHeaderMessage("Account.Registering".AsLocaleKey(), colorX.Cyan);

        StartTask(async () =>
        {
            UniLog.Log("Registering user...");
            // A successful result carries a registration ID and token that the status polling and
            // session lookup need.
            var registration = await Engine.Cloud.Users.Register(username, email, password, dateOfBirth, promoCode);
            if (registration.IsError)
            {
                UniLog.Error($"Error in registration: {registration}");
                // The server's error text is used as a locale key, with a generic key when it is
                // empty.
                if (string.IsNullOrEmpty(registration.Content))
                    ShowError("Register.UnknownError".AsLocaleKey());
                else
                    ShowError(registration.Content.AsLocaleKey());

                SetInteraction(true);
                return;
            }

            var registrationId = registration.Entity.Id;
            var registrationToken = registration.Entity.Token;

            var registrationResult = await WaitForRegistration(registrationId, registrationToken);
            if (!registrationResult)
            {
                SetInteraction(true);
                return;
            }

            // We've successfully registered, let's try log in with the newly registered account
            var registeredSession = await Engine.Cloud.Users.GetRegisteredSession(registrationId, registrationToken);
            if (registeredSession.IsError)
            {
                ShowError("Register.ManualLoginRequired".AsLocaleKey());
                SetInteraction(true);
                return;
            }

            // Swaps to a message view that highlights the email in the label color and names the
            // platform's contact email and community invite.
            BuildUI(
                State.Message,
                SlideSwapRegion.Slide.Left,
                LocaleHelper.GetLocalized(
                    this,
                    "Account.RegistrationSuccess",
                    null,
                    ("email", $"<color={RadiantUI_Constants.LABEL_HEX}>{email}</color>"),
                    ("appEmail", Cloud.Platform.Email),
                    ("appCommunity", Cloud.Platform.DiscordInviteUrl)
                ),
                "General.Cancel".AsLocaleKey()
            );

            // Signs in with the email as credential once the account is verified.
            await AutoLoginWhenVerified(registeredSession.Entity.Entity, email, new PasswordLogin(password), rememberMe);
        });
    }

    /// <summary>
    /// Polls the registration status every 5 seconds with no overall time limit; it returns false
    /// on a Failed state or a third status-check error, and true once Registered.
    /// </summary>
    private async Task<bool> WaitForRegistration(string id, string token)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(id);
        ArgumentException.ThrowIfNullOrWhiteSpace(token);

        UniLog.Log($"Waiting for registration {id} to be processed...");
        var statusCheckErrors = 0;

        while (true)
        {
            await DelaySeconds(5f);

            var status = await Cloud.Users.GetRegistrationStatus(id, token);
            if (status.IsError)
            {
                UniLog.Error($"Error checking registration status: {status}");

                // The count is never reset, so three errors in total end the wait, whether or not
                // they are consecutive.
                if (++statusCheckErrors >= 3)
                {
                    ShowError("Register.StatusCheckError".AsLocaleKey());
                    return false;
                }

                continue;
            }

            if (status.Entity.State == RegistrationState.Failed)
            {
                UniLog.Error($"Error registering user {id}: {status.Entity.Error}");
                ShowError(status.Entity.Error.AsLocaleKey());
                return false;
            }

            if (status.Entity.State == RegistrationState.Registered)
            {
                UniLog.Log($"Registration {id} succeeded");
                break;
            }

            // Any other state is logged and the loop polls again.
            UniLog.Log($"Registration {id} state: {status.Entity.State}");
        }

        return true;
    }

    /// <summary>
    /// Polls the user every 5 seconds until a lookup succeeds and shows the account as verified;
    /// failed lookups just retry, so the loop only ends on verification.
    /// </summary>
    private async Task AutoLoginWhenVerified(SkyFrost.Base.User user, string email, LoginAuthentication authentication, bool rememberLogin)
    {
        if (user is null) throw new ArgumentNullException(nameof(user));

        CloudResult<SkyFrost.Base.User> getUserResult;
        do
        {
            await DelaySeconds(5f);
            getUserResult = await Cloud.Users.GetUser(user.Id);
        } while (!getUserResult.IsOK || !getUserResult.Entity.IsVerified);

        await Login(email, authentication, rememberLogin);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void RequestRecoveryCode(IButton button, ButtonEventData eventData)
    {
        var email = _email.Target.TargetString;
        // Saved before the blank check, so a blank email is still stored.
        _loginEmail.Value = email;

        if (string.IsNullOrWhiteSpace(email))
        {
            FlashError(_email);
            return;
        }

        SetInteraction(false);
        SetHeaderMessage("Account.Requesting".AsLocaleKey(), colorX.Blue);

        StartTask(async () =>
        {
            var result = await Engine.Cloud.Users.RequestRecoveryCode(email);
            // On success the recovery view opens, where the code and new password are entered.
            if (result.IsOK)
                BuildUI(State.RecoverLogin, SlideSwapRegion.Slide.Left, null, default);
            else
            {
                SetInteraction(true);
                ShowError(result.Content.AsLocaleKey());
            }
        });
    }

    /// <summary>
    /// Disables interaction, then closes on success; a "TOTP" reply opens a two-factor dialog and
    /// calls this method again with the entered code, and a blank code re-enables interaction and
    /// stops.
    /// </summary>
    private async Task Login(string credential, LoginAuthentication authentication, bool rememberLogin, string? totpCode = null)
    {
        SetInteraction(false);
        SetHeaderMessage("Account.LoggingIn".AsLocaleKey(), colorX.Cyan);

        var result = await Engine.Cloud.Session.Login(credential, authentication, Engine.LocalDB.SecretMachineID, rememberLogin, totpCode);
        if (result.IsOK)
        {
            Close();
        }
        else if (result.Content == "TOTP")
        {
            var totpCodeDialog = Slot.OpenModalOverlay(new float2(0.25f, 0.25f), new LocaleString())
                .Slot.AttachComponent<TwoFactorCodeDialog>();

            var enteredTotpCode = await totpCodeDialog.Task;
            if (string.IsNullOrWhiteSpace(enteredTotpCode))
            {
                SetInteraction(true);
                return;
            }

            await Login(credential, authentication, rememberLogin, enteredTotpCode);
        }
        else
        {
            // Any other failure re-enables interaction and shows the server text as a locale key,
            // or a generic key when empty.
            UniLog.Log($"Login Error: {result.State}, {result.Content}");
            SetInteraction(true);

            if (string.IsNullOrEmpty(result.Content))
                ShowError("Login.UnknownError".AsLocaleKey());
            else
                ShowError(result.Content.AsLocaleKey());
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void DoResetPassword(IButton button, ButtonEventData eventData)
    {
        // The credential comes from the email saved by RequestRecoveryCode, not from a field in
        // this view; when it is blank the _email field is flashed.
        var email = _loginEmail.Value;
        var password = _password.Target.TargetString;
        var passwordRepeat = _passwordRepeat.Target.TargetString;
        var recoveryCode = _recoveryCode.Target.TargetString;
        var rememberMe = _rememberLogin.Target.IsChecked;

        if (string.IsNullOrWhiteSpace(email))
        {
            FlashError(_email);
            return;
        }

        if (password != passwordRepeat)
        {
            SetHeaderMessage("Account.ErrorPasswordMismatch".AsLocaleKey(), colorX.Red);
            FlashError(_password);
            FlashError(_passwordRepeat);
            return;
        }

        if (string.IsNullOrWhiteSpace(recoveryCode))
        {
            FlashError(_recoveryCode);
            return;
        }

        // The recovery code goes in with the new password so the login call can apply both.
        var passwordLogin = new PasswordLogin()
        {
            Password = password,
            RecoveryCode = recoveryCode
        };

        StartTask(async () => await Login(email, passwordLogin, rememberMe));
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnCancelRegister(IButton button, ButtonEventData eventData)
    {
        // In register-only mode there is no login view to return to, so cancelling closes the
        // dialog.
        if (RegisterOnly.Value)
            Close();
        else
            BuildUI(State.Login, SlideSwapRegion.Slide.Left, null, default);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OpenLogin(IButton button, ButtonEventData eventData)
    {
        // Cancelling the pending SAML login makes its task see the cancelled token and skip Close.
        _loginCancellationSource?.Cancel();
        _loginCancellationSource = null;

        BuildUI(State.Login, SlideSwapRegion.Slide.Left, null, default);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OpenRegister(IButton button, ButtonEventData eventData) => BuildUI(State.Register, SlideSwapRegion.Slide.Left, null, default);

    [SyncMethod(typeof(Delegate), null)]
    private void OpenLostPassword(IButton button, ButtonEventData eventData) => BuildUI(State.LostPassword, SlideSwapRegion.Slide.Left, null, default);

    private void CancelPressed(IButton button, ButtonEventData eventData) => Close();

    /// <summary>
    /// Tweens the BaseColor of the Button on the field's slot from red back to its current color
    /// over half a second; the slot must carry a Button.
    /// </summary>
    private void FlashError(UIComponent field) =>
        TweenExtensions.TweenFrom(field.Slot.GetComponent<Button>().BaseColor, colorX.Red, 0.5f, CurvePreset.Sine);

    private void FlashError(IntTextEditorParser field) =>
        TweenExtensions.TweenFrom(field.Slot.GetComponent<Button>().BaseColor, colorX.Red, 0.5f, CurvePreset.Sine);

    /// <summary>
    /// Wraps the message in bold color markup with {0} as its slot and shows it as the container
    /// title.
    /// </summary>
    private void SetHeaderMessage(in LocaleString message, colorX color)
    {
        Slot.SetContainerTitle(message.SetFormat($"<b><color={color.ToHexString(false)}>{{0}}</color></b>"));
    }

    private void ShowError(in LocaleString message)
    {
        // The description key is the message key plus ".Description", e.g. "Login.UnknownError"
        // becomes "Login.UnknownError.Description".
        var description = LocaleHelper.AsLocaleKey(message.content + ".Description");
        Slot.OpenModalMessageDialog(message, description);
    }

    private void Close()
    {
        // Closes the modal overlay that hosts this dialog.
        Slot.CloseModalOverlay();
    }
}
