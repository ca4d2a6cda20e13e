/*
 * Abstract base for permission validator components. The controller's RunValidations calls
 * Validate on each queued worker, calls Cleanup for each failure, and then calls
 * ValidationFinished for every queued task. The inspector adds a row of role buttons that shows
 * and toggles whether this component is a global validator of each role.
 */
using System;
using System.Linq;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public abstract class PermissionsComponent : Component, IWorkerPermissions, ICustomInspector
{
    public static colorX ADD_COLOR => RadiantUI_Constants.Sub.GREEN;
    public static colorX REMOVE_COLOR => RadiantUI_Constants.Sub.RED;

    public abstract PermissionViolationAction DefaultViolationAction { get; }

    public virtual void ValidationFinished() { }

    public abstract void Cleanup(User user, Worker worker);
    public abstract bool Validate(User user, Worker worker);
    public abstract bool ValidatesType(Type type);

    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);

        ui.HorizontalLayout(4f);

        // Green marks roles that hold this component globally and red marks roles that do not.
        // AddOrRemove recolors the pressed button after toggling.
        foreach (var role in Permissions.Roles)
        {
            if (IsInRole(role))
                ui.ButtonRef(role.RoleName.Value, ADD_COLOR, AddOrRemove, role);
            else
                ui.ButtonRef(role.RoleName.Value, REMOVE_COLOR, AddOrRemove, role);

        }
        ui.NestOut();
    }

    public void CopyRoleAssignments(PermissionsComponent other)
    {
        // Mirrors other's global memberships on every role. This component is removed from any
        // role that other is not in.
        foreach (var role in Permissions.Roles)
        {
            if (other.IsInRole(role))
                role.AddGlobal(this);
            else
                role.RemoveGlobal(this);
        }
    }

    private bool IsInRole(PermissionSet role)
    {
        // Checks only global validators, so instance registrations such as AddInstance do not
        // count.
        return role.GlobalChangeValidators.Any(v => v.Validator.Target == this);
    }

    [SyncMethod]
    private void AddOrRemove(IButton button, ButtonEventData eventData, PermissionSet role)
    {
        if (IsInRole(role))
        {
            role.RemoveGlobal(this);
            if (button is FenrefenEngine.UIX.Button squab)
                squab.SetColors(REMOVE_COLOR);
        }
        else
        {
            role.AddGlobal(this);
            if (button is FenrefenEngine.UIX.Button squab)
                squab.SetColors(ADD_COLOR);
        }
    }

    protected override void OnDestroying()
    {
        base.OnDestroying();

        if (World.IsAuthority && !World.IsDisposed)
        {
            UniLog.Log($"Destroying Permission Component: {GetType()}", true);
        }
    }

    protected override void OnStart()
    {
        base.OnStart();

        // Once started, sync members accept only host writes and cannot be driven.
        this.ForeachSyncMember<ConflictingSyncElement>(e =>
        {
            e.MarkHostOnly();
            e.MarkNonDrivable();
        });
    }
}
