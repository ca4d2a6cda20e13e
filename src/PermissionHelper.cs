/*
 * Builds a standard five-role permission setup for a world and adds link permissions to worlds
 * that already have roles. SetupCommonRoles appends Admin, Builder, Moderator, Guest and Spectator
 * to the controller's role list in that order. It creates persistent slots under a new "Roles"
 * slot, attaches validator components there and registers them on the roles, then points the
 * controller's default role references at the new roles. Several components are shared between
 * roles, so editing one changes every role that holds it. UpgradeResoniteLink finds the slot of an
 * existing locomotion validator and adds the link permissions there.
 */
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

public static class PermissionHelper
{
    /// <summary>
    /// The shared grabbable permissions put this tag on their blacklist for Guest and Moderator.
    /// </summary>
    public const string DEVELOPER_TAG = "Developer";

    /// <summary>
    /// The controller also runs this when loading data older than version 2 that has more than five
    /// roles. It clears the role list first, so this must work from an empty list.
    /// </summary>
    public static void SetupCommonRoles(World world)
    {
        var rolesParent = world.AddSlot("Roles", persistent: true);

        // AddRole appends to the role list, and the controller treats index 0 as the highest role
        // and the last index as the lowest. This call order therefore ranks Admin highest and
        // Spectator lowest, and users flagged as default spectators get Spectator because it is
        // last.
        var adminSlot = world.Permissions.AddRole("Admin");
        var builderSlot = world.Permissions.AddRole("Builder");
        var moderatorSlot = world.Permissions.AddRole("Moderator");
        var guestSlot = world.Permissions.AddRole("Guest");
        var spectatorSlot = world.Permissions.AddRole("Spectator");

        // Every component on this slot is added to both Guest and Moderator, so a change to it
        // affects both roles.
        var roleSetup = rolesParent.AddSlot("Non-builder Permissions", persistent: true);

        var handlerPermissions = SetupCommonToolPermissions(roleSetup);

        var grabbablePermissions = roleSetup.AttachComponent<GrabbablePermissions>();
        var touchablePermissions = roleSetup.AttachComponent<TouchablePermissions>();
        var locomotionPermissions = roleSetup.AttachComponent<LocomotionPermissions>();
        var worldPermissions = roleSetup.AttachComponent<WorldPermissions>();
        var cameraPermissions = roleSetup.AttachComponent<CameraPermissions>();
        var screenViewPermissions = roleSetup.AttachComponent<ScreenViewPermissions>();

        // Limits scale to the range 0.05 to 20 for every role that holds this component.
        locomotionPermissions.MinScale.Value = 0.05f;
        locomotionPermissions.MaxScale.Value = 20f;

        grabbablePermissions.Tags.Mode.Value = ListFilterMode.Blacklist;
        grabbablePermissions.Tags.List.Add(PermissionHelper.DEVELOPER_TAG);

        touchablePermissions.SetupDeveloperPermissions();

        // AddGlobal registers the validator for the whole role. AddInstance, used further down,
        // ties a validator to one worker.
        guestSlot.AddGlobal(handlerPermissions);
        moderatorSlot.AddGlobal(handlerPermissions);

        guestSlot.AddGlobal(grabbablePermissions);
        moderatorSlot.AddGlobal(grabbablePermissions);

        guestSlot.AddGlobal(touchablePermissions);
        moderatorSlot.AddGlobal(touchablePermissions);

        guestSlot.AddGlobal(locomotionPermissions);
        moderatorSlot.AddGlobal(locomotionPermissions);

        guestSlot.AddGlobal(worldPermissions);
        moderatorSlot.AddGlobal(worldPermissions);

        guestSlot.AddGlobal(cameraPermissions);
        moderatorSlot.AddGlobal(cameraPermissions);

        guestSlot.AddGlobal(screenViewPermissions);
        moderatorSlot.AddGlobal(screenViewPermissions);

        var builderSetup = rolesParent.AddSlot("Builder Permissions", persistent: true);

        // Builder gets these user rights and a voice permission left at its defaults. Admin gets
        // none of this slot's user, voice or world components, only the locomotion and link ones.
        var builderPermissions = builderSetup.AttachComponent<UserPermissions>();
        builderPermissions.AllowKick.Value = true;
        builderPermissions.AllowRespawn.Value = true;
        builderPermissions.AllowAssignRoles.Value = true;
        builderPermissions.AllowEnableEditMode.Value = true;

        var voicePermission = builderSetup.AttachComponent<VoicePermission>();

        builderSlot.AddGlobal(builderPermissions);
        builderSlot.AddGlobal(voicePermission);

        var resoniteLinkPermissions = builderSetup.AttachComponent<ResoniteLinkPermissions>();
        resoniteLinkPermissions.AllowReadAccess.Value = true;
        resoniteLinkPermissions.AllowWriteAccess.Value = true;

        // This stays at its defaults and is shared by Admin and Builder. UpgradeResoniteLink later
        // finds this slot through this locomotion validator.
        var builderLocomotion = builderSetup.AttachComponent<LocomotionPermissions>();

        adminSlot.AddGlobal(builderLocomotion);
        builderSlot.AddGlobal(builderLocomotion);

        adminSlot.AddGlobal(resoniteLinkPermissions);
        builderSlot.AddGlobal(resoniteLinkPermissions);

        var builderWorldPermissions = builderSetup.AttachComponent<WorldPermissions>();
        builderWorldPermissions.AllowSpawningObjects.Value = true;
        builderWorldPermissions.AllowTransferingObjectsOut.Value = true;
        // Builders may save a copy only when the world is public.
        builderWorldPermissions.SaveCopyPermission.Value = WorldPermissions.SavePermission.OnlyWhenPublic;

        builderSlot.AddGlobal(builderWorldPermissions);

        var moderatorSetup = rolesParent.AddSlot("Moderator Permissions", persistent: true);

        var moderatorPermissions = moderatorSetup.AttachComponent<UserPermissions>();
        moderatorPermissions.AllowKick.Value = true;
        moderatorPermissions.AllowBan.Value = false;
        moderatorPermissions.AllowRespawn.Value = true;
        moderatorPermissions.AllowAssignRoles.Value = true;
        moderatorPermissions.AllowEnableEditMode.Value = false;

        var moderatorVoicePermission = moderatorSetup.AttachComponent<VoicePermission>();

        moderatorSlot.AddGlobal(moderatorPermissions);
        moderatorSlot.AddGlobal(moderatorVoicePermission);

        var guestSetup = rolesParent.AddSlot("Guest Permissions", persistent: true);

        var guestPermissions = guestSetup.AttachComponent<UserPermissions>();
        guestPermissions.AllowSilence.Value = false;
        guestPermissions.AllowKick.Value = false;
        guestPermissions.AllowRespawn.Value = false;
        guestPermissions.AllowEnableEditMode.Value = false;
        guestPermissions.AllowAssignRoles.Value = false;

        var guestVoicePermissions = moderatorSetup.AttachComponent<VoicePermission>();
        guestVoicePermissions.AllowChangeOtherUsers.Value = false;

        guestSlot.AddGlobal(guestPermissions);
        guestSlot.AddGlobal(guestVoicePermissions);

        // A single configuration validator is registered for Builder, Moderator, Guest and later
        // Spectator, but not for Admin. It is registered only against world.Configuration, not
        // globally.
        var nonAdminConfigSetup = rolesParent.AddSlot("Non-Admin World Configuration Permissions", persistent: true);
        var nonAdminConfigPermissions = nonAdminConfigSetup.AttachComponent<WorldConfigurationPermissions>();
        builderSlot.AddInstance(world.Configuration, nonAdminConfigPermissions);
        moderatorSlot.AddInstance(world.Configuration, nonAdminConfigPermissions);
        guestSlot.AddInstance(world.Configuration, nonAdminConfigPermissions);

        var spectatorSetup = rolesParent.AddSlot("Spectator Permissions", persistent: true);

        // Only whitelisted tools are allowed, and unlike the shared handler no tool rules are
        // added.
        var spectatorHandlerPermissions = spectatorSetup.AttachComponent<InteractionHandlerPermissions>();
        spectatorHandlerPermissions.AllowOnlyWhitelistedTools.Value = true;

        var spectatorGrabbablePermissions = spectatorSetup.AttachComponent<GrabbablePermissions>();
        // Whitelist mode with no tags added. DynamicBoneChain is added to the types this validator
        // checks.
        spectatorGrabbablePermissions.Tags.Mode.Value = ListFilterMode.Whitelist;
        spectatorGrabbablePermissions.ValidateTypes.Add(typeof(DynamicBoneChain));

        var spectatorAvatarObjectPermissions = spectatorSetup.AttachComponent<CommonAvatar.AvatarObjectPermissions>();
        spectatorAvatarObjectPermissions.Tags.Mode.Value = ListFilterMode.Whitelist;

        var spectatorWorldPermissions = spectatorSetup.AttachComponent<WorldPermissions>();
        spectatorWorldPermissions.AllowSpawningObjects.Value = false;
        spectatorWorldPermissions.AllowTransferingObjectsOut.Value = false;
        spectatorWorldPermissions.AllowVideoStreaming.Value = false;

        var spectatorTouchablePermissions = spectatorSetup.AttachComponent<TouchablePermissions>();
        spectatorTouchablePermissions.Tags.Mode.Value = ListFilterMode.Whitelist;

        var spectatorLocomotionPermissions = spectatorSetup.AttachComponent<LocomotionPermissions>();
        var spectatorVoicePermissions = spectatorSetup.AttachComponent<VoicePermission>();
        // Voice is capped at Normal, and spectators cannot change other users' voice.
        spectatorVoicePermissions.MaxAllowedVoiceMode.Value = VoiceMode.Normal;
        spectatorVoicePermissions.AllowChangeOtherUsers.Value = false;
        var spectatorCameraPermissions = spectatorSetup.AttachComponent<CameraPermissions>();
        var spectatorScreenViewPermissions = spectatorSetup.AttachComponent<ScreenViewPermissions>();

        spectatorLocomotionPermissions.Scaling.Value = PermissionState.Disallow;

        spectatorSlot.AddGlobal(spectatorHandlerPermissions);
        spectatorSlot.AddInstance(world.Configuration, nonAdminConfigPermissions);
        // Spectator reuses the Guest user permissions component, so changes to guest user rights
        // also apply to spectators.
        spectatorSlot.AddGlobal(guestPermissions);
        spectatorSlot.AddGlobal(spectatorGrabbablePermissions);
        spectatorSlot.AddGlobal(spectatorAvatarObjectPermissions);
        spectatorSlot.AddGlobal(spectatorWorldPermissions);
        spectatorSlot.AddGlobal(spectatorLocomotionPermissions);
        spectatorSlot.AddGlobal(spectatorTouchablePermissions);
        spectatorSlot.AddGlobal(spectatorVoicePermissions);
        spectatorSlot.AddGlobal(spectatorCameraPermissions);
        spectatorSlot.AddGlobal(spectatorScreenViewPermissions);

        // Host and owner both default to Admin, contacts to Builder, and other visitors to Guest.
        // Users without a user ID default to Spectator. The controller's FilterRole may still
        // lower some of these to the host's role.
        world.Permissions.DefaultAnonymousRole.ForceWrite(spectatorSlot);
        world.Permissions.DefaultVisitorRole.ForceWrite(guestSlot);
        world.Permissions.DefaultContactRole.ForceWrite(builderSlot);
        world.Permissions.DefaultHostRole.ForceWrite(adminSlot);
        world.Permissions.DefaultOwnerRole.ForceWrite(adminSlot);
    }

    /// <summary>
    /// Attaches the shared handler permissions in whitelist-only mode, with rules for four tool
    /// types. AddRule interprets the two flags of each rule.
    /// </summary>
    private static InteractionHandlerPermissions SetupCommonToolPermissions(Slot slot)
    {
        var handlerPermissions = slot.AttachComponent<InteractionHandlerPermissions>();

        handlerPermissions.AllowOnlyWhitelistedTools.Value = true;
        handlerPermissions.AddRule(typeof(RawDataTool), false, true);
        handlerPermissions.AddRule(typeof(BrushTool), true, true);
        handlerPermissions.AddRule(typeof(CameraControlTool), false, true);
        handlerPermissions.AddRule(typeof(ParticleSpray), false, true);

        return handlerPermissions;
    }

    public static void UpgradeResoniteLink(World world)
    {
        // Names are matched exactly and case-sensitively, unlike FindRoleByName, so a role with a
        // different name or case is not found.
        var builderRole = world.Permissions.Roles.FirstOrDefault((r) => r.RoleName.Value == "Builder");
        var adminRole = world.Permissions.Roles.FirstOrDefault((r) => (r.RoleName.Value == "Admin"));

        // Continues if at least one role exists. The null-conditional calls below skip whichever
        // role is missing.
        if (builderRole == null && adminRole == null)
        {
            UniLog.Warning("Failed to identify both Admin & Builder roles, cannot upgrade permissions");
            return;
        }

        // We try to find the common permission slot, this is what we want to modify since
        // all worlds using common roles will share this slot
        Slot? commonSlot = null;
        // Uses Builder if present, otherwise Admin. In a setup built by SetupCommonRoles, the
        // first locomotion validator sits on the "Builder Permissions" slot that both roles share.
        if ((builderRole ?? adminRole).GetGlobalValidators<LocomotionPermissions>(out var locomotionPermissions))
        {
            var firstLocomotion = locomotionPermissions.FirstOrDefault();
            commonSlot = firstLocomotion?.Slot;
        }

        // Didn't find the locomotion validator for whatever reason, we'll locate the builder role slots and slip the permissions in
        if (commonSlot == null)
        {
            // Falls back to a "Builder" child of a root "Roles" slot and creates either slot if it
            // is absent.
            commonSlot = world.RootSlot.FindChildOrAdd("Roles").FindChildOrAdd("Builder");
        }

        // Each call attaches a new component, so running this twice gives each role a second link
        // permission.
        var resoPerms = commonSlot.AttachComponent<ResoniteLinkPermissions>();
        resoPerms.AllowReadAccess.Value = true;
        resoPerms.AllowWriteAccess.Value = true;

        adminRole?.AddGlobal(resoPerms);
        builderRole?.AddGlobal(resoPerms);
    }
}
