/*
 * Declares the shared contracts for the engine's world, tool, input, physics, UI and asset code:
 * interfaces that components implement, enums for settings and states, delegates for callbacks,
 * and two small value structs. Nothing here runs; all behaviour lives in the types that implement
 * these interfaces or accept these delegates. Most component interfaces extend the same chain
 * (IComponent, IWorker, IWorldElement, IUpdatable and so on), so anything that fulfils them is
 * also a world component. Enums without explicit values number their members from 0 in order of
 * declaration.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Assimp;
using BepuPhysics.Collidables;
using BepuUtilities;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.FinalIK;
using FenrefenEngine.UIX;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// A permission checker is asked per Type through ValidatesType and per user and worker pair
/// through Validate, which returns a bool. Cleanup takes the same pair, and ValidationFinished
/// takes no arguments. DefaultViolationAction is a property and is not a result of any call.
/// </summary>
public interface IWorkerPermissions : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool ValidatesType(Type type);

	bool Validate(User user, Worker worker);

	void Cleanup(User user, Worker worker);

	void ValidationFinished();

	PermissionViolationAction DefaultViolationAction { get; }
}
/// <summary>
/// Implicit values run from Teleport = 0 to NoLocomotion = 8, so inserting or reordering a member
/// changes the number of every member after it for any code that stores or compares the raw
/// integer.
/// </summary>
[DataModelType]
public enum LocomotionArchetype
{
	Teleport,
	NoClip,
	Fly,
	Walk,
	ThreeAxisNoClip,
	ThreeAxisFly,
	ZeroG,
	GrabWorld,
	NoLocomotion
}
[OldTypeName("FenrefenEngine.IToolTip", null)]
public interface ITool : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// Each tool exposes one LinkTarget typed to ITool, through which an equip link can be held.
	/// IsEquipped is read separately from it.
	/// </summary>
	LinkTarget<ITool> EquipLink { get; }

	InteractionHandler ActiveHandler { get; }

	InteractionHandler OverrideActiveHandler { get; set; }

	float3 Tip { get; }

	float3 LocalTip { get; }

	float3 TipForward { get; }

	bool UsesLaser { get; }

	bool HasTipReference { get; }

	bool UsesLaserGrip { get; }

	bool BlocksPrimaryWhenTouching { get; }

	bool UsesSecondary { get; }

	bool BlockGripEquip { get; }

	bool IsEquipped { get; }

	bool CanUseWhenHolding { get; }

	/// <summary>
	/// One call delivers the analog primary strength, a two-axis secondary value and the digital
	/// state of both buttons together. The Press, Hold and Release callbacks below are separate
	/// members.
	/// </summary>
	void Update(float primaryStrength, float2 secondaryAxis, Digital primary, Digital secondary);

	bool IsInteractionTarget(Slot target);

	bool IsMovingTarget(Slot target);

	LaserHitClass ClassifyHit(RaycastHit hit);

	float3? OverrideTargetPoint(float3 origin, float3 direction);

	bool IsInUse { get; }

	void OnPrimaryPress();

	void OnPrimaryHold();

	void OnPrimaryRelease();

	void OnSecondaryPress();

	void OnSecondaryHold();

	void OnSecondaryRelease();

	/// <summary>
	/// Receives whether the grab comes from a laser, plus the list of colliders involved, and
	/// returns a bool to its caller.
	/// </summary>
	bool OnGrabbing(bool isLaserGrab, List<ICollider> colliders);

	void OnEquipped();

	void OnDequipped();

	event Action LocalEquipped;

	event Action LocalDequipped;

	void GenerateMenuItems(InteractionHandler tool, ContextMenu menu);

	string TutorialKey { get; }

	string PrimaryDescription { get; }

	string SecondaryDescription { get; }

	bool HasCustomMenuOptions { get; }
}
[GloballyRegistered]
public interface IUserSpawnArea : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// Spawning is split into a bool check and a void action. Weight is a float with no range
	/// stated here, so callers that weigh areas against each other must handle zero or negative
	/// values themselves.
	/// </summary>
	bool CanSpawn(UserRoot root);

	float Weight { get; }

	void Spawn(UserRoot root);
}
public interface IStereoMaterial : IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool StereoTextureTransform { get; set; }

	float2 LeftEyeTextureScale { get; set; }

	float2 LeftEyeTextureOffset { get; set; }

	float2 RightEyeTextureScale { get; set; }

	float2 RightEyeTextureOffset { get; set; }
}
public interface ISweepableCollider : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// The All and Overlap variants fill a caller-supplied list and return an int. SweepOne returns
	/// null when it reports nothing. The filter defaults to null, hitTriggers defaults to false,
	/// and SweepConfiguration defaults to its default value, passed by in here but by value in
	/// SweepOne.
	/// </summary>
	int SweepAll(in float3 origin, in floatQ orientation, in float3 sweep, List<RaycastHit> results, Predicate<ICollider> filter = null, bool hitTriggers = false, in SweepConfiguration configuration = default);

	int BoolSweepAll(in float3 origin, in floatQ orientation, in float3 sweep, List<ICollider> results, Predicate<ICollider> filter = null, bool hitTriggers = false);

	RaycastHit? SweepOne(in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter = null, bool hitTriggers = false, SweepConfiguration configuration = default);

	ICollider BoolSweepOne(in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter = null, bool hitTriggers = false);

	ICollider OverlapOne(in float3 origin, in floatQ orientation, Predicate<ICollider> filter = null, bool hitTriggers = false);

	int Overlap(in float3 origin, in floatQ orientation, List<ICollider> colliders, Predicate<ICollider> filter = null, bool hitTriggers = false);
}
public interface ISystemInfo
{
	Platform Platform { get; }

	Architecture Architecture { get; }

	string UniqueDeviceIdentifier { get; }

	bool IsAOT { get; }

	string OperatingSystem { get; }

	string CPU { get; }

	string GPU { get; }

	/// <summary>
	/// Nullable, so an implementation can return null instead of a core count. Memory and VRAM are
	/// plain longs in bytes and have no null form.
	/// </summary>
	int? PhysicalCores { get; }

	long MemoryBytes { get; }

	long VRAMBytes { get; }

	string XRDeviceName { get; }

	string XRDeviceModel { get; }

	/// <summary>
	/// The profiling members take a name in BeginSample but none in EndSample, so each EndSample
	/// can only close whatever sample the implementation tracks as open.
	/// </summary>
	void RegisterThread(string name);

	void BeginSample(string name);

	void EndSample();
}
/// <summary>
/// An input driver that uses messages sent by the system to inject input events into the world
/// </summary>
public interface ISystemInputInjector : IInputDriver, IDisposable
{
	/// <summary>
	/// Returns a Pointer object that is the handle later passed to RemoveInjectedTouch to take that
	/// same touch away.
	/// </summary>
	Pointer InjectTouch();

	void RemoveInjectedTouch(Pointer touch);

	/// <summary>
	/// Mouse positions and click points are integer pairs (int2) rather than floats.
	/// </summary>
	void SetMousePosition(int2 position);

	void SendLeftClick(int2 position);

	void SendRightClick(int2 position);

	void SendMiddleClick(int2 position);

	void InjectString(string str);

	/// <summary>
	/// Takes a list of keys in one call, so several keys travel together rather than through one
	/// call per key.
	/// </summary>
	void InjectKeyPress(List<Key> keys);
}
/// <summary>
/// NoBlock is 0, OneTimeBlock is 1 and AlwaysBlock is 2, so the default value of a field of this
/// type is NoBlock.
/// </summary>
[DataModelType]
public enum InputBlockMode
{
	NoBlock,
	OneTimeBlock,
	AlwaysBlock
}
public interface IToolEventReceiver
{
	void OnToolEquipped(ITool tool);

	void OnToolDequipped(ITool tool);
}
public interface ITouchGrabbable : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	IGrabbable TryGrab(Component grabber, in float3 point);

	void Release(IEnumerable<IGrabbable> items, Component grabber, in float3 point);
}
public interface ITouchable : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool AcceptsExistingTouch { get; }

	bool CanTouchOutOfSight { get; }

	bool CanTouchInteract(TouchSource source);

	void OnTouch(in TouchEventInfo eventInfo);
}
public interface ITrackedDevice : IInputDevice
{
	BodyNode CorrespondingBodyNode { get; }

	bool IsTracking { get; }

	int Priority { get; }

	TrackingSpace TrackingSpace { get; }

	/// <summary>
	/// Raw and processed pose are exposed side by side. The BodyNode offsets are separate
	/// properties, and PositionRef and RotationRef expose the pose through RefVal wrappers.
	/// </summary>
	float3 RawPosition { get; }

	floatQ RawRotation { get; }

	float3 Position { get; }

	floatQ Rotation { get; }

	float3 BodyNodePositionOffset { get; }

	floatQ BodyNodeRotationOffset { get; }

	/// <summary>
	/// RefVal wrappers of the same float3 and floatQ types as Position and Rotation.
	/// </summary>
	RefVal<float3> PositionRef { get; }

	RefVal<floatQ> RotationRef { get; }
}
public interface ITracker : ITrackedDevice, IInputDevice
{
	string UniqueID { get; }

	/// <summary>
	/// Tracker ID that is stable between sessions/restarts
	/// </summary>
	string PublicID { get; }

	Uri DisplayModel { get; }
}
public interface ITriggerActionReceiver : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void Trigger();
}
public interface IUIContainer
{
	IField<string> ContainerTitle { get; }

	void CloseContainer();
}
public interface IUIInterface : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	float3 UI_FacingDirection { get; }

	float3 UI_UpDirection { get; }

	float3 UI_Center { get; }

	float2 UI_Size { get; }
}
/// <summary>
/// Extended UIX material for advanced rendering use cases.
/// 
/// Use cases:
/// - Stencil operations
/// - Rectangle clipping
/// - Render queue manipulation
/// 
/// Always try to use this interface to access instead of the concrete type,
/// to allow custom material implementations.
/// </summary>
public interface IUIX_Material : IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	IField<StencilComparison> StencilComparison { get; }

	IField<StencilOperation> StencilOperation { get; }

	/// <summary>
	/// The stencil ID and both masks are bytes, so each is limited to 0 through 255.
	/// </summary>
	IField<byte> StencilID { get; }

	IField<byte> StencilWriteMask { get; }

	IField<byte> StencilReadMask { get; }

	IField<ColorMask> ColorMask { get; }

	/// <summary>
	/// Rect and RectClip are separate fields, so a rectangle value can be held whether or not
	/// RectClip is true.
	/// </summary>
	IField<Rect> Rect { get; }

	IField<bool> RectClip { get; }

	IField<int> RenderQueue { get; }
}
public interface IUVToRayConverter : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void UVToRay(float2 uv, out float3 rayOrigin, out float3 rayDirection);
}
/// <summary>
/// Upload takes a local path and a signature and returns a Uri. GenerateURL builds a Uri from a
/// signature and an extension alone.
/// </summary>
public interface IUploader
{
	Uri Upload(string localPath, string signature);

	Uri GenerateURL(string signature, string extension);
}
public interface IUserJoinVerifier
{
	/// <summary>
	/// Verification is asynchronous, and a null JoinGrant is a possible result of the task.
	/// </summary>
	Task<JoinGrant?> VerifyJoinRequest(SessionConnection request);
}
public interface IUserspaceLaserPriority : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool IsLaserPriority { get; }
}
public interface IValueFieldProxySource : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	IField Field { get; set; }
}
public interface IValueSource : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	object BoxedValue { get; }
}
/// <summary>
/// Implementers provide both the typed Value and the object-typed BoxedValue from IValueSource, so
/// a caller that does not know T can still read the value as an object.
/// </summary>
public interface IValueSource<T> : IValueSource, IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	T Value { get; }
}
/// <summary>
/// Value is untyped and writable, and ValueType gives the Type that goes with it.
/// </summary>
public interface IValueTag
{
	object Value { get; set; }

	Type ValueType { get; }
}
public interface IVibrationDevice
{
	/// <summary>
	/// The three named intervals and the Vibrate time are all doubles.
	/// </summary>
	double ShortInterval { get; }

	double MediumInterval { get; }

	double LongInterval { get; }

	void Vibrate(double time);
}
public enum InteractionCursorType
{
	Default,
	Grab,
	Interact,
	Slide,
	Text
}
public enum InteractionDirection
{
	Horizontal,
	Vertical,
	Both
}
public interface IViewTargettingController : IInteractionOriginSource, IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool ShowLaser { get; }

	bool IsViewTransitioning { get; }

	bool LastPrimaryActivity { get; }

	bool LastSecondaryActivity { get; }

	Slot ViewSpace { get; }

	float3 ViewPosition { get; }

	floatQ ViewRotation { get; }

	float3 HeadDirection { get; }

	float3 ForwardDirection { get; }

	LocomotionReference LocomotionReference { get; }

	void ActivateController(ScreenController controller, IViewTargettingController lastTargetting, in float3 viewPosition, in floatQ viewRotation);

	void DeactivateController();

	void OnBeforeHeadUpdate();

	void OnAfterHeadUpdate();

	/// <summary>
	/// Returns null when no distance is produced for the point. ComputeWorldPoint likewise takes a
	/// nullable distance and returns a nullable point.
	/// </summary>
	float? ComputeWorldDistance(in float3 point);

	float3? ComputeWorldPoint(in float3 origin, in float3 direction, float? distance);

	/// <summary>
	/// Returns a bool. Rotation is always written, while position and scale are nullable outputs
	/// that can come back as null.
	/// </summary>
	bool AlignItem(Slot root, out floatQ rotation, out float3? position, out float3? scale);
}
[DataModelType]
public enum LoopSetOptions
{
	None,
	ToggleLoop,
	EnableLoop,
	DisableLoop
}
/// <summary>
/// Bit flags: Screen = 1, VR = 2, ALL = 3 and NONE = 0. Because NONE is zero,
/// HasFlag(MappingTarget.NONE) is true for every value, so testing for NONE has to compare with
/// equality.
/// </summary>
[Flags]
public enum MappingTarget
{
	Screen = 1,
	VR = 2,
	NONE = 0,
	ALL = Screen | VR
}
public interface IWorldElementReceiver
{
	void OnWorldElementAvailable(IWorldElement element);
}
[GloballyRegistered]
public interface IWorldSessionThumbnailSource : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool HasThumbnail { get; }

	float Weight { get; }

	/// <summary>
	/// Takes the requested pixel size as an int2 and returns the bitmap through a Task.
	/// </summary>
	Task<Bitmap2D> GetThumbnail(int2 size);
}
public interface IWorldLink : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	Uri URL { get; set; }

	IEnumerable<Uri> ActiveSessionURLs { get; set; }

	bool HasAnyActiveSessionURLs { get; }

	/// <summary>
	/// A settable WorldCreator property that sits alongside the URL and session list. OpenLink
	/// takes optional start settings, which default to null, and returns a bool.
	/// </summary>
	WorldCreator CreateIfNotExists { get; set; }

	bool OpenLink(WorldStartSettings startInfo = null);
}
public interface IWorldLoadStatus
{
	bool IsLoaded { get; }

	float LoadProgress { get; }

	/// <summary>
	/// ProgressWeight is a float next to LoadProgress, and no range is fixed for either.
	/// </summary>
	float ProgressWeight { get; }
}
public interface IWorldMetadataSource
{
	IEnumerable<string> WorldTags { get; }
}
/// <summary>
/// Both the Assimp namespace and the engine's own Material type are in scope, so the importer's
/// material is named with global::Assimp to avoid ambiguity.
/// </summary>
public delegate IAssetProvider<Material> MaterialMapper(Slot slot, global::Assimp.Material assimpMaterial, List<TextureMapping> textures);
/// <summary>
/// Takes an existing entry and returns a MergedWorldData, reporting through the out flag whether a
/// new entry was created.
/// </summary>
internal delegate MergedWorldData MergedWorldDataSplitter(MergedWorldData existingEntry, out bool createdNewEntry);
public interface ITextEditorEventReceiver : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// Three callbacks, each passing the TextEditor that raised it.
	/// </summary>
	void EditingStarted(TextEditor editor);

	void EditingChanged(TextEditor editor);

	void EditingFinished(TextEditor editor);
}
public interface ITextField : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	string Text { get; set; }
}
public interface ITextMaterial : IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	AssetRef<ITexture2D> FontAtlas { get; }

	IField<GlyphRenderMethod> GlyphRenderMethod { get; }

	IField<float> PixelRange { get; }
}
public interface ITexture : IRendererAsset, IAsset
{
	bool HasAlpha { get; }
}
public interface ITexture2D : ITexture, IRendererAsset, IAsset
{
	int2 Size { get; }
}
internal interface IUpdatedFlag
{
	bool Updated { get; set; }
}
/// <summary>
/// Plain mutable struct with public fields. The cursor and hit colour are nullable, so they can be
/// left unset.
/// </summary>
public struct InteractionDescription
{
	public InteractionCursor? cursor;

	public string name;

	public bool forceActivate;

	public colorX? overrideHitColor;
}
[DataModelType]
public enum KeyboardType
{
	Default,
	ASCIICapable,
	NumbersAndPunctuation,
	URL,
	NumberPad,
	PhonePad,
	NamePhonePad,
	EmailAddress,
	Social,
	Search
}
/// <summary>
/// Two counters, one for LODs and one for mesh renderers.
/// </summary>
public struct LODGroupUpdateData
{
	public int totalLodCount;

	public int totalMeshRendererCount;
}
/// <summary>
/// Prefer is 0, Allow is 1 and Ignore is 2. This is the type returned by ITool.ClassifyHit.
/// </summary>
public enum LaserHitClass
{
	Prefer,
	Allow,
	Ignore
}
[DataModelType]
public delegate FenrefenEngine.UIX.ModalOverlay ModalOverlayConstructor(Slot root);
[DataModelType]
public enum MaskTextureMode
{
	MultiplyAlpha,
	AlphaClip
}
/// <summary>
/// The hand variant takes the same origin, direction and distance as the environment variant plus
/// the LocomotionHand source.
/// </summary>
public delegate RaycastHit? LocomotionHandRaycastHandler(float3 origin, float3 direction, float distance, LocomotionHand source);
public delegate RaycastHit? LocomotionEnvironmentRaycastHandler(float3 origin, float3 direction, float distance);
/// <summary>
/// The bool reports which footing change occurred for the given foot.
/// </summary>
public delegate void LocomotionFootingEventHandler(LocomotionFoot foot, bool hasLanded);
public enum MouseButton
{
	Left,
	Right,
	Middle,
	Button4,
	Button5
}
/// <summary>
/// Seventeen members, numbered from JawPose = 0 to NoseWrinkle = 16.
/// </summary>
[DataModelType]
public enum MouthParameterGroup
{
	JawPose,
	JawOpen,
	TonguePose,
	TongueRoll,
	LipRaise,
	LipHorizontal,
	SmileFrown,
	MouthDimple,
	MouthPout,
	LipOverturn,
	LipOverUnder,
	LipStretchTighten,
	LipsPress,
	CheekPuffSuck,
	CheekRaise,
	ChinRaise,
	NoseWrinkle
}
public delegate void OffsetChange(float3 previousOffset, float3 newOffset);
[DataModelType]
public enum OSC_SendMode
{
	/// <summary>
	/// Send individual values for each dynamic variable using OSC messaging.
	/// 
	/// This is the most compatible (widest), but is only efficient for small number of
	/// dynamic variables.
	/// </summary>
	SendIndividually,
	/// <summary>
	/// Groups changed dynamic variables into bundles and sends them using OSC bundles
	/// 
	/// This is the most efficient detail-wise, but some applications might not support it.
	/// </summary>
	SendAsBundles
}
[DataModelType]
public enum ImageProjection
{
	Perspective,
	Equirectangular180,
	Equirectangular360
}
[DataModelType]
public enum ListFilterMode
{
	Whitelist,
	Blacklist
}
[DataModelType]
public enum LineColorMode
{
	MaterialOnly,
	SingleVertexColor,
	ContinuousVertexColor
}
/// <summary>
/// Converts one ISyncMember into one DataFeedItem.
/// </summary>
public delegate DataFeedItem ListMemberToItemConvertor(ISyncMember item);
/// <summary>
/// Ten stages, numbered from Unitialized = 0 to Failed = 9, so a numeric comparison against
/// ReadyToFinish (5) splits earlier stages from later ones only while this declaration order is
/// kept.
/// </summary>
public enum LoadStage
{
	Unitialized,
	Gathering,
	Gathered,
	EnqueuedForLoad,
	Loading,
	ReadyToFinish,
	FullyLoaded,
	EnqueuedForUnload,
	Unloaded,
	Failed
}
[DataModelType]
public enum LocomotionMetricsSpace
{
	Local,
	Global
}
public enum LocomotionReference
{
	View,
	Head
}
[DataModelType]
public enum LocomotionState
{
	OnGround,
	InAir,
	Floating,
	HandsOnly
}
[DataModelType]
public enum MeshColliderSidedness
{
	Front,
	DualSided
}
[DataModelType]
public enum MutePersistence
{
	StartUnmuted,
	RememberLast,
	StartMuted
}
[DataModelType]
public enum NameplateVisibility
{
	/// <summary>
	/// All is 0, NonContacts is 1 and None is 2.
	/// </summary>
	All,
	NonContacts,
	None
}
[DataModelType]
public enum NotificationType
{
	None,
	ToastOnly,
	AudioOnly,
	Full
}
[DataModelType]
public enum OpenableUrlImportPreference
{
	Open,
	SpawnInterface,
	SpawnUrl
}
