/*
 * Copies nameplate data from an AvatarManager into any number of referenced string and color
 * fields. On equip, it looks up the manager in the slot's parents and pushes its text, pronouns
 * and colors, plus the active user's ID. On dequip, it pushes the DequippedLabel with no ID or
 * pronouns, a half-transparent black color, a black outline and a clear background.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System/Nameplate")]
public class AvatarNameTagAssigner : Component, IAvatarObjectComponent, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    public readonly SyncRefList<IField<string>> LabelTargets;

    public readonly SyncRefList<IField<string>> UserIdTargets;

    public readonly SyncRefList<IField<string>> PronounsTargets;

    public readonly SyncRefList<IField<string>> UsernameTargets;

    public readonly SyncRefList<IField<colorX>> ColorTargets;

    public readonly SyncRefList<IField<colorX>> OutlineTargets;

    public readonly SyncRefList<IField<colorX>> BackgroundTargets;

    public readonly Sync<string> DequippedLabel;

    protected override void OnAwake()
	{
		base.OnAwake();
		DequippedLabel.Value = "---";
	}

    public void OnDequip(AvatarObjectSlot slot)
	{
		SetLabel(DequippedLabel, null, null, new colorX(0f, 0f, 0f, 0.5f, ColorProfile.sRGB), colorX.Black, colorX.Clear);
	}

    public void OnEquip(AvatarObjectSlot slot)
	{
		UpdateTags(slot.Slot.GetComponentInParents<AvatarManager>());
	}

    public void OnPreEquip(AvatarObjectSlot slot)
	{
	}

    /// <summary>
    /// Needs a non-null manager; the user ID is null when the slot has no active user.
    /// </summary>
    public void UpdateTags(AvatarManager manager)
	{
		SetLabel(manager.NameTagText, Slot.ActiveUser?.UserID, manager.NameTagPronouns, manager.NameTagColor, manager.NameTagOutline, manager.NameTagBackground);
	}

    /// <summary>
    /// Colors are dimmed only when an active user exists and is not present; with no active user,
    /// the lifted null falls back to false. Null entries in every target list are skipped.
    /// </summary>
    private void SetLabel(string username, string userId, string pronouns, colorX color, colorX outline, colorX background)
	{
		if (!Slot.ActiveUser?.IsPresent ?? false)
		{
			// Halves alpha, so the dequipped color at alpha 0.5 would drop to 0.25.
			color = color.MulA(0.5f);
			outline = outline.MulA(0.5f);
			background = background.MulA(0.5f);
		}
		string value = username;
		// Pronouns become a smaller second line, so "Name" and "they/them" give
		// "Name<line-height=110%><br><size=45%>they/them</size>". Empty pronouns leave the bare
		// username.
		if (!string.IsNullOrEmpty(pronouns))
		{
			value = value + "<line-height=110%><br><size=45%>" + pronouns + "</size>";
		}
		foreach (IField<string> item in LabelTargets)
		{
			if (item != null)
			{
				item.Value = value;
			}
		}
		foreach (IField<string> userIdTarget in UserIdTargets)
		{
			if (userIdTarget != null)
			{
				userIdTarget.Value = userId;
			}
		}
		foreach (IField<string> pronounsTarget in PronounsTargets)
		{
			if (pronounsTarget != null)
			{
				pronounsTarget.Value = pronouns;
			}
		}
		foreach (IField<string> usernameTarget in UsernameTargets)
		{
			if (usernameTarget != null)
			{
				usernameTarget.Value = username;
			}
		}
		foreach (IField<colorX> colorTarget in ColorTargets)
		{
			if (colorTarget != null)
			{
				colorTarget.Value = color;
			}
		}
		foreach (IField<colorX> outlineTarget in OutlineTargets)
		{
			if (outlineTarget != null)
			{
				outlineTarget.Value = outline;
			}
		}
		foreach (IField<colorX> backgroundTarget in BackgroundTargets)
		{
			if (backgroundTarget != null)
			{
				backgroundTarget.Value = background;
			}
		}
	}
}
