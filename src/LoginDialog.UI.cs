/*
 * Builds the login dialog's views. BuildUI swaps a new slide into the swap region, applies the
 * default style, sets the header, and then lays out the fields and buttons for one State. It
 * stores the created fields in the dialog's references so that other members can read them.
 * IntField turns a plain text field into a bounded integer input for the date of birth.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

public partial class LoginDialog
{
    /// <summary>
    /// Slides in the view of the state. The message view shows <paramref name="message"/> with one
    /// button, labelled <paramref name="messageButton"/>, that closes the dialog.
    /// </summary>
    private void BuildUI(State state, SlideSwapRegion.Slide slide, string message, LocaleString messageButton)
    {
        // Only the register view has the button that OnCommonUpdate keeps enabling.
        _registerButton.Target = null;
        // Every new view starts with interaction enabled.
        _interactionEnabled.Value = true;

        // Swap returns a builder rooted in the new slide, so everything below is created inside
        // that slide.
        UIBuilder ui = _swapRegion.Target.Swap(slide);
        RadiantUI_Constants.SetupDefaultStyle(ui);
        // MinHeight 40 applies to every element created after this point until it is changed, as
        // the message view does.
        ui.Style.MinHeight = 40f;
        ui.Style.ForceExpandHeight = false;
        ui.VerticalLayout(4f, 8f);
        // Only the register view gets its own header key; every other view uses the title.
        SetHeaderMessage((state == State.Register ? "Login.Register" : "Login.Title").AsLocaleKey(), RadiantUI_Constants.Neutrals.LIGHT);

        switch (state)
        {
            case State.Login:
                // Text fields here have rich-text parsing off, so markup typed into them stays
                // literal.
                _username.Target = ui.HorizontalElementWithLabel("Login.UsernameOrEmail".AsLocaleKey(), 0.3f, () => ui.TextField(null, parseRTF: false));
                _password.Target = ui.HorizontalElementWithLabel("Login.Password".AsLocaleKey(), 0.3f, () => ui.PasswordField());
                _rememberLogin.Target = ui.Checkbox("Login.RememberMe".AsLocaleKey(), true, labelFirst: false);
                // The password buttons and the SAML2 button each depend on an allowed login
                // method; with neither allowed, only Cancel remains.
                if (CanUseLoginMethod(LoginMethods.Password))
                {
                    ui.Button("Login.Login".AsLocaleKey(), DoLogin);
                    ui.Button("Login.Register".AsLocaleKey(), OpenRegister);
                    ui.Button("Login.LostPassword".AsLocaleKey(), OpenLostPassword);
                }
                if (CanUseLoginMethod(LoginMethods.SAML2))
                {
                    ui.Button("Login.Saml2".AsLocaleKey(), DoLoginSaml2);
                }
                ui.Button("General.Cancel".AsLocaleKey(), CancelPressed);
                break;

            case State.Register:
                _username.Target = ui.HorizontalElementWithLabel("Login.Username".AsLocaleKey(), 0.3f, () => ui.TextField(null, parseRTF: false));
                _email.Target = ui.HorizontalElementWithLabel("Login.Email".AsLocaleKey(), 0.3f, () => ui.TextField(null, parseRTF: false));
                _emailRepeat.Target = ui.HorizontalElementWithLabel("Login.RepeatEmail".AsLocaleKey(), 0.3f, () => ui.TextField(null, parseRTF: false));
                _password.Target = ui.HorizontalElementWithLabel("Login.Password".AsLocaleKey(), 0.3f, () => ui.PasswordField());
                _passwordRepeat.Target = ui.HorizontalElementWithLabel("Login.RepeatPassword".AsLocaleKey(), 0.3f, () => ui.PasswordField());
                ui.Text("Login.DateOfBirth".AsLocaleKey(), bestFit: true, Alignment.MiddleLeft);
                // Month, day and year sit side by side in a horizontal row, and NestOut returns to
                // the vertical layout for the rest of the form.
                ui.HorizontalLayout(4f);
                // Each field is bounded on its own, so the day field accepts 31 for any month.
                _birthMonth.Target = IntField(ui, 1, 12);
                _birthDay.Target = IntField(ui, 1, 31);
                _birthYear.Target = IntField(ui, 1900, 9999);
                ui.NestOut();
                _promoCode.Target = ui.HorizontalElementWithLabel("Login.PromoCode".AsLocaleKey(), 0.3f, () => ui.TextField(null, parseRTF: false));
                // Policies start unchecked while Remember Me starts checked, so the user must tick
                // the policies box explicitly.
                _policies.Target = ui.Checkbox("Login.AcceptPolicies".AsLocaleKey(), false, labelFirst: false);
                ui.Button("Login.ShowPolicies".AsLocaleKey(), OnPolicesClick);
                _rememberLogin.Target = ui.Checkbox("Login.RememberMe".AsLocaleKey(), true, labelFirst: false);
                _registerButton.Target = ui.Button("Login.Register".AsLocaleKey(), DoRegister);
                ui.Button("General.Cancel".AsLocaleKey(), OnCancelRegister);
                break;

            case State.Message:
                // The message gets a taller minimum of 120. The height is set back to 40 before
                // the button is made, because the style applies to elements created after it is
                // set.
                ui.Style.MinHeight = 120f;
                ui.Text(message, bestFit: true, Alignment.MiddleCenter);
                ui.Style.MinHeight = 40f;
                ui.Button(messageButton, CancelPressed);
                break;

            case State.LostPassword:
                ui.Text("Login.LostPasswordDescription".AsLocaleKey(), bestFit: true, Alignment.MiddleLeft);
                _email.Target = ui.HorizontalElementWithLabel("Login.Email".AsLocaleKey(), 0.3f, () => ui.TextField(null, parseRTF: false));
                ui.Button("Login.RequestRecoveryCode".AsLocaleKey(), RequestRecoveryCode);
                ui.Button("General.Back".AsLocaleKey(), OpenLogin);
                break;

            case State.RecoverLogin:
                ui.Text("Login.RecoverDescription".AsLocaleKey(), bestFit: true, Alignment.MiddleLeft);
                _recoveryCode.Target = ui.HorizontalElementWithLabel("Login.RecoveryCode".AsLocaleKey(), 0.3f, () => ui.TextField(null, parseRTF: false));
                _password.Target = ui.HorizontalElementWithLabel("Login.NewPassword".AsLocaleKey(), 0.3f, () => ui.PasswordField());
                _passwordRepeat.Target = ui.HorizontalElementWithLabel("Login.RepeatPassword".AsLocaleKey(), 0.3f, () => ui.PasswordField());
                _rememberLogin.Target = ui.Checkbox("Login.RememberMe".AsLocaleKey(), true, labelFirst: false);
                ui.Button("Login.ResetPassword".AsLocaleKey(), DoResetPassword);
                ui.Button("General.Back".AsLocaleKey(), OpenLogin);
                break;

            case State.Saml2Selection:
                // A null provider list gives no provider buttons and leaves just Back; each
                // provider button passes its EntityId to DoLoginSaml2.
                foreach (var provider in _samlProviders ?? [])
                {
                    ui.Button<string>(provider.Name, DoLoginSaml2, provider.EntityId);
                }
                ui.Button("General.Back".AsLocaleKey(), OpenLogin);
                break;

            case State.LoggingInSaml2:
                ui.Text("Login.LoggingInSaml2".AsLocaleKey(), bestFit: true, Alignment.MiddleCenter);
                ui.Button("General.Cancel".AsLocaleKey(), OpenLogin);
                break;
        }
    }

    /// <summary>
    /// Creates an unlabelled text field in the current layout, attaches an IntTextEditorParser to
    /// its slot with the given Min and Max, and returns the parser so that the caller can keep a
    /// reference to it.
    /// </summary>
    private static IntTextEditorParser IntField(UIBuilder ui, int min, int max)
    {
        IntTextEditorParser parser = ui.TextField(null, parseRTF: false).Slot.AttachComponent<IntTextEditorParser>();
        parser.Min.Value = min;
        parser.Max.Value = max;
        return parser;
    }
}
