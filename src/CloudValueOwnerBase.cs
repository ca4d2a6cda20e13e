/*
 * A cloud value owned by a fixed user ID, where ChangeHandling decides whether local edits are
 * written back. The signed-in owner updates the value itself. Otherwise only the world authority
 * does, and only while no user with the owner's ID is in the world.
 */
using Elements.Core;
using FenrefenEngine;
using SkyFrost.Base;

namespace FenrefenEngine;

public abstract class CloudValueOwnerBase<T> : CloudValueBase<T>
{
    public readonly Sync<string> VariableOwnerId;
    public readonly Sync<CloudVariableChangeMode> ChangeHandling;

    private string _detectedUserId;
    private bool _hasUserWithId;

    protected override bool WriteBack(CloudVariableProxy proxy)
    {
        // Any other mode, including unrecognized values, never writes back.
        return ChangeHandling.Value switch
        {
            CloudVariableChangeMode.WriteIfOwner => OwnerId == Engine.Cloud.Session.CurrentUserID,
            CloudVariableChangeMode.AlwaysWrite => true,
            _ => false,
        };
    }

    protected override bool ShouldUpdate
    {
        get
        {
            // The signed-in owner always updates its own variable, even without authority.
            if (OwnerId != null && OwnerId == Engine.Cloud.Session.CurrentUserID)
            {
                return true;
            }

            if (!World.IsAuthority)
            {
                return false;
            }

            // The user lookup is cached per owner ID. The join and leave handlers keep it current
            // and mark changes so ShouldUpdate is evaluated again.
            if (_detectedUserId != OwnerId)
            {
                _detectedUserId = OwnerId;
                _hasUserWithId = World.GetUserByUserId(OwnerId) != null;
            }

            return !_hasUserWithId;
        }
    }

    protected override string OwnerId => VariableOwnerId.Value;

    public override void OnUserJoined(User user)
    {
        base.OnUserJoined(user);
        if (World.IsAuthority)
        {
            if (user.UserID == OwnerId)
            {
                _detectedUserId = OwnerId;
                _hasUserWithId = true;
                MarkChangeDirty();
            }
        }
    }

    public override void OnUserLeft(User user)
    {
        base.OnUserLeft(user);
        if (World.IsAuthority)
        {
            if (user.UserID == OwnerId)
            {
                _detectedUserId = OwnerId;
                _hasUserWithId = false;
                MarkChangeDirty();
            }
        }
    }
}
