using System;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Controls a UI line that represents a role and assigns/unassigns it to the target user
/// </summary>
[Category("Hidden")]
public class SessionPermissionController : Component, IUpdatedFlag
{
	/// <summary>
	/// Row height in UI units, applied as the builder's minimum height before the panel is created.
	/// </summary>
	public static int HEIGHT => 24;
	
	public override bool UserspaceOnly => true;

	/// <summary>
	/// Invoked on every update and again before each role change, so the edited role is re-read
	/// each time; a null reference or one without a world makes the row do nothing.
	/// </summary>
	public Func<ReadOnlyRef<PermissionSet>> GetReference;

	public User AssociatedUser;
	
	protected readonly SyncRef<FenrefenEngine.UIX.Text> _name;
	
	private Slot _rolesRoot;
	private FenrefenEngine.UIX.UIBuilder _rolesUI;

	/// <summary>
	/// Compared with the world's RolesVersion so the role buttons are rebuilt only when that
	/// version differs from the one last built.
	/// </summary>
	private int _lastRolesVersion;
	
	protected readonly SyncRefList<FenrefenEngine.UIX.Button> _rolesButtons;

	bool IUpdatedFlag.Updated { get; set; }

	[SyncMethod(typeof(ButtonEventHandler<string>), null)]
	private static void OpenUserProfile(IButton button, ButtonEventData eventData, string userId)
	{
		Userspace.UserspaceWorld?.RunSynchronously(() =>
		{
			Userspace.UserspaceWorld.GetRadiantDash().OpenContact(userId);
		});
	}

	/// <summary>
	/// Builds a row with the label on the left (0.3), a 0.01 gap and the role buttons on the right
	/// (0.7). The caller's builder is kept in _rolesUI and re-entered later, so it must stay usable
	/// after this returns.
	/// </summary>
	public static SessionPermissionController Create(Func<ReadOnlyRef<PermissionSet>> getReference, FenrefenEngine.UIX.UIBuilder ui, LocaleString text, User associatedUser = null)
	{
		ui.Style.MinHeight = HEIGHT;
		var root = ui.Panel().Slot.AttachComponent<SessionPermissionController>();
		root.GetReference = getReference;
		var layout = ui.SplitHorizontally(0.3f, 0.01f, 0.7f);

		ui.ForceNext = layout[0];
		var userNameText = ui.Text(text).Slot;
		root._name.Target = userNameText.GetComponent<FenrefenEngine.UIX.Text>();
		
		// add user profile button
		if (associatedUser?.UserID != null)
		{
			var button = userNameText.AttachComponent<FenrefenEngine.UIX.Button>();
			var colorDriver = button.ColorDrivers.Add();
			colorDriver.ColorDrive.Target = userNameText.GetComponent<FenrefenEngine.UIX.Text>().Color;
			RadiantUI_Constants.SetupLabelDriverColors(colorDriver);

			button.SetupAction(OpenUserProfile, associatedUser.UserID);
		}
		
		// show warning when granting spectator
		if (associatedUser is { IsLocalUser: false } && associatedUser.Role == associatedUser.World.Permissions.LowestRole && associatedUser.DefaultSpectator)
		{
			root._name.Target.Color.Value = colorX.Red;
		}

		ui.NestInto(layout[2]);
		ui.HorizontalLayout(4);
		ui.Style.MinWidth = 32f;
		root._rolesRoot = ui.Root;
		root._rolesUI = ui;
		root.AssociatedUser = associatedUser;

		ui.NestOut();
		ui.NestOut();
		ui.NestOut();

		return root;
	}


	protected override void OnCommonUpdate()
	{
		var reference = GetReference?.Invoke();
		var world = reference?.World;
		if (world is null) return;

		//Insert user role buttons
		if (_lastRolesVersion != world.Permissions.RolesVersion)
		{
			//Insert role buttons
			_rolesUI.NestInto(_rolesRoot);
			// Old buttons and their references are dropped together so that button i always
			// matches Roles[i] and passes i to SetRole.
			_rolesUI.Root.DestroyChildren();
			//clear
			_rolesButtons.Clear();
			//add role buttons
			for (int i = 0; i < world.Permissions.Roles.Count; i++)
			{
				PermissionSet role = world.Permissions.Roles[i];
				var button = _rolesUI.Button(role.RoleName.Value, RadiantUI_Constants.TAB_INACTIVE_BACKGROUND_COLOR, SetRole, i);
				_rolesButtons.Add(button);
			}
		
			_rolesUI.NestOut();
			_lastRolesVersion = world.Permissions.RolesVersion;
		}

		// Specific role permission is checked in CanSetRoleTo()
		var canSetRole = CanSetRole();

		// check roles visibility
		var canSeeOtherRoles = world.LocalUser.CanSeeOtherRoles();
		if (AssociatedUser != null && AssociatedUser.IsLocalUser)
		{
			// if this role's block is about my roles, I can see my roles
			canSeeOtherRoles = true;
		}

		//Update buttons
		for (var i = 0; i < _rolesButtons.Count; ++i)
		{
			// When other users' roles are hidden from us, the current role is not highlighted.
			var hasRole = world.Permissions.Roles[i] == reference.Target && canSeeOtherRoles;
			var canSetThisRole = canSetRole;
			
			// Check if we can set this specific role
			if (canSetThisRole && !CanSetRoleTo(world.Permissions.Roles[i]))
			{
				canSetThisRole = false;
			}
			
			// The current role stays enabled even when it can't be changed, so it still shows as
			// active.
			_rolesButtons[i].Enabled = canSetThisRole || hasRole;
			_rolesButtons[i].SetColors(hasRole ? RadiantUI_Constants.TAB_ACTIVE_BACKGROUND_COLOR : RadiantUI_Constants.TAB_INACTIVE_BACKGROUND_COLOR);
		}
	}

	private bool CanSetRole()
	{
		var reference = GetReference?.Invoke();
		var world = reference?.World;
		if (world is null) return false;

		var canSetRole = true;

		//if this entry is associated with the host or with us, its role can't be changed
		if (AssociatedUser != null)
		{
			// The host's row and our own row are never editable.
			if (AssociatedUser.IsHost || AssociatedUser.IsLocalUser) 
				canSetRole = false;
		}
		
		if (world.LocalUser.CanAssignRoles() == false) 
			canSetRole = false;
			
		// A user whose role ranks above ours can't be changed. A null local role skips this check.
		if (world.LocalUser.Role != null && reference.Target != null && reference.Target > world.LocalUser.Role)
			canSetRole = false;

		return canSetRole;
	}
	
	private bool CanSetRoleTo(PermissionSet targetRole)
	{
		var reference = GetReference?.Invoke();
		var world = reference?.World;
		if (world is null) return false;

		// we only need to check that we are assigning a rank lower than or equal to ours
		if (world.LocalUser.Role != null && targetRole > world.LocalUser.Role) 
			return false;
			
		return true;
	}

	[SyncMethod(typeof(ButtonEventHandler<int>), null)]
	private void SetRole(IButton button, ButtonEventData eventData, int roleIndex)
	{
		// Acts only on presses made in the userspace world.
		if (World != Userspace.UserspaceWorld) return;
		var reference = GetReference?.Invoke();
		var world = reference?.World;
		if (world is null) return;

		// Run the remaining logic on the world thread to ensure proper permission checking at execution time
		world.RunSynchronously(() => {
			// roleIndex was fixed when the buttons were built. It is looked up against the current
			// role list at execution time.
			var targetRole = world.Permissions.Roles[roleIndex];
			if (!CanSetRole() || !CanSetRoleTo(targetRole))
				return;
				
			reference.ForceWrite(targetRole);
			
			if (AssociatedUser?.UserID != null)
			{
				// Take default role into account
				world.Permissions.AssignDefaultRole(AssociatedUser, reference.Target);
			}
		});
	}
	
}
