/*
 * Drives the IsLive output for a nameplate. While an avatar object is equipped, it remembers the
 * wearing user, and every common update writes true only when that user is live and
 * ShouldBeVisible allows it. Nameplate settings arrive through a change callback that is
 * registered on awake and removed on dispose, and dequipping clears both the user and the output.
 */
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System/Nameplate")]
public class AvatarLiveIndicator : Component, IAvatarObjectComponent, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    public readonly RawOutput<bool> IsLive;

    protected readonly SyncRef<User> _activeUser;

    private NamePlateSettings _settings;

    /// <summary>
    /// Until settings arrive, custom nameplates count as off. The nameplate is hidden when they are
    /// off on a non-local slot, or on a local slot under a user root whose user has no proxy avatar
    /// and either uses custom nameplates or is blocked from local rendering.
    /// </summary>
    public bool ShouldBeVisible
	{
		get
		{
			bool item = !(_settings?.UseCustomNameplates.Value ?? false);
			if (item && !Slot.IsLocalElement)
			{
				return false;
			}
			if (Slot.ActiveUserRoot != null && Slot.IsLocalElement && !Slot.ActiveUser.HasProxyAvatar && (!item || Slot.ActiveUser.IsRenderingLocallyBlocked))
			{
				return false;
			}
			return true;
		}
	}

    protected override void OnAwake()
	{
		base.OnAwake();
		Settings.RegisterComponentChanges<NamePlateSettings>(OnSettingsChanged);
	}

    protected override void OnDispose()
	{
		base.OnDispose();
		Settings.UnregisterComponentChanges<NamePlateSettings>(OnSettingsChanged);
	}

    private void OnSettingsChanged(NamePlateSettings settings)
	{
		_settings = settings;
	}

    public void OnDequip(AvatarObjectSlot slot)
	{
		_activeUser.Target = null;
		IsLive.Value = false;
	}

    public void OnEquip(AvatarObjectSlot slot)
	{
		_activeUser.Target = slot.Slot.ActiveUserRoot?.ActiveUser;
	}

    public void OnPreEquip(AvatarObjectSlot slot)
	{
	}

    protected override void OnCommonUpdate()
	{
		IsLive.Value = (_activeUser.Target?.IsLive ?? false) && ShouldBeVisible;
	}

    public void ForceActiveUser(User user)
	{
		_activeUser.Target = user;
	}
}
