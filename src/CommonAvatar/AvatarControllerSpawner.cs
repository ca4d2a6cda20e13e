/*
 * Shows a controller model under a slot for the local user whose avatar carries this component,
 * and rebuilds it whenever the reported controller type changes. Equipping links the nearest
 * AvatarControllerInfo up the hierarchy. Each common update compares that info's ControllerType
 * with the last spawned type and, on a change, clears the old children and spawns anew. Spawning
 * adds a "Root" child, loads the model asynchronously by type, side and device model, applies the
 * optional material override, then fires ControllerSpawned.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System")]
[OldTypeHash(7704302625009986335L)]
public class AvatarControllerSpawner : Component, IAvatarObjectComponent
{
	public readonly SyncRef<Slot> SpawnRoot;

	public readonly AssetRef<Material> MaterialOverride;

	public readonly SyncDelegate<Action<Slot, User>> ControllerSpawned;

	protected readonly SyncRef<AvatarControllerInfo> _sourceControllerInfo;
	/// <summary>
	/// Type recorded at spawn time; it is set before the async load starts so later updates do not
	/// spawn again while loading, and reset to null on cleanup so a respawn can happen.
	/// </summary>
	protected readonly SyncType _lastSpawned;

	/// <summary>
	/// Falls back to this component's own slot when SpawnRoot is empty, so cleanup then destroys
	/// every child of that slot.
	/// </summary>
	public Slot ActualRoot => SpawnRoot.Target ?? base.Slot;

	public void OnDequip(AvatarObjectSlot slot)
	{
		// With the info cleared, OnCommonUpdate has no target user to match against the local
		// user, so nothing respawns after dequip.
		_sourceControllerInfo.Target = null;
		CleanupModel();
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		_sourceControllerInfo.Target = slot.Slot.GetComponentInParents<AvatarControllerInfo>();
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}

	protected override void OnCommonUpdate()
	{
		// Only the user the info targets spawns models; for example, after a switch from
		// ViveController to IndexController the types differ, so the old model is cleared and the
		// new one is loaded once.
		if (_sourceControllerInfo.Target?.TargetUser.Target == base.LocalUser && _sourceControllerInfo.Target.ControllerType.Value != _lastSpawned.Value)
		{
			CleanupModel();
			SpawnModel();
		}
	}

	private void CleanupModel()
	{
		_lastSpawned.Value = null;
		ActualRoot.DestroyChildren();
	}

	/// <summary>
	/// Touch models depend on the device model string, and any value other than "CV1" or
	/// "QuestAndRiftS" leaves root empty, as does any controller type not listed here; the Vive
	/// model ignores the side.
	/// </summary>
	public static async Task SpawnControllerModel(Slot root, Type type, string deviceModel, HeadOutputDevice device, Chirality node)
	{
		if (type == typeof(TouchController))
		{
			if (deviceModel == "CV1")
			{
				if (node == Chirality.Left)
				{
					await DebugAvatarBuilder.SpawnLeftTouchControllerModel(root);
				}
				else
				{
					await DebugAvatarBuilder.SpawnRightTouchControllerModel(root);
				}
			}
			else
			{
				if (!(deviceModel == "QuestAndRiftS"))
				{
					return;
				}
				if (node == Chirality.Left)
				{
					await root.LoadObjectAsync(OfficialAssets.DeviceModels.Oculus.OculusTouchForQuestAndRiftS_Left);
				}
				else
				{
					await root.LoadObjectAsync(OfficialAssets.DeviceModels.Oculus.OculusTouchForQuestAndRiftS_Right);
				}
				root.LocalRotation = floatQ.Identity;
			}
		}
		else if (type == typeof(ViveController))
		{
			await DebugAvatarBuilder.SpawnViveControllerModel(root);
		}
		else if (type == typeof(WindowsMRController))
		{
			if (node == Chirality.Left)
			{
				await root.LoadObjectAsync(OfficialAssets.DeviceModels.WindowsMR.ControllerLeft.controller);
			}
			else
			{
				await root.LoadObjectAsync(OfficialAssets.DeviceModels.WindowsMR.ControllerRight.controller);
			}
		}
		else if (type == typeof(IndexController))
		{
			if (node == Chirality.Left)
			{
				await root.LoadObjectAsync(OfficialAssets.DeviceModels.Knuckles.valve_controller_knu_1_0_left.valve_controller_knu_1_0_left_);
			}
			else
			{
				await root.LoadObjectAsync(OfficialAssets.DeviceModels.Knuckles.valve_controller_knu_1_0_right.valve_controller_knu_1_0_right_);
			}
		}
	}

	private void SpawnModel()
	{
		AvatarControllerInfo avatarControllerInfo = _sourceControllerInfo.Target;
		Chirality node = avatarControllerInfo.ControllerSide.Value;
		User user = avatarControllerInfo.TargetUser.Target;
		HeadOutputDevice device = user.HeadDevice;
		Type type = (_lastSpawned.Value = avatarControllerInfo.ControllerType.Value);
		string deviceModel = avatarControllerInfo.ControllerDeviceModel.Value;
		// The slot is created synchronously, so it already exists under ActualRoot before the
		// async load fills it.
		Slot root = ActualRoot.AddSlot("Root");
		StartTask(async delegate
		{
			await SpawnControllerModel(root, type, deviceModel, device, node);
			// The override is applied to every MeshRenderer under root; the callback still fires
			// with an empty root when no model was loaded.
			if (MaterialOverride.Target != null)
			{
				root.ForeachComponentInChildren(delegate(MeshRenderer r)
				{
					r.Material.Target = MaterialOverride.Target;
				});
			}
			ControllerSpawned.Target?.Invoke(root, user);
		});
	}
}
