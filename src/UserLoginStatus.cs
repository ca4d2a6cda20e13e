/*
 * Copies the cloud session's sign-in state, user ID and username into outputs on every update,
 * with no caching.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Cloud/Indicators")]
public class UserLoginStatus : Component
{
    public readonly RawOutput<bool> IsLoggedIn;
    public readonly RawOutput<string> LoggedUserId;
    public readonly RawOutput<string> LoggedUsername;

    protected override void OnCommonUpdate()
    {
        IsLoggedIn.Value = Cloud.Session.IsUserSignedIn;
        LoggedUserId.Value = Cloud.Session.CurrentUserID;
        LoggedUsername.Value = Cloud.Session.CurrentUsername;
    }
}
