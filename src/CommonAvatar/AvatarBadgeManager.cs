using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// Shows the badges of the avatar manager it is under: every badge template is copied into a row
/// of badges under this slot, centered on it.
/// </summary>
[Category(new string[] { "Users/Common Avatar System/Nameplate" })]
public class AvatarBadgeManager : Component
{
	/// <summary>
	/// Distance between the centers of neighbouring badges, in this slot's space.
	/// </summary>
	public readonly Sync<float> Spacing;

	protected readonly SyncRef<Slot> _badgesRoot;

	protected override void OnAwake()
	{
		base.OnAwake();
		Spacing.Value = 1f;
	}

	/// <summary>
	/// Replaces the shown badges with fresh copies of the manager's templates.
	/// </summary>
	public void UpdateBadges(AvatarManager manager)
	{
		if (_badgesRoot.Target == null)
		{
			_badgesRoot.Target = Slot.AddSlot("Badges");
		}
		Slot root = _badgesRoot.Target;
		root.DestroyChildren();
		Slot templates = manager?.BadgeTemplates;
		if (templates == null)
		{
			return;
		}
		int count = templates.ChildrenCount;
		for (int i = 0; i < count; i++)
		{
			Slot badge = templates[i].Duplicate(root);
			badge.ActiveSelf = true;
			badge.LocalPosition = new float3((i - (count - 1) * 0.5f) * Spacing.Value, 0f, 0f);
			badge.LocalRotation = floatQ.Identity;
		}
	}
}
