/*
 * Holds a synced display choice for each of ten notification kinds, stored as NotificationType
 * values, and resets them all to defaults when the component wakes.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// How each kind of notification is shown.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("UserInterface")]
[Category("Hidden")]
public class NotificationSettings : SettingComponent<NotificationSettings>
{
	/// <summary>
	/// Each field is a readonly Sync wrapper; its value still changes through .Value, as the reset
	/// does.
	/// </summary>
	[SettingProperty]
	public readonly Sync<NotificationType> UserOnline;

	[SettingProperty]
	public readonly Sync<NotificationType> UserSociable;

	[SettingProperty]
	public readonly Sync<NotificationType> UserJoinAndLeave;

	[SettingProperty]
	public readonly Sync<NotificationType> ContactSessionStarted;

	[SettingProperty]
	public readonly Sync<NotificationType> PublicSessionStarted;

	[SettingProperty]
	public readonly Sync<NotificationType> ContactRequest;

	[SettingProperty]
	public readonly Sync<NotificationType> Message;

	[SettingProperty]
	public readonly Sync<NotificationType> Invite;

	[SettingProperty]
	public readonly Sync<NotificationType> InviteRequest;

	[SettingProperty]
	public readonly Sync<NotificationType> PermissionChanged;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Because the reset follows the base wake step, a fresh component always starts from these
		// defaults.
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		// Only the user-online and public-session alerts default to None, and contact session
		// starts to ToastOnly; the other seven default to Full.
		UserOnline.Value = NotificationType.None;
		UserSociable.Value = NotificationType.Full;
		UserJoinAndLeave.Value = NotificationType.Full;
		ContactSessionStarted.Value = NotificationType.ToastOnly;
		PublicSessionStarted.Value = NotificationType.None;
		ContactRequest.Value = NotificationType.Full;
		Message.Value = NotificationType.Full;
		Invite.Value = NotificationType.Full;
		InviteRequest.Value = NotificationType.Full;
		PermissionChanged.Value = NotificationType.Full;
	}
}
