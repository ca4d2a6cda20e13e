/*
 * Connects equipped avatar objects to the wearer's face tracking. On equip, each assigner looks up
 * the tracking-info component registered on the wearer's user root and copies its eye or mouth
 * source into the reference that TargetReference points at; on dequip it clears that reference.
 * AvatarRawEyeData records the wearer on equip. On each common update where the local user is the
 * wearer, it copies the Eyes input device's readings into its Sync fields: one EyeData per eye
 * plus a combined one. OnPreEquip does nothing in all three classes.
 */
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

[Category(new[]
{
	"Users/Common Avatar System/Face"
})]
public class AvatarEyeTrackingInfo : UserRootComponent
{
	public readonly SyncRef<IEyeDataSourceComponent> EyeDataSource;
}
[Category(new[]
{
	"Users/Common Avatar System/Face"
})]
public class AvatarEyeDataSourceAssigner : Component, IAvatarObjectComponent, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	// Points at another SyncRef rather than at a source. The assigner writes into that referenced
	// SyncRef, so with no target set, equip and dequip do nothing.
	public readonly SyncRef<SyncRef<IEyeDataSourceComponent>> TargetReference;

	public void OnDequip(AvatarObjectSlot slot)
	{
		if (TargetReference.Target != null)
		{
			TargetReference.Target.Target = null;
		}
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		if (TargetReference.Target != null)
		{
			AvatarEyeTrackingInfo eyeTrackingInfo = slot.Slot.ActiveUserRoot.GetRegisteredComponent<AvatarEyeTrackingInfo>();
			// If the user root has no AvatarEyeTrackingInfo, the null-conditional yields null and
			// the target reference is cleared rather than left holding an old source.
			TargetReference.Target.Target = eyeTrackingInfo?.EyeDataSource.Target;
		}
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}
}
[Category(new[]
{
	"Users/Common Avatar System/Face"
})]
public class AvatarRawEyeData : Component, IAvatarObjectComponent, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public class EyeData : SyncObject
	{
		public readonly Sync<bool> IsTracking;

		public readonly Sync<float3> Origin;

		public readonly Sync<float3> Direction;

		public readonly Sync<float> PupilDiameter;

		public readonly Sync<float> Openness;

		public readonly Sync<float> Widen;

		public readonly Sync<float> Squeeze;

		public readonly Sync<float> Frown;

		public readonly Sync<float> InnerBrowVertical;

		public readonly Sync<float> OuterBrowVertical;

		internal void UpdateFromEye(Eye eye)
		{
			IsTracking.Value = eye.IsTracking;
			Origin.Value = eye.Position;
			Direction.Value = eye.Direction;
			// A missing pupil diameter is stored as -1, so readers can tell a missing reading from
			// a real diameter.
			PupilDiameter.Value = eye.PupilDiameter ?? (-1f);
			Openness.Value = eye.Openness;
			Widen.Value = eye.Widen;
			Squeeze.Value = eye.Squeeze;
			Frown.Value = eye.Frown;
			InnerBrowVertical.Value = eye.InnerBrowVertical;
			OuterBrowVertical.Value = eye.OuterBrowVertical;
		}
	}

	public readonly EyeData LeftEye;

	public readonly EyeData RightEye;

	public readonly EyeData CombinedEye;

	public readonly Sync<float> ConvergenceDistance;

	public readonly Sync<double> Timestamp;

	// Set on equip and cleared on dequip. OnCommonUpdate compares it with the local user.
	protected readonly SyncRef<User> _activeUser;

	public void OnDequip(AvatarObjectSlot slot)
	{
		_activeUser.Target = null;
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		_activeUser.Target = slot.Slot.ActiveUser;
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}

	protected override void OnCommonUpdate()
	{
		// Returns unless the local user is the wearer. This also covers the case where nothing is
		// equipped, because then the target is null.
		if (_activeUser.Target != base.LocalUser)
		{
			return;
		}
		Eyes device = base.InputInterface.GetDevice<Eyes>();
		// With no Eyes device, all Sync fields keep their previous values.
		if (device != null)
		{
			ConvergenceDistance.Value = device.ConvergenceDistance;
			Timestamp.Value = device.Timestamp;
			LeftEye.UpdateFromEye(device.LeftEye);
			RightEye.UpdateFromEye(device.RightEye);
			CombinedEye.UpdateFromEye(device.CombinedEye);
		}
	}
}
[Category(new[]
{
	"Users/Common Avatar System/Face"
})]
public class AvatarMouthTrackingInfo : UserRootComponent
{
	public readonly SyncRef<IMouthTrackingSourceComponent> MouthDataSource;
}
[Category(new[]
{
	"Users/Common Avatar System/Face"
})]
public class AvatarMouthDataSourceAssigner : Component, IAvatarObjectComponent, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly SyncRef<SyncRef<IMouthTrackingSourceComponent>> TargetReference;

	public void OnDequip(AvatarObjectSlot slot)
	{
		if (TargetReference.Target != null)
		{
			TargetReference.Target.Target = null;
		}
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		if (TargetReference.Target != null)
		{
			AvatarMouthTrackingInfo mouthTrackingInfo = slot.Slot.ActiveUserRoot.GetRegisteredComponent<AvatarMouthTrackingInfo>();
			// As with the eye assigner, a missing AvatarMouthTrackingInfo leaves the target
			// reference null.
			TargetReference.Target.Target = mouthTrackingInfo?.MouthDataSource.Target;
		}
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}
}
