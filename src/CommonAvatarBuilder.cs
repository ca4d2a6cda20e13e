/*
 * Builds each user's presence in a world when their root is set up: tracked body-node slots fed by
 * named per-user value streams, the listener, voice, common tools, hands, and optional eye and
 * mouth tracking. It then adds locomotion copied from prototype modules and an avatar manager.
 * Finally it spawns an avatar asynchronously, either from a weighted custom template or from the
 * user's favourite cloud record, or both. Templates count their assigned users: BuildAvatar adds
 * the user and OnUserLeft removes them. Streams are looked up by name and configured only when
 * first created, so rebuilding reuses them. OnAttach prepares default locomotion, roles and the
 * world variable space, and OnLoading brings older saved versions up to the same state.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renderite.Shared;
using FenrefenEngine.CommonAvatar;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using SkyFrost.Base;
using FenrefenEngine.UIX;
using Elements.Data;
using Elements.Assets;

#nullable enable

namespace FenrefenEngine;

/// <summary>
/// Besides building avatars, the component serves as the empty-slot handler that BuildAvatar falls
/// back to, and it adds an inspector button for reinstalling locomotion.
/// </summary>
[Category("Users/Common Avatar System")]
public class CommonAvatarBuilder : Component, IAvatarBuilder, IEmptyAvatarSlotHandler, ICustomInspector
{
	/// <summary>
	/// One candidate avatar with filters that limit who may receive it; PickTemplate filters with
	/// CanSpawn and then chooses among the survivors by Weight.
	/// </summary>
	public class AvatarTemplate : SyncObject
	{
		/// <summary>
		/// Matched against User.IsHost only; Anyone skips both role checks in CanSpawn.
		/// </summary>
		public enum Role
		{
			Anyone,
			HostOnly,
			GuestOnly
		}

		public readonly SyncRef<Slot> TemplateRoot;

		public readonly Sync<Role> OnlyForRole;

		/// <summary>
		/// Relative share in PickTemplate's random draw; zero or negative removes the template from
		/// the candidates entirely.
		/// </summary>
		public readonly Sync<float> Weight;

		/// <summary>
		/// Compared with the number of users currently assigned; the int.MaxValue default makes the
		/// cap unreachable in practice.
		/// </summary>
		public readonly Sync<int> MaxUsers;

		/// <summary>
		/// When this template is picked and this is true, BuildAvatar skips the cloud avatar load,
		/// so the template is the only avatar spawned.
		/// </summary>
		public readonly Sync<bool> BlockCloudAvatar;

		/// <summary>
		/// Plain set, not a synced field, so the count exists only on the instance that runs
		/// BuildAvatar and OnUserLeft.
		/// </summary>
		private HashSet<User> users = new HashSet<User>();

		protected override void OnAwake()
		{
			base.OnAwake();
			BlockCloudAvatar.Value = true;
			OnlyForRole.Value = Role.Anyone;
			Weight.Value = 1f;
			MaxUsers.Value = int.MaxValue;
		}

		/// <summary>
		/// Rejects in order: no root to copy, non-positive weight, cap reached, wrong role. For
		/// example, with MaxUsers 2 and two users already added, a third user gets false.
		/// </summary>
		public bool CanSpawn(User user)
		{
			if (TemplateRoot.Target == null)
			{
				return false;
			}
			if (Weight.Value <= 0f)
			{
				return false;
			}
			if (users.Count >= MaxUsers.Value)
			{
				return false;
			}
			if (OnlyForRole.Value == Role.HostOnly && !user.IsHost)
			{
				return false;
			}
			if (OnlyForRole.Value == Role.GuestOnly && user.IsHost)
			{
				return false;
			}
			return true;
		}

		public void AddUser(User user)
		{
			users.Add(user);
		}

		public void RemoveUser(User user)
		{
			users.Remove(user);
		}
	}

	/// <summary>
	/// Pairs a controller body node with its side so the controller loop can set up both without
	/// branching.
	/// </summary>
	private struct ControllerInfo
	{
		public BodyNode bodyNode;

		public Chirality controllerSide;
	}

	public readonly Sync<bool> LoadCloudAvatars;

	public readonly SyncList<AvatarTemplate> CustomAvatarTemplates;

	/// <summary>
	/// Optional subtree copied under every user slot at identity transform; OnLoading may create it
	/// to hold an audio configuration.
	/// </summary>
	public readonly SyncRef<Slot> AutoInject;

	public readonly Sync<bool> SetupNameBadges;

	public readonly Sync<bool> SetupIconBadges;

	public readonly Sync<bool> SetupServerVoice;

	public readonly Sync<bool> SetupClientVoice;

	public readonly Sync<bool> SetupServerTools;

	public readonly Sync<bool> SetupClientTools;

	public readonly Sync<bool> SetupLocomotion;

	public readonly Sync<bool> AllowLocomotion;

	public readonly Sync<bool> DefaultHostSilenced;

	public readonly Sync<bool> DefaultClientSilenced;

	/// <summary>
	/// Root whose children are prototype locomotion modules; each user gets duplicates in the same
	/// child order, and LocomotionControllerInitialized depends on that order.
	/// </summary>
	public readonly SyncRef<Slot> LocomotionModules;

	/// <summary>
	/// Must sit under one of the LocomotionModules children to take effect; it is matched by child
	/// index, not by reference, in each user's copy.
	/// </summary>
	public readonly SyncRef<ILocomotionModule> ForceDefaultLocomotionModule;

	[OldName("SyncActiveLocomotionModule")]
	public readonly Sync<bool> FindUserPreferredModule;

	public readonly Sync<bool> SetupItemShelves;

	public readonly Sync<bool> ParentClientsToServer;

	public readonly Sync<bool> AlignTracking;

	public readonly SyncRef<IEmptyAvatarSlotHandler> EmptyAvatarSlotHandler;

	/// <summary>
	/// Read by FillEmptySlot each time the avatar manager asks, so changing it affects later fills.
	/// </summary>
	public readonly Sync<bool> FillEmptySlots;

	/// <summary>
	/// Plain field, not synced, and read only in OnAttach to decide whether to create the common
	/// roles.
	/// </summary>
	public bool SetupPermissionSystem = true;

	/// <summary>
	/// Set once per process: true when any command-line argument ends with "forcenovoice" in any
	/// letter case, for example "-ForceNoVoice". It suppresses voice setup in BuildDevices.
	/// </summary>
	private static bool ForceNoVoice;

	/// <summary>
	/// OnLoading compares saved type versions against this to run the upgrade steps for versions 1
	/// and 2.
	/// </summary>
	public override int Version => 3;

	/// <summary>
	/// Raised at the end of BuildAvatar, before the asynchronous template or cloud avatar spawn has
	/// finished.
	/// </summary>
	public event Action<User, Slot>? OnAvatarSetupFinish;

	static CommonAvatarBuilder()
	{
		ForceNoVoice = Environment.GetCommandLineArgs().Any((string a) => a.ToLower().EndsWith("forcenovoice"));
	}

	/// <summary>
	/// Defaults for new instances; the remaining flags (silencing, parenting, alignment) stay
	/// false.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		LoadCloudAvatars.Value = true;
		SetupNameBadges.Value = true;
		SetupIconBadges.Value = true;
		SetupServerVoice.Value = true;
		SetupClientVoice.Value = true;
		SetupServerTools.Value = true;
		SetupClientTools.Value = true;
		SetupLocomotion.Value = true;
		AllowLocomotion.Value = true;
		FindUserPreferredModule.Value = true;
		SetupItemShelves.Value = true;
		FillEmptySlots.Value = true;
	}

	/// <summary>
	/// Role setup runs only when the world has no roles yet, so existing permission setups are left
	/// alone.
	/// </summary>
	protected override void OnAttach()
	{
		base.OnAttach();
		SetupDefaultLocomotions();
		if (SetupPermissionSystem && base.World.Permissions.Roles.Count == 0)
		{
			PermissionHelper.SetupCommonRoles(base.World);
		}
		EnsureWorldVariableSpace();
	}

	private void EnsureWorldVariableSpace()
	{
		// Reuses a root-level space already named "World" with direct binding only; the two
		// assignments after it matter for a newly attached one.
		DynamicVariableSpace variableSpace = base.World.RootSlot.GetComponentOrAttach((DynamicVariableSpace s) => s.SpaceName.Value == "World" && s.OnlyDirectBinding.Value);
		variableSpace.SpaceName.Value = "World";
		variableSpace.OnlyDirectBinding.Value = true;
	}

	private void SetupDefaultLocomotions(bool usePhysical = true)
	{
		// Each call adds a fresh "Locomotion Modules" slot and repoints the reference, without
		// removing an earlier one.
		LocomotionModules.Target = base.Slot.AddSlot("Locomotion Modules");
		if (usePhysical)
		{
			LocomotionModules.Target.AddSlot("Walk/Run").AttachComponent<PhysicalLocomotion>().WalkRun();
			LocomotionModules.Target.AddSlot("Fly").AttachComponent<PhysicalLocomotion>().PhysicalFly();
		}
		LocomotionModules.Target.AddSlot("Noclip").AttachComponent<NoclipLocomotion>();
		LocomotionModules.Target.AddSlot("Teleport").AttachComponent<TeleportLocomotion>();
	}

	/// <summary>
	/// Builds the user's presence under the root: the tracked devices and common tools, the
	/// locomotion, the avatar manager with its badges, and then the avatar itself (a custom
	/// template picked by weight, or the user's favourite cloud avatar).
	/// </summary>
	public void BuildAvatar(UserRoot userRoot)
	{
		User user = userRoot.ActiveUser;
		// Without an active user nothing is built and OnAvatarSetupFinish is not raised.
		if (user == null)
		{
			return;
		}
		Slot userSlot = userRoot.Slot;
		// Clients go under the host's root slot; keepGlobalTransform false keeps their local
		// transform values relative to the new parent.
		if (ParentClientsToServer.Value && !user.IsHost && base.World.HostUser?.Root != null)
		{
			userSlot.SetParent(base.World.HostUser.Root.Slot, keepGlobalTransform: false);
		}
		// The initial silence state depends on role: host and clients each use their own flag.
		user.IsSilenced = user.IsHost ? DefaultHostSilenced.Value : DefaultClientSilenced.Value;
		BuildDevices(user, userRoot, userSlot, out Slot head, out List<InteractionHandler> commonTools);
		userRoot.HeadSlot = head;
		// BuildDevices always creates the tools; they are destroyed afterwards when the setting
		// for this user's role is off.
		if (!(user.IsHost ? SetupServerTools.Value : SetupClientTools.Value))
		{
			foreach (InteractionHandler tool in commonTools)
			{
				tool.Slot.Destroy();
			}
		}
		// The controller is attached even when locomotion is disallowed; it then simply has no
		// modules installed.
		if (SetupLocomotion.Value)
		{
			LocomotionController locomotion = userSlot.AttachComponent<LocomotionController>();
			locomotion.FindUserPreferredModule.Value = FindUserPreferredModule.Value;
			if (AllowLocomotion.Value && LocomotionModules.Target != null)
			{
				InstallLocomotionModules(locomotion);
			}
		}
		AvatarManager avatarManager = userSlot.AttachComponent<AvatarManager>();
		avatarManager.AutoAddNameBadge.Value = SetupNameBadges.Value;
		avatarManager.AutoAddIconBadge.Value = SetupIconBadges.Value;
		// Falls back to this component, whose FillEmptySlot returns early when FillEmptySlots is
		// off.
		avatarManager.EmptySlotHandler.Target = EmptyAvatarSlotHandler.Target ?? this;
		// The default parts fill the empty object slots; an avatar equipped later cancels the fills
		// still pending.
		avatarManager.FillEmptySlots();
		if (AutoInject.Target != null)
		{
			AutoInject.Target.Duplicate(userSlot).SetIdentityTransform();
		}
		AvatarTemplate template = PickTemplate(user);
		if (template != null)
		{
			// The user is counted at once, before the spawn completes, so MaxUsers also covers
			// spawns still in progress.
			template.AddUser(user);
			StartTask(async delegate
			{
				await SpawnTemplateAvatar(user, avatarManager, template);
			});
		}
		// With a template whose BlockCloudAvatar is false, both tasks run and whichever equips
		// later takes effect through the avatar manager.
		if (LoadCloudAvatars.Value && (template == null || !template.BlockCloudAvatar.Value))
		{
			StartTask(async delegate
			{
				await SpawnCloudAvatar(user, avatarManager);
			});
		}
		OnAvatarSetupFinish?.Invoke(user, userSlot);
	}

	/// <summary>
	/// A template the user may get, picked at random in proportion to the weights; null when none
	/// fits.
	/// </summary>
	private AvatarTemplate PickTemplate(User user)
	{
		// Example: weights 1 and 3 give a sum of 4; RandomX.Value 0.5 makes roll 2, which drops to
		// 1 after the first and −2 after the second, so the second is returned. With no candidates
		// the sum is 0, the loop is skipped and LastOrDefault gives null; it also covers float
		// rounding leaving roll just above zero.
		List<AvatarTemplate> candidates = CustomAvatarTemplates.Where((AvatarTemplate t) => t.CanSpawn(user)).ToList();
		float roll = RandomX.Value * candidates.Sum((AvatarTemplate t) => t.Weight.Value);
		foreach (AvatarTemplate candidate in candidates)
		{
			roll -= candidate.Weight.Value;
			if (roll <= 0f)
			{
				return candidate;
			}
		}
		return candidates.LastOrDefault();
	}

	/// <summary>
	/// Builds the user's tracking hierarchy under userSlot and returns the head slot plus every
	/// common tool created, which BuildAvatar may destroy. Nodes are driven from per-user streams
	/// named after the node.
	/// </summary>
	public void BuildDevices(User user, UserRoot userRoot, Slot userSlot, out Slot head, out List<InteractionHandler> commmonTools)
	{
		UserInfo userInfo = userSlot.AttachComponent<UserInfo>();
		UserPoseController userPoseController = userSlot.AttachComponent<UserPoseController>();
		ScreenController screenController = userSlot.AttachComponent<ScreenController>();
		userRoot.ScreenController.Target = screenController;
		// Connects the pose controller to the same screen controller as the user root when one was
		// attached.
		if (userPoseController != null)
		{
			userPoseController.ScreenController.Target = screenController;
		}
		userSlot.AttachComponent<TrackingOffsetCompensator>();
		// The haptic point mappers of the controllers and body link to the manager on the root.
		userSlot.AttachComponent<HapticManager>();
		Slot slot = userSlot;
		HeadOutputDevice headDevice = user.HeadDevice;
		// Both controllers are always listed, so the loop below always creates two controller
		// nodes and, with common tools on, two tools.
		List<ControllerInfo> controllers = new List<ControllerInfo>
		{
			new ControllerInfo
			{
				bodyNode = BodyNode.LeftController,
				controllerSide = Chirality.Left
			},
			new ControllerInfo
			{
				bodyNode = BodyNode.RightController,
				controllerSide = Chirality.Right
			}
		};
		// Camera head devices get no finger tracking and no context menu.
		bool isCamera = headDevice.IsCamera();
		bool hasVoice = headDevice.HasVoice();
		bool addCommonTools = true;
		if (ForceNoVoice)
		{
			hasVoice = false;
		}
		bool hasFingerTracking = !isCamera;
		bool hasEyeTracking = user.EyeTracking.Value;
		bool mouthTracking = user.MouthTracking;
		UniLog.Log(string.Concat("User ", user.UserName, " Role: ", user.Role?.RoleName.Value, ", HasFingerTracking: ", hasFingerTracking.ToString(), ", HasEyeTracking: ", hasEyeTracking.ToString(), ", HasLipTracking: ", mouthTracking.ToString()));
		// The View slot is driven by the "View" streams; its AvatarObjectSlot lets avatar objects
		// bind to the view node.
		Slot viewSlot = slot.AddSlot("View");
		TransformStreamDriver transformStreamDriver = viewSlot.AttachComponent<TransformStreamDriver>();
		ViewReferenceController viewReferenceController = viewSlot.AttachComponent<ViewReferenceController>();
		AvatarObjectSlot avatarObjectSlot = viewSlot.AddSlot("BodyNode").AttachComponent<AvatarObjectSlot>();
		// Default update period 2 is applied only when the stream is new.
		ValueStream<float3> positionStream = GetOrAddPositionStream(user, "View");
		ValueStream<floatQ> rotationStream = GetOrAddRotationStream(user, "View");
		transformStreamDriver.PositionStream.Target = positionStream;
		transformStreamDriver.RotationStream.Target = rotationStream;
		transformStreamDriver.Position.Target = viewSlot.Position_Field;
		transformStreamDriver.Rotation.Target = viewSlot.Rotation_Field;
		avatarObjectSlot.Node.Value = BodyNode.View;
		viewReferenceController.Init(positionStream, rotationStream, avatarObjectSlot);
		head = SetupBodyNode(slot, "Head", BodyNode.Head, user);
		// The listener root copies the user's view pose; UpdateOrder int.MinValue together with
		// RunAfterFinalPoseUpdate makes it follow the final pose of the frame.
		Slot listenerRoot = userSlot.AddSlot("ListenerRoot");
		PositionAtUser positionAtUser = listenerRoot.AttachComponent<PositionAtUser>();
		positionAtUser.TargetUser.Target = user;
		positionAtUser.PositionSource.Value = UserRoot.UserNode.View;
		positionAtUser.RotationSource.Value = UserRoot.UserNode.View;
		positionAtUser.UpdateOrder = int.MinValue;
		positionAtUser.RunAfterFinalPoseUpdate.Value = true;
		Slot listenerSlot = listenerRoot.AddSlot("Listener");
		AudioListener audioListener = listenerSlot.AttachComponent<AudioListener>();
		audioListener.ActiveUser.Target = user;
		// Collects AudioDSP_Effect references published under "Resonite.Audio.Filters" around the
		// listener and clones them locally into the listener's effect list.
		CloningReferenceSpatialVariableCollector<AudioDSP_Effect> cloningReferenceSpatialVariableCollector = listenerSlot.AttachComponent<CloningReferenceSpatialVariableCollector<AudioDSP_Effect>>();
		cloningReferenceSpatialVariableCollector.VariableName.Value = "Resonite.Audio.Filters";
		cloningReferenceSpatialVariableCollector.Mode.Value = CloningReferenceSpatialVariableCollector.CloneMode.Slot;
		cloningReferenceSpatialVariableCollector.MakeClonesLocal.Value = true;
		cloningReferenceSpatialVariableCollector.ReferenceList.Target = audioListener.Effects;
		userRoot.PrimaryListener.Target = audioListener;
		// Stays null for cameras, so their tools get no context menu target.
		ContextMenu contextMenu = null;
		if (!isCamera)
		{
			contextMenu = userSlot.AddSlot("Context Menu").AttachComponent<ContextMenu>();
			contextMenu.Owner.Target = user;
		}
		if (hasVoice)
		{
			// The single "Voice" stream feeds both audio playback and the avatar voice info, so
			// they share one source.
			OpusStream<MonoSample> streamOrAdd = GetStreamOrAdd<OpusStream<MonoSample>>(user, "Voice", out var _);
			userSlot.AttachComponent<UserAudioStream<MonoSample>>().Stream.Target = streamOrAdd;
			userSlot.AttachComponent<AvatarVoiceInfo>().AudioSource.Target = streamOrAdd;
		}
		commmonTools = new List<InteractionHandler>();
		InteractionHandler leftTool = null;
		InteractionHandler rightTool = null;
		foreach (ControllerInfo controller in controllers)
		{
			Slot controllerSlot = SetupBodyNode(slot, controller.bodyNode.ToString(), controller.bodyNode, user);
			userInfo.Controllers.Add(controllerSlot);
			AvatarControllerInfo avatarControllerInfo = controllerSlot.AttachComponent<AvatarControllerInfo>();
			avatarControllerInfo.ControllerSide.Value = controller.controllerSide;
			avatarControllerInfo.TargetUser.Target = user;
			controllerSlot.AttachComponent<ControllerHapticPointMapper>().Side.Value = controller.bodyNode.GetChirality();
			if (addCommonTools)
			{
				// One stream driver per controller side is attached to the user root slot and
				// handed to that side's tool.
				InteractionHandlerStreamDriver interactionHandlerStreamDriver = userRoot.Slot.AttachComponent<InteractionHandlerStreamDriver>();
				interactionHandlerStreamDriver.Setup(controller.controllerSide, user, 2u, 0u);
				// Attached without running OnAttach behaviour; InitializeTool sets the tool up
				// instead, starting disabled.
				InteractionHandler tool = controllerSlot.AddSlot("CommonTool").AttachComponent<InteractionHandler>(runOnAttachBehavior: false);
				tool.Side.Value = controller.controllerSide;
				// Item shelves are requested only when enabled here and the user is not in kiosk
				// mode.
				tool.InitializeTool(interactionHandlerStreamDriver, SetupItemShelves && !user.KioskMode, startDisabled: true);
				tool.ContextMenu.Target = contextMenu;
				if (controller.controllerSide == Chirality.Left)
				{
					leftTool = tool;
				}
				else if (controller.controllerSide == Chirality.Right)
				{
					rightTool = tool;
				}
				commmonTools.Add(tool);
			}
		}
		if (controllers.Count > 0 || hasFingerTracking)
		{
			Slot leftHand = SetupBodyNode(slot, "Left Hand", BodyNode.LeftHand, user);
			Slot rightHand = SetupBodyNode(slot, "Right Hand", BodyNode.RightHand, user);
			SetupBodyNode(slot, "Left Foot", BodyNode.LeftFoot, user);
			SetupBodyNode(slot, "Right Foot", BodyNode.RightFoot, user);
			VibrationDeviceRelay leftVibrationRelay = leftHand.AttachComponent<VibrationDeviceRelay>();
			VibrationDeviceRelay rightVibrationRelay = rightHand.AttachComponent<VibrationDeviceRelay>();
			// Each relay points at that side's tool; without common tools the targets stay null.
			leftVibrationRelay.TargetComponent.Target = leftTool;
			rightVibrationRelay.TargetComponent.Target = rightTool;
			FingerPoseStreamManager fingerPoseStreamManager = userSlot.AttachComponent<FingerPoseStreamManager>();
			fingerPoseStreamManager.Setup(user, 4u, 0u);
			fingerPoseStreamManager.PoseController.Target = userPoseController;
			userSlot.AttachComponent<AvatarFingerPoseInfo>().FingerPoseSource.Target = fingerPoseStreamManager;
			TrackedHand leftTrackedHand = leftHand.AttachComponent<TrackedHand>();
			TrackedHand rightTrackedHand = rightHand.AttachComponent<TrackedHand>();
			leftTrackedHand.User.Target = user;
			rightTrackedHand.User.Target = user;
			leftTrackedHand.HandChirality.Value = Chirality.Left;
			rightTrackedHand.HandChirality.Value = Chirality.Right;
		}
		// Photo capture is not added in the userspace world.
		if (base.World != Userspace.UserspaceWorld)
		{
			userSlot.AttachComponent<PhotoCaptureManager>();
		}
		if (hasEyeTracking)
		{
			EyeTrackingStreamManager eyeTrackingStreamManager = userSlot.AttachComponent<EyeTrackingStreamManager>();
			// Pupil tracking is passed along so the manager can include it.
			eyeTrackingStreamManager.Setup(user, 4u, 0u, user.PupilTracking.Value);
			userSlot.AttachComponent<AvatarEyeTrackingInfo>().EyeDataSource.Target = eyeTrackingStreamManager;
		}
		if (mouthTracking)
		{
			MouthTrackingStreamManager mouthTrackingStreamManager = userSlot.AttachComponent<MouthTrackingStreamManager>();
			mouthTrackingStreamManager.Setup(user, 4u, 0u);
			userSlot.AttachComponent<AvatarMouthTrackingInfo>().MouthDataSource.Target = mouthTrackingStreamManager;
		}
	}

	/// <summary>
	/// Loads the user's favourite cloud avatar: it reads the favourite record, fetches and parses
	/// it in the background, then returns to the world to build, unpack and equip it. Any failure
	/// along the way ends the task quietly.
	/// </summary>
	private async Task SpawnCloudAvatar(User user, AvatarManager avatarManager)
	{
		// Only IDs owned by a user have a favourite to read.
		if (user.UserID.GetOwnerType() != OwnerType.User)
		{
			return;
		}
		CloudResult<Uri> cloudResult = await base.Engine.Cloud.Variables.Read<Uri>(user.UserID, base.Cloud.Platform.FavoriteVariable(FavoriteEntity.Avatar));
		Uri recordUri = cloudResult?.Entity;
		if (recordUri == null || !base.Cloud.Records.ExtractRecordID(recordUri, out var ownerId, out var _))
		{
			return;
		}
		string accessKey = null;
		// A remote user wearing their own record needs an access key, so this polls each update
		// for up to 30 seconds. It stops silently if the user is disposed or the wait runs out.
		// The local user, or a record owned by someone else, goes on without a key.
		if (!user.IsLocalUser && ownerId == user.UserID)
		{
			DateTime waitTime = DateTime.UtcNow;
			while (!user.HasNewAvatarAccessKey)
			{
				if (user.IsDisposed)
				{
					return;
				}
				if ((DateTime.UtcNow - waitTime).TotalSeconds > 30.0)
				{
					return;
				}
				await default(NextUpdate);
			}
			accessKey = user.AvatarAccessKey;
			user.LastAvatarAccessKey = accessKey;
		}
		// Fetching the record and asset and parsing the file run off the world thread; ToWorld
		// below switches back before any slot is touched.
		await default(ToBackground);
		CloudResult<Record> recordResult = await base.Engine.Cloud.Records.GetRecordCached<Record>(recordUri, accessKey);
		if (recordResult.IsError)
		{
			return;
		}
		Uri assetURL = new Uri(recordResult.Entity.AssetURI);
		string path = await base.Engine.AssetManager.GatherAssetFile(assetURL);
		if (!File.Exists(path))
		{
			return;
		}
		DataTreeDictionary node = DataTreeConverter.Load(path, assetURL);
		await default(ToWorld);
		await WaitForValidUserRoot(user);
		if (user.IsDestroyed)
		{
			return;
		}
		// Created at the world root; a failed load or equip destroys it below, so no half-built
		// avatar remains.
		Slot avatar = base.World.AddSlot("Avatar");
		bool failed = false;
		try
		{
			avatar.LoadObject(node, recordResult.Entity);
			// A packed inventory item is unpacked and the unpacked slot is used; otherwise the
			// loaded slot is the avatar.
			avatar = avatar.GetComponent<InventoryItem>()?.Unpack() ?? avatar;
			await default(NextUpdate);
			ExplicitlyAllowAvatarObject(avatar, user);
			if (!avatarManager.Equip(avatar))
			{
				failed = true;
			}
		}
		catch (Exception arg)
		{
			UniLog.Error($"Exception when trying to spawn and equip cloud avatar for {user}:\n{arg}");
			failed = true;
		}
		if (failed)
		{
			avatar.Destroy();
		}
	}

	/// <summary>
	/// Copies the template root at world level, keeping its global transform, and activates it
	/// because the template may be stored inactive. It then equips the copy after one update; the
	/// Equip result is ignored.
	/// </summary>
	private async Task SpawnTemplateAvatar(User user, AvatarManager avatarManager, AvatarTemplate template)
	{
		await WaitForValidUserRoot(user);
		if (user.IsDestroyed)
		{
			return;
		}
		Slot slot = template.TemplateRoot.Target.Duplicate(null, keepGlobalTransform: true);
		slot.ActiveSelf = true;
		await default(NextUpdate);
		ExplicitlyAllowAvatarObject(slot, user);
		avatarManager.Equip(slot, false, false, false);
	}

	private async Task WaitForValidUserRoot(User user)
	{
		// Waits while the user has no root, or has received positional data but still has no head
		// slot, or the local head is at or below 0.01 in height. A destroyed user ends the wait,
		// and there is no time limit.
		while (!user.IsDestroyed && (user.Root == null || (user.Root?.HeadSlot == null && user.Root.ReceivedFirstPositionalData) || user.Root.LocalHeadPosition.y <= 0.01f))
		{
			await default(NextUpdate);
		}
	}

	/// <summary>
	/// Called by the avatar manager through its EmptySlotHandler; it delegates to the default-part
	/// helper and marks each spawned part as equippable for the manager's user.
	/// </summary>
	public async Task FillEmptySlot(BodyNode node, AvatarManager manager, CancellationToken cancellationToken)
	{
		if (!FillEmptySlots.Value)
		{
			return;
		}
		await DefaultAvatarHelper.FillEmptySlot(node, manager, userspace: false, delegate (Slot s)
		{
			ExplicitlyAllowAvatarObject(s, manager.Slot.ActiveUser);
		}, cancellationToken);
	}

	/// <summary>
	/// Runs only when the local user has a role; every avatar object under root is then allowed to
	/// be equipped by targetUser.
	/// </summary>
	private void ExplicitlyAllowAvatarObject(Slot root, User targetUser)
	{
		if (LocalUser.Role != null)
		{
			root.ForeachComponentInChildren(delegate (IAvatarObject o)
			{
				o.ExplicitlyAllowEquip(targetUser);
			});
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetupPositionStream(ValueStream<float3> stream, int updatePeriod)
	{
		stream.SetUpdatePeriod((uint)updatePeriod);
		stream.SetInterpolation();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetupRotationStream(ValueStream<floatQ> stream, int updatePeriod)
	{
		stream.SetUpdatePeriod((uint)updatePeriod);
		stream.SetInterpolation();
	}

	/// <summary>
	/// Default value one keeps the scale at unit size before any data arrives.
	/// </summary>
	private void SetupScaleStream(ValueStream<float3> stream, int updatePeriod)
	{
		stream.SetUpdatePeriod((uint)updatePeriod);
		stream.SetInterpolation();
		stream.DefaultValue.Value = float3.One;
	}

	private ValueStream<float3> GetOrAddPositionStream(User user, string name, int updatePeriod = 2)
	{
		ValueStream<float3> streamOrAdd = GetStreamOrAdd<ValueStream<float3>>(user, name, out var created);
		if (created)
		{
			SetupPositionStream(streamOrAdd, updatePeriod);
		}
		return streamOrAdd;
	}

	private ValueStream<floatQ> GetOrAddRotationStream(User user, string name, int updatePeriod = 2)
	{
		ValueStream<floatQ> streamOrAdd = GetStreamOrAdd<ValueStream<floatQ>>(user, name, out var created);
		if (created)
		{
			SetupRotationStream(streamOrAdd, updatePeriod);
		}
		return streamOrAdd;
	}

	private ValueStream<float3> GetOrAddScaleStream(User user, string name, int updatePeriod = 2)
	{
		ValueStream<float3> streamOrAdd = GetStreamOrAdd<ValueStream<float3>>(user, name, out var created);
		if (created)
		{
			SetupScaleStream(streamOrAdd, updatePeriod);
		}
		return streamOrAdd;
	}

	/// <summary>
	/// Returns the user's first stream of type S with this name, or adds one and names it. The
	/// created flag lets callers configure only new streams, so later calls reuse settings without
	/// resetting them.
	/// </summary>
	public static S GetStreamOrAdd<S>(User user, string name, out bool created) where S : Stream, new()
	{
		S stream = user.GetStream<S>((S s) => s.Name == name);
		if (stream != null)
		{
			created = false;
			return stream;
		}
		created = true;
		stream = user.AddStream<S>();
		stream.Name = name;
		return stream;
	}

	/// <summary>
	/// Streams are named after the node, for example "Head", so the same node always binds to the
	/// same stream. The pose filter comes from the user root's registered UserPoseController.
	/// </summary>
	private Slot SetupBodyNode(Slot slot, string name, BodyNode node, User user)
	{
		Slot nodeSlot = slot.AddSlot(name);
		TransformStreamDriver transformStreamDriver = nodeSlot.AttachComponent<TransformStreamDriver>();
		TrackedDevicePositioner trackedDevicePositioner = nodeSlot.AttachComponent<TrackedDevicePositioner>();
		trackedDevicePositioner.AutoBodyNode.Value = node;
		trackedDevicePositioner.PoseFilter.Target = user.Root.GetRegisteredComponent<UserPoseController>();
		ValueStream<float3> positionStream = GetOrAddPositionStream(user, node.ToString());
		ValueStream<floatQ> rotationStream = GetOrAddRotationStream(user, node.ToString());
		transformStreamDriver.PositionStream.Target = positionStream;
		transformStreamDriver.RotationStream.Target = rotationStream;
		transformStreamDriver.Position.Target = nodeSlot.Position_Field;
		transformStreamDriver.Rotation.Target = nodeSlot.Rotation_Field;
		return nodeSlot;
	}

	/// <summary>
	/// Stream names get ".Position", ".Rotation", ".Scale" and ".RootSpace" suffixes. A new
	/// root-space stream copies the position stream's period and phase so both update together.
	/// </summary>
	private void SetupStreamSync(Slot slot, User user, string name, bool allowOffsets = false, bool scale = false, bool resetOnDestroy = false, bool rootSpace = false, bool beforePhysics = false)
	{
		ValueStream<float3> positionStream = GetOrAddPositionStream(user, name + ".Position");
		ValueStream<floatQ> rotationStream = GetOrAddRotationStream(user, name + ".Rotation");
		TransformStreamDriver transformStreamDriver = slot.AttachComponent<TransformStreamDriver>();
		transformStreamDriver.ResetStreamsOnDestroy.Value = resetOnDestroy;
		transformStreamDriver.AllowOffsets.Value = allowOffsets;
		transformStreamDriver.PositionStream.Target = positionStream;
		transformStreamDriver.RotationStream.Target = rotationStream;
		transformStreamDriver.Position.Target = slot.Position_Field;
		transformStreamDriver.Rotation.Target = slot.Rotation_Field;
		transformStreamDriver.RunBeforePhysics.Value = beforePhysics;
		if (scale)
		{
			ValueStream<float3> scaleStream = GetOrAddScaleStream(user, name + ".Scale");
			transformStreamDriver.ScaleStream.Target = scaleStream;
			transformStreamDriver.Scale.Target = slot.Scale_Field;
		}
		if (rootSpace)
		{
			ReferenceStream<Slot> streamOrAdd = GetStreamOrAdd<ReferenceStream<Slot>>(user, name + ".RootSpace", out var created);
			if (created)
			{
				streamOrAdd.SetUpdatePeriod(positionStream.Period, positionStream.Phase);
			}
			transformStreamDriver.RootSpaceStream.Target = streamOrAdd;
		}
	}

	/// <summary>
	/// Duplicates every prototype child in order under the user's module root and registers all
	/// modules found. The forced default is applied only after the controller initializes, and only
	/// when one is set.
	/// </summary>
	private void InstallLocomotionModules(LocomotionController locomotion)
	{
		Slot locomotionModulesRoot = locomotion.LocomotionModulesRoot;
		foreach (Slot child in LocomotionModules.Target.Children)
		{
			child.Duplicate(locomotionModulesRoot).SetIdentityTransform();
		}
		locomotion.LocomotionModules.AddRange(locomotionModulesRoot.GetComponentsInChildren<ILocomotionModule>());
		if (ForceDefaultLocomotionModule.Target != null)
		{
			locomotion.OnInitialized.Target = LocomotionControllerInitialized;
		}
		locomotion.ValidateLocomotionMode();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void LocomotionControllerInitialized(LocomotionController locomotionController)
	{
		// Example: a forced module under the prototype child at index 2 selects the module under
		// the user's child at index 2; if the user has fewer children it stops without changing
		// the active module.
		for (int i = 0; i < LocomotionModules.Target.ChildrenCount; i++)
		{
			if (ForceDefaultLocomotionModule.Target.IsChildOfElement(LocomotionModules.Target[i]))
			{
				Slot locomotionModulesRoot = locomotionController.LocomotionModulesRoot;
				if (locomotionModulesRoot.ChildrenCount <= i)
				{
					break;
				}
				locomotionController.ActiveModule = locomotionModulesRoot[i].GetComponentInChildren<ILocomotionModule>();
				break;
			}
		}
	}

	public override void OnUserLeft(User user)
	{
		// Only the authority releases template slots, matching where the counts are kept.
		if (!base.World.IsAuthority)
		{
			return;
		}
		foreach (AvatarTemplate customAvatarTemplate in CustomAvatarTemplates)
		{
			customAvatarTemplate.RemoveUser(user);
		}
	}

	/// <summary>
	/// Saves below type version 2 get Noclip and Teleport modules only, and saves below version 3
	/// get the world variable space. Both steps are queued with RunSynchronously. Without the
	/// "Awwdio" flag, after loading, the AutoInject subtree gets an audio configuration that
	/// ignores audio effects for normal, shout and broadcast.
	/// </summary>
	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		int typeVersion = control.GetTypeVersion(GetType());
		if (typeVersion < 2)
		{
			RunSynchronously(delegate
			{
				SetupDefaultLocomotions(usePhysical: false);
			});
		}
		if (typeVersion < 3)
		{
			RunSynchronously(EnsureWorldVariableSpace);
		}
		if (!control.GetFeatureFlag("Awwdio").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				if (AutoInject.Target == null)
				{
					AutoInject.Target = Slot.AddSlot("INJECTED-IgnoreAudioEffects");
				}
				AvatarAudioConfiguration avatarAudioConfiguration = AutoInject.Target.GetComponentInChildren<AvatarAudioConfiguration>();
				if (avatarAudioConfiguration == null)
				{
					avatarAudioConfiguration = AutoInject.Target.AttachComponent<AvatarAudioConfiguration>();
				}
				avatarAudioConfiguration.Normal.IgnoreAudioEffects.Value = true;
				avatarAudioConfiguration.Shout.IgnoreAudioEffects.Value = true;
				avatarAudioConfiguration.Broadcast.IgnoreAudioEffects.Value = true;
			});
		}
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		// The button reinstalls locomotion for all users from the current prototypes.
		ui.Button("Inspector.CommonAvatarBuilder.UpdateLocomotionModules".AsLocaleKey(), UpdateLocomotionModules);
	}

	/// <summary>
	/// Destroys each user's installed module slots, clears the list and reinstalls from the
	/// prototypes; users without a root or controller are skipped.
	/// </summary>
	public void UpdateLocomotionForAllSpawnedUsers()
	{
		foreach (User allUser in base.World.AllUsers)
		{
			LocomotionController locomotionController = allUser.Root?.Slot.GetComponentInChildren<LocomotionController>();
			if (locomotionController != null)
			{
				foreach (ILocomotionModule locomotionModule in locomotionController.LocomotionModules)
				{
					locomotionModule.Slot.Destroy();
				}
				locomotionController.LocomotionModules.Clear();
				InstallLocomotionModules(locomotionController);
			}
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void UpdateLocomotionModules(IButton button, ButtonEventData eventData)
	{
		UpdateLocomotionForAllSpawnedUsers();
	}

	/// <summary>
	/// A non-authority client creates a one-time key to claim access to its favourite avatar record
	/// for the host and stores the key id as AvatarAccessKey. It does nothing without a favourite,
	/// a host user ID or a parsable record ID.
	/// </summary>
	public static async Task SetupAvatarAccessKey(World world)
	{
		Uri currentFavorite = world.Engine.Cloud.Profile.GetCurrentFavorite(FavoriteEntity.Avatar);
		if (currentFavorite == null || world.IsAuthority || world.HostUser.UserID == null || !world.Engine.Cloud.Records.ExtractRecordID(currentFavorite, out var _, out var recordId))
		{
			return;
		}
		CloudResult<OneTimeVerificationKey> keyResult = await world.Engine.Cloud.Security.CreateKey(OneTimeVerificationKey.GenerateRecordAccessBaseId(world.HostUser.UserID, recordId), VerificationKeyUse.ClaimRecordAccess, 300);
		if (keyResult.IsOK)
		{
			world.LocalUser.AvatarAccessKey = keyResult.Entity.KeyId;
		}
	}
}
