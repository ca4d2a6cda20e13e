namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// Gives an avatar's hand the finger poses of the user wearing it: equipping fills the referenced
/// field (a hand poser's pose source) with the user's finger pose source, dequipping clears it. It
/// also keeps the tips of the hand's fingers, the points finger touch is measured from.
/// </summary>
[Category(new string[] { "Users/Common Avatar System/Fingers" })]
public class AvatarHandDataAssigner : Component, IAvatarObjectComponent
{
	public readonly SyncRef<SyncRef<IFingerPoseSourceComponent>> TargetReference;

	/// <summary>
	/// The farthest bone of each finger of the hand poser on this slot.
	/// </summary>
	public readonly SyncRefList<Slot> FingerTips;

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		if (TargetReference.Target != null)
		{
			// Without finger pose info on the wearer's root the pose source is cleared.
			AvatarFingerPoseInfo info = slot.Slot.ActiveUserRoot?.GetRegisteredComponent<AvatarFingerPoseInfo>();
			TargetReference.Target.Target = info?.FingerPoseSource.Target;
		}
	}

	public void OnDequip(AvatarObjectSlot slot)
	{
		if (TargetReference.Target != null)
		{
			TargetReference.Target.Target = null;
		}
	}

	/// <summary>
	/// Takes the tips of the fingers of the hand poser on this slot.
	/// </summary>
	public void SetupFingerTouch()
	{
		FingerTips.Clear();
		HandPoser poser = Slot.GetComponent<HandPoser>();
		if (poser == null)
		{
			return;
		}
		foreach (HandPoser.Finger finger in new HandPoser.Finger[5] { poser.Thumb, poser.Index, poser.Middle, poser.Ring, poser.Pinky })
		{
			Slot tip = finger.FarthestSegment?.Root.Target;
			if (tip != null)
			{
				FingerTips.Add(tip);
			}
		}
	}
}
