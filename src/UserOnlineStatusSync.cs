/*
 * Two-way syncs the userspace online status. After the first update, an edit to OnlineStatus is
 * pushed to the cloud. Otherwise the cloud status is copied in.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Cloud/Indicators")]
public class UserOnlineStatusSync : Component
{
    public readonly Sync<OnlineStatus> OnlineStatus;
    private bool _initialized;

    protected override void OnCommonUpdate()
    {
        if (World != Userspace.UserspaceWorld)
        {
            return;
        }

        if (_initialized && OnlineStatus.WasChanged)
        {
            Engine.Cloud.Status.OnlineStatus = OnlineStatus.Value;
        }
        else
        {
            OnlineStatus.Value = Engine.Cloud.Status.OnlineStatus;
        }

        // Cleared on each update so that only new edits are pushed.
        OnlineStatus.WasChanged = false;
        _initialized = true;
    }
}
