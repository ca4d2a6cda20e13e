using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

public static partial class NameplateHelper
{
	private const float NAME_BADGE_HEIGHT = 0.3f;

	private const float ICON_BADGE_HEIGHT = 0.42f;

	private const float ICON_BADGE_SIZE = 0.08f;

	/// <summary>
	/// The badge with the user's name above their head, turned toward whoever looks at it; the
	/// avatar manager's name tag settings fill its text and colors.
	/// </summary>
	public static Slot SetupDefaultNameBadge(this Slot root, User user)
	{
		Slot badge = root.AddSlot("Name Badge");
		SetupLookAtPositioner(badge, user, float3.Up * NAME_BADGE_HEIGHT);
		TextRenderer text = badge.AddSlot("Label").AttachComponent<TextRenderer>();
		text.Size.Value *= 0.5f;
		AvatarNameTagAssigner assigner = badge.AttachComponent<AvatarNameTagAssigner>();
		assigner.LabelTargets.Add(text.Text);
		assigner.ColorTargets.Add(text.Color);
		return badge;
	}

	/// <summary>
	/// The row of icon badges above the name badge, filled from the avatar manager's badge
	/// templates.
	/// </summary>
	public static Slot SetupDefaultIconBadge(this Slot root, User user)
	{
		Slot badge = root.AddSlot("Icon Badges");
		SetupLookAtPositioner(badge, user, float3.Up * ICON_BADGE_HEIGHT);
		badge.LocalScale = float3.One * ICON_BADGE_SIZE;
		badge.AttachComponent<AvatarBadgeManager>();
		return badge;
	}

	/// <summary>
	/// The indicator shown while the user is live, just under the name badge.
	/// </summary>
	public static Slot SetupDefaultLiveIndicator(this Slot root, User user)
	{
		Slot indicator = root.AddSlot("Live Indicator");
		SetupLookAtPositioner(indicator, user, float3.Up * (NAME_BADGE_HEIGHT - LIVE_INDICATOR_HEIGHT));
		indicator.AttachComponent<AvatarLiveIndicator>();
		return indicator;
	}
}
