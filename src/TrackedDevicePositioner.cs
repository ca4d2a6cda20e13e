/*
 * Connects a local user's tracked input device to an AvatarObjectSlot on a "BodyNode" child slot,
 * so that avatar objects can follow that device. The device is found either by AutoBodyNode or by
 * DeviceIndex. A change to AutoBodyNode rebuilds the link on the local user's side, while other
 * users only make sure the object slot exists. The very early update order and input receiver
 * registration on start apply only to the local user's instance.
 */
using Elements.Core;
using SkyFrost.Base;
using Renderite.Shared;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

[DefaultUpdateOrder(-1000000)]
[Category(new string[] { "Users" })]
public partial class TrackedDevicePositioner : UserRootComponent, IInputUpdateReceiver
{
	public readonly Sync<int> DeviceIndex;

	public readonly Sync<BodyNode> CorrespondingBodyNode;

	// When set, this takes priority over DeviceIndex. Each read of TrackedDevice then overwrites
	// DeviceIndex and CorrespondingBodyNode with the found device.
	public readonly Sync<BodyNode?> AutoBodyNode;

	public readonly Sync<bool> AlwaysRenderModel;

	public readonly SyncRef<Slot> ReferenceModel;

	public readonly SyncRef<Slot> BodyNodeRoot;

	public readonly SyncRef<AvatarObjectSlot> ObjectSlot;

	public readonly Sync<bool> IsTracking;

	public readonly Sync<bool> IsActive;

	public readonly Sync<bool> IsSimulated;

	public readonly Sync<bool> CreateAvatarObjectSlot;

	public readonly SyncRef<UserPoseController> PoseFilter;

	// Guards Unregister, so it only unsubscribes a handler it has registered.
	private bool _settingRegistered;

	// Mirrors the SuppressFeetSimulation legacy setting through OnLegacyFeatureChanged.
	private bool _supressFeetSimulation;

	// The slot this component creates lives on its BodyNode child, whose parent is this slot. Any
	// other parent means the slot came from somewhere else and must not be destroyed here.
	public bool UsingExternalObjectSlot
	{
		get
		{
			AvatarObjectSlot avatarObjectSlot = ObjectSlot.Target;
			if (avatarObjectSlot == null)
			{
				return false;
			}
			return avatarObjectSlot.Slot.Parent != base.Slot;
		}
	}

	public ITrackedDevice TrackedDevice
	{
		get
		{
			// Only the local user owns input devices, so the getter returns null for anyone else.
			if (!IsUnderLocalUser)
			{
				return null;
			}
			if (AutoBodyNode.Value.HasValue)
			{
				ITrackedDevice bodyNode = base.InputInterface.GetBodyNode(AutoBodyNode.Value.Value);
				// The input system may give back a device that does not report the requested node.
				// That counts as no device.
				if (bodyNode.CorrespondingBodyNode != AutoBodyNode.Value.Value)
				{
					return null;
				}
				DeviceIndex.Value = bodyNode.DeviceIndex;
				CorrespondingBodyNode.Value = AutoBodyNode.Value.Value;
				return bodyNode;
			}
			// Bounds check on the device list. With 5 devices, only indexes 0 to 4 are looked up.
			if (DeviceIndex >= 0 && DeviceIndex < base.InputInterface.InputDeviceCount)
			{
				return base.InputInterface.GetDevice(DeviceIndex.Value) as ITrackedDevice;
			}
			return null;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		CreateAvatarObjectSlot.Value = true;
		AutoBodyNode.OnValueChange += AutoBodyNode_OnValueChange;
	}

	protected override void OnStart()
	{
		base.OnStart();
		if (IsUnderLocalUser)
		{
			base.Input.RegisterInputEventReceiver(this);
		}
	}

	private void AutoBodyNode_OnValueChange(SyncField<BodyNode?> syncField)
	{
		// Edits are made only when synchronous changes are allowed, because both update paths
		// write synced fields and may create slots.
		if (base.World.CanMakeSynchronousChanges)
		{
			if (IsUnderLocalUser)
			{
				UpdateBodyNode();
			}
			else
			{
				UpdateObjectSlot();
			}
		}
	}

	private void RemoveBodyNode()
	{
		// An external slot belongs to something else, so it is only dropped, never dequipped or
		// destroyed.
		if (UsingExternalObjectSlot)
		{
			ObjectSlot.Target = null;
			return;
		}
		if (ObjectSlot.Target != null && ObjectSlot.Target.HasEquipped)
		{
			ObjectSlot.Target.Dequip();
		}
		// Equipped items are dequipped first, and then the BodyNode child slot is destroyed.
		BodyNodeRoot.Target?.Destroy();
	}

	private void UpdateObjectSlot()
	{
		if (UsingExternalObjectSlot)
		{
			return;
		}
		// The child slot and its object slot are created lazily. The object slot's flags are
		// driven by this component's IsTracking, IsActive and IsSimulated, so they always match.
		if (BodyNodeRoot.Target == null)
		{
			BodyNodeRoot.Target = base.Slot.FindChildOrAdd("BodyNode");
			ObjectSlot.Target = BodyNodeRoot.Target.AttachComponent<AvatarObjectSlot>();
			ObjectSlot.Target.IsTracking.DriveFrom(IsTracking);
			ObjectSlot.Target.IsActive.DriveFrom(IsActive);
			ObjectSlot.Target.IsSimulated.DriveFrom(IsSimulated);
		}
		if (AutoBodyNode.Value.HasValue)
		{
			ObjectSlot.Target.Node.Value = AutoBodyNode.Value.Value;
		}
	}

	private void UpdateBodyNode()
	{
		ITrackedDevice trackedDevice = TrackedDevice;
		if (trackedDevice == null)
		{
			return;
		}
		BodyNode correspondingBodyNode = trackedDevice.CorrespondingBodyNode;
		// An external slot already on the right node is kept. Otherwise only the reference is
		// dropped, so the steps below can pick or build another.
		if (ObjectSlot.Target != null && UsingExternalObjectSlot)
		{
			if (ObjectSlot.Target.Node.Value == correspondingBodyNode)
			{
				return;
			}
			ObjectSlot.Target = null;
		}
		if (!(ObjectSlot.Target?.Node.Value == correspondingBodyNode))
		{
			// Prefers an object slot already registered on the user root for this node. This
			// component's own slot is removed, and the existing one is used instead of being
			// duplicated.
			AvatarObjectSlot registeredComponent = LocalUserRoot.GetRegisteredComponent((AvatarObjectSlot s) => s.Node.Value == correspondingBodyNode);
			if (registeredComponent != null)
			{
				UniLog.Log($"Device corresponding body node: {correspondingBodyNode}. Exiting: {ObjectSlot.Target?.Node.Value}");
				RemoveBodyNode();
				ObjectSlot.Target = registeredComponent;
				return;
			}
		}
		if (CreateAvatarObjectSlot.Value)
		{
			UpdateObjectSlot();
		}
		// With CreateAvatarObjectSlot off and nothing created before, there is nothing to
		// position.
		if (BodyNodeRoot.Target == null || ObjectSlot.Target == null)
		{
			return;
		}
		// An inactive device gets zero offsets, so the node sits exactly at this slot.
		if (trackedDevice.IsDeviceActive)
		{
			BodyNodeRoot.Target.LocalPosition = trackedDevice.BodyNodePositionOffset;
			BodyNodeRoot.Target.LocalRotation = trackedDevice.BodyNodeRotationOffset;
		}
		else
		{
			BodyNodeRoot.Target.LocalPosition = float3.Zero;
			BodyNodeRoot.Target.LocalRotation = floatQ.Identity;
		}
		ObjectSlot.Target.Node.Value = correspondingBodyNode;
	}

	// AlwaysRenderModel overrides everything. Otherwise the model shows only while tracking, when
	// this component makes its own object slot, and when nothing is equipped on it.
	private bool ShouldShowReferenceModel(ITrackedDevice device, bool isTracking)
	{
		if (AlwaysRenderModel.Value)
		{
			return true;
		}
		if (!isTracking)
		{
			return false;
		}
		if (!CreateAvatarObjectSlot.Value)
		{
			return false;
		}
		if (ObjectSlot.Target != null && ObjectSlot.Target.HasEquipped)
		{
			return false;
		}
		return true;
	}

	public void AfterInputUpdate()
	{
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		// Removes the settings handler when disposed, so the settings system does not keep calling
		// into a disposed component.
		Unregister();
	}

	private void Unregister()
	{
		if (_settingRegistered)
		{
			Settings.UnregisterValueChanges<LegacyFeatureSettings>(OnLegacyFeatureChanged);
			_settingRegistered = false;
		}
	}

	private void OnLegacyFeatureChanged(LegacyFeatureSettings settings)
	{
		_supressFeetSimulation = settings.SuppressFeetSimulation.Value;
	}
}
