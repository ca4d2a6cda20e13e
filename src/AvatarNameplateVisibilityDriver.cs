/*
 * Computes whether a nameplate should show and writes that bool into the driven Visible field. Its
 * inputs are a local hide flag, the latest nameplate settings, the slot's active user and contact
 * status. OnAwake subscribes to user-root, blocking and settings changes, and each of these
 * triggers a recompute; OnDispose removes the same handlers. When something else writes to
 * Visible, a hook turns that write into the local hide flag rather than keeping the raw value.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Users/Common Avatar System/Nameplate" })]
public class AvatarNameplateVisibilityDriver : Component
{
	public readonly Sync<bool> AlwaysShowToContacts;

	private bool _hideLocally;

	private NamePlateSettings _settings;

	public readonly FieldDrive<bool> Visible;

	public bool ShouldBeVisible
	{
		get
		{
			if (_hideLocally)
			{
				return false;
			}
			NamePlateSettings settings = _settings;
			int visibilityValue;
			if (settings == null)
			{
				// With no settings received yet, the visibility is taken as enum value 0.
				visibilityValue = 0;
			}
			else
			{
				visibilityValue = (int)settings.NameplateVisibility.Value;
			}
			NameplateVisibility nameplateVisibility = (NameplateVisibility)visibilityValue;
			if (nameplateVisibility == NameplateVisibility.None)
			{
				return false;
			}
			// This is true only when settings exist and custom nameplates are off; with no
			// settings, the ?? true makes it false.
			bool defaultNameplates = !(_settings?.UseCustomNameplates.Value ?? true);
			if (defaultNameplates && !Slot.IsLocalElement)
			{
				return false;
			}
			if (Slot.ActiveUserRoot != null)
			{
				if (Slot.IsLocalElement && !Slot.ActiveUser.HasProxyAvatar && (!defaultNameplates || Slot.ActiveUser.IsRenderingLocallyBlocked))
				{
					return false;
				}
				if (nameplateVisibility == NameplateVisibility.NonContacts && !AlwaysShowToContacts.Value && (IsUnderLocalUser || Cloud.Contacts.IsContact(Slot.ActiveUser?.UserID, false)))
				{
					return false;
				}
			}
			return true;
		}
	}

	private void UpdateVisibility()
	{
		// The write goes through RunSynchronously rather than happening inline in whichever event
		// handler called this.
		RunSynchronously(delegate
		{
			// Nothing is written while the drive has no valid target.
			if (Visible.IsLinkValid)
			{
				Visible.Target.Value = ShouldBeVisible;
			}
		}, false);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Visible.SetupValueSetHook(delegate(IField<bool> field, bool value)
		{
			// A false write hides the nameplate locally and a true write clears that.
			// MarkChangeDirty leads to OnChanges, which recomputes and overwrites the raw value.
			_hideLocally = !value;
			MarkChangeDirty();
		});
		Slot.ActiveUserRootChanged += OnActiveUserRootChanged;
		BanManager.OnAllBlockingChanged += OnAllBlockingChanged;
		BanManager.OnBlockingChanged += OnBlockingChanged;
		Settings.RegisterValueChanges<NamePlateSettings>(OnNamePlateSettingsChanged);
	}

	private void OnAllBlockingChanged()
	{
		UpdateVisibility();
	}

	private void OnNamePlateSettingsChanged(NamePlateSettings settings)
	{
		_settings = settings;
		UpdateVisibility();
	}

	private void OnBlockingChanged(UserRestrictionsSettings.Entry entry)
	{
		if (Slot.ActiveUser != null && entry.Matches(Slot.ActiveUser))
		{
			UpdateVisibility();
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		UpdateVisibility();
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		Settings.UnregisterValueChanges<NamePlateSettings>(OnNamePlateSettingsChanged);
		BanManager.OnAllBlockingChanged -= OnAllBlockingChanged;
		BanManager.OnBlockingChanged -= OnBlockingChanged;
		Slot.ActiveUserRootChanged -= OnActiveUserRootChanged;
	}

	private void OnActiveUserRootChanged(Slot slot)
	{
		UpdateVisibility();
	}
}
