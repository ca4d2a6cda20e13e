using Elements.Core;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

/// <summary>
/// Puts the user's view slot where the user looks from (their view override or their head). It
/// runs on the user who owns the view streams, so the pose goes out on them to everyone else.
/// </summary>
[Category("Users")]
public class ViewReferenceController : Component
{
	protected readonly SyncRef<ValueStream<float3>> _positionStream;

	protected readonly SyncRef<ValueStream<floatQ>> _rotationStream;

	protected readonly SyncRef<AvatarObjectSlot> _objectSlot;

	public void Init(ValueStream<float3> positionStream, ValueStream<floatQ> rotationStream, AvatarObjectSlot objectSlot)
	{
		_positionStream.Target = positionStream;
		_rotationStream.Target = rotationStream;
		_objectSlot.Target = objectSlot;
	}

	protected override void OnCommonUpdate()
	{
		UserRoot root = Slot.ActiveUserRoot;
		if (root == null || _positionStream.Target == null || !_positionStream.Target.IsOwnedByLocalUser)
		{
			return;
		}
		// The view override may be an object on this very node; then the head stands in for it.
		Slot view = root.OverrideView.Target;
		bool own = view != null && view.IsChildOf(Slot, true);
		Slot.GlobalPosition = own ? root.HeadPosition : root.ViewPosition;
		Slot.GlobalRotation = own ? root.HeadRotation : root.ViewRotation;
	}
}
