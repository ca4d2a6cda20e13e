using System;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using EnumsNET;
using FenrefenEngine.Undo;
using FenrefenEngine.UIX;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;
/// <summary>
/// Facet Anchors consist of 1 root with the name format 'FacetAnchor.<point name>' and 1 workspace with the name format 'Private/FacetAnchors/<point name>/Default'. The workspace will be monitored for changes and saved/loaded automatically. The root contains all of the components and their spawned children.
/// </summary>
[GloballyRegistered]
[Category(["Hidden"])]
public partial class UserspaceFacetAnchorsManager : Component
{
    #region Constants

    /// <summary>
	/// The offset rotation of each canvas slot in a facet for the default hand anchor points.
	/// </summary>
	private static floatQ CANVAS_OFFSET => floatQ.FromToRotation(float3.Up, float3.Forward);

    /// <summary>
    /// Offset from the anchor point to the bottom of the facet.
    /// </summary>
    private static floatQ BOTTOM_OFFSET => floatQ.AxisAngle(float3.Forward, 180f);

    /// <summary>
    /// Rotation to reorient the forearm facet towards the wrist. Used for the left arm.
    /// </summary>
    private static readonly floatQ FOREARM_ROTATE_LEFT = floatQ.AxisAngle(float3.Up, -90f);

    /// <summary>
    /// Rotation to reorient the forearm facet towards the wrist. Used for the right arm.
    /// </summary>
    private static readonly floatQ FOREARM_ROTATE_RIGHT = floatQ.AxisAngle(float3.Up, 90f);

    /// <summary>
    /// Offset of hand top facet from the hand anchor
    /// </summary>
    private const float HAND_TOP_FACET_OFFSET = 0.05f;

    /// <summary>
    /// Offset of hand bottom facet from the hand anchor
    /// </summary>
    private const float HAND_BOTTOM_FACET_OFFSET = 0.075f;

    /// <summary>
    /// Offset of forearm top facet from the elbow anchor
    /// </summary>
    private const float ELBOW_FACET_OFFSET = 0.075f;

    /// <summary>
    /// Size of each unit cell in the grid.
    /// </summary>
    private const float CELL_SIZE = 32f;

    /// <summary>
    /// Padding in each side of the grid.
    /// </summary>
    public const float PADDING = 16f;

    #endregion Constants

    #region CustomFunctions

    public void ToggleOpen() // This is used to provide a public anchor for a keybind
    {
        Open.Value = !Open.Value;
    }

    public Slot GetRoot(FacetAnchorPoint point) // This is used to provide a public anchor for the root
    {
        // Indexing by (int)point assumes Anchors holds one entry per point in enum value order,
        // starting at zero. OnAttach adds them in that order.
        return Anchors[(int)point].Root.Target;
    }
    #endregion CustomFunctions

    #region FenrefenFunctions

    /// <summary>
    /// Is this component open?
    /// </summary>
    public readonly Sync<bool> Open;

    /// <summary>
    /// Should the anchors be used?
    /// </summary>
    public readonly Sync<bool> UseFacetAnchors;

    /// <summary>
    /// Which hand should be used to toggle the dash?
    /// </summary>
    public readonly Sync<Renderite.Shared.Chirality> Toggle;

    /// <summary>
    /// Animation speed multiplier.
    /// </summary>
    public readonly Sync<float> AnimSpeed;

    /// <summary>
    /// The dash to toggle.
    /// </summary>
    public readonly SyncRef<UserspaceRadiantDash> Dash;

    /// <summary>
    /// The profile name used for Radiant Dash workspaces.
    /// </summary>
    public readonly Sync<string> ProfileName;

    #endregion FenrefenFunctions

    private class Data : SyncObject
    {
        public readonly Sync<FacetAnchorPoint> Point;
        public readonly SyncRef<Slot> Root;
        public readonly SyncRef<Workspace> Workspace;
    }

    private readonly float[] _openLerp = new float[Enums.GetMemberCount<FacetAnchorPoint>()];

    public override bool UserspaceOnly => true;

    private string _lastUserId;

    protected override void OnAwake()
    {
        base.OnAwake();

        // Set default profile name
        ProfileName.Value = "Default";

#pragma warning disable CS8622 // Nullability of reference types in type of parameter doesn't match the target delegate (possibly because of nullability attributes).
        Cloud.Session.UserUpdated += OnCloudUserUpdated;
    }

    private void OnCloudUserUpdated(SkyFrost.Base.User user)
    {
        // Both ids null counts as unchanged, so no task starts until a signed-in user appears.
        // Repeated updates for the same user start nothing new.
        if (user?.Id == _lastUserId) return;

        _lastUserId = user?.Id;
        // Instrumentation waits on the current user owning every workspace, so each change of user
        // starts it again.
        StartTask(InstrumentAnchors);
#pragma warning restore CS8622 // Nullability of reference types in type of parameter doesn't match the target delegate (possibly because of nullability attributes).
    }

    protected override void OnAttach()
    {
        base.OnAttach();

        // Initialize storage
        foreach (FacetAnchorPoint point in Enums.GetValues<FacetAnchorPoint>())
        {
            // The enum member name becomes part of the slot name, so renaming a member changes the
            // slot name.
            var slot = Slot.AddSlot($"FacetAnchor.{point}");

            // GetInitializer throws for any point it has no case for, so a new enum member needs a
            // case there before it reaches this loop.
            var workspace = SetupFacetWorkspace(slot, point, GetInitializer(point));

            // Entries are appended in the order Enums.GetValues yields, so an entry's list index
            // equals its point's value.
            var data = Anchors.Add();
            data.Point.Value = point;
            data.Root.Target = slot;
            data.Workspace.Target = workspace;
        }

        // Make sure anchors have the required components
        StartTask(InstrumentAnchors);
    }

    protected override void OnStart()
    {
        base.OnStart();

        // Add a setting changed event
        Settings.RegisterValueChanges<FacetAnchorsSettings>(OnSettingsChanged);
    }

    protected override void OnDispose()
    {
        base.OnDispose();

        // Remove the setting changed event
        Settings.UnregisterValueChanges<FacetAnchorsSettings>(OnSettingsChanged);
    }

    private void OnSettingsChanged(FacetAnchorsSettings settings)
    {
        RunSynchronously(() =>
        {
            // Closing follows the flag update, so Open is never left true while anchors are turned
            // off.
            UseFacetAnchors.Value = settings.UseFacetAnchors.Value;
            // If we set used anchors to false, ensure that the dash is closed
            if (!UseFacetAnchors.Value && Open.Value) Open.Value = false;
            Toggle.Value = settings.FacetAnchorToggle.Value;
            // Falls back to 4 when the saved speed is not a valid number.
            AnimSpeed.Value = settings.AnimationSpeed.Value.FilterInvalid(4f); //Default to 4f
        });
    }

    protected override void OnChanges()
    {
        base.OnChanges();

        // Update workspace paths
        if (ProfileName.GetWasChangedAndClear())
        {
            // Validate the new profile name
            if (string.IsNullOrWhiteSpace(ProfileName.Value))
                return;

            // Trim any whitespace from the profile name
            string profile = ProfileName.Value.Trim();
            // Empty or whitespace-only names leave every path unchanged. The change flag is
            // already cleared, so that value is not applied later. For example, LeftHandTop with "
            // Work " gives Private/FacetAnchors/LeftHandTop/Work.
            foreach (var data in Anchors)
                data.Workspace.Target.WorkspacePath.Value = $"Private/FacetAnchors/{data.Point.Value}/{profile}";
        }
    }

    #region Workspaces

    private Workspace SetupFacetWorkspace(Slot root, FacetAnchorPoint point, Action<Slot> initialize)
    {
        var workspace = root.AttachComponent<Workspace>();
        // Uses the same autosave delay as the dash workspaces.
        workspace.AutosaveDelay.Value = UserspaceRadiantDash.AUTOSAVE_DELAY;
        workspace.InitializeWorkspace.Target = initialize;
        return workspace;
    }

    private static Action<Slot> GetInitializer(FacetAnchorPoint point)
    {
        return point switch
        {
            FacetAnchorPoint.LeftHandTop => LeftHandTop,
            FacetAnchorPoint.LeftHandBottom => LeftHandBottom,
            FacetAnchorPoint.RightHandTop => RightHandTop,
            FacetAnchorPoint.RightHandBottom => RightHandBottom,
            FacetAnchorPoint.LeftForearmTop => LeftForearmTop,
            FacetAnchorPoint.LeftForearmBottom => LeftForearmBottom,
            FacetAnchorPoint.RightForearmTop => RightForearmTop,
            FacetAnchorPoint.RightForearmBottom => RightForearmBottom,
            FacetAnchorPoint.ViewFront => ViewFront,
            FacetAnchorPoint.ViewBottom => ViewBottom,
            _ => throw new ArgumentOutOfRangeException(nameof(point)),
        };
    }

    /// <summary>
    /// SyncMethod lets this method be assigned to the synced InitializeWorkspace delegate.
    /// </summary>
    [SyncMethod(typeof(Action<Slot>), [])]
    private static void LeftHandTop(Slot slot) => InitializeHand(slot, FacetAnchorPoint.LeftHandTop);

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void LeftHandBottom(Slot slot) => InitializeHand(slot, FacetAnchorPoint.LeftHandBottom);

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void RightHandTop(Slot slot) => InitializeHand(slot, FacetAnchorPoint.RightHandTop);

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void RightHandBottom(Slot slot) => InitializeHand(slot, FacetAnchorPoint.RightHandBottom);

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void LeftForearmTop(Slot slot) => InitializeForearm(slot, FacetAnchorPoint.LeftForearmTop);

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void LeftForearmBottom(Slot slot) => InitializeForearm(slot, FacetAnchorPoint.LeftForearmBottom);

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void RightForearmTop(Slot slot) => InitializeForearm(slot, FacetAnchorPoint.RightForearmTop);

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void RightForearmBottom(Slot slot) => InitializeForearm(slot, FacetAnchorPoint.RightForearmBottom);

    private static UserspaceFacetAnchor InitFacetAnchor(Slot slot, FacetAnchorPoint point)
    {
        var info = slot.AttachComponent<UserspaceFacetAnchor>();
        info.Point.Value = point;
        return info;
    }

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void InitializeForearm(Slot slot, FacetAnchorPoint point)
    {
        var info = InitFacetAnchor(slot, point);
        InitializeGridContainer(
            slot,
            new int2(42, 16),
            ui => InitFacetBackground(slot, ui, info)
        );
    }

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void ViewFront(Slot slot)
    {
        InitFacetAnchor(slot, FacetAnchorPoint.ViewFront);
        // No background is built here. InstrumentAnchors later attaches the material and image
        // references if it finds them.
        InitializeGridContainer(
            slot,
            new int2(64, 36),
            _ => {}, //We add the components to the slot later.
            3f,
            false
        );
    }

    [SyncMethod(typeof(Action<Slot>), [])]
    private static void ViewBottom(Slot slot)
    {
        InitFacetAnchor(slot, FacetAnchorPoint.ViewBottom);
        InitializeGridContainer(
            slot,
            new int2(64, 16),
            ui =>
            {
                // Laser hits pass through this canvas instead of pressing it.
                ui.Canvas.LaserPassThrough.Value = true; //We don't want to be able to press into the bottom view.
            },
            3f,
            false
        );
    }

    #endregion Workspaces

    /// <summary>
    /// Updates the anchors every time a workspace loads with the required components if the slot is missing them. This (should) fixes issues where people previously had no-code anchors - with formerly broken serialization - swapping to a version where the anchors are properly serialized.
    /// </summary>
    private async Task InstrumentAnchors()
    {
        // With no signed-in user this ends at once. A later user update starts it again.
        if (Cloud.CurrentUserID is null) return;
        UniLog.Log("Instrumenting facet anchors with components. Waiting for all workspaces to load...");

        // Auto-instrument workspaces when nothing is loading, and the owner is the local user.
        while (Anchors.Any(a => a.Workspace.Target.IsLoadingWorkspace || a.Workspace.Target.CurrentWorkspaceOwnerId != Cloud.CurrentUserID))
            await new NextUpdate();

        // This is reached only once no workspace is loading and the current user owns all of them.
        // Until then it polls every update with no time limit.
        foreach (var a in Anchors)
        {
            // Anchors that already have a UserspaceFacetAnchor are skipped, so running this more
            // than once adds no duplicates.
            if (a.Root.Target.GetComponentInChildren<UserspaceFacetAnchor>() != null) continue;

            // This anchor has not been associated with it's point yet, let's ensure it gets it via the workspace save.
            var info = a.Root.Target.AttachComponent<UserspaceFacetAnchor>();
            // Because the component lives on the root, the point is written with the next
            // workspace save.
            info.Point.Value = a.Point.Value;

            // Attach the material and image as well
            var mat = a.Root.Target.GetComponentInChildren<UI_UnlitMaterial>();
            var img = a.Root.Target.GetComponentInChildren<Image>(i => i.Material.Target == mat);
            // Either reference may be left null. The log below reports whether each was found.
            info.BackgroundMaterial.Target = mat;
            info.BackgroundImage.Target = img;

            // View slots have a UserspaceLaserPriority component attached that must be removed to ensure proper functionality.
            if (a.Point.Value.IsView())
                a.Root.Target.GetComponentInChildren<UserspaceLaserPriority>()?.Destroy();

            // This runs for every point, not only the view points.
            info.FixViewPadding();

            UniLog.Log($"Injecting facet anchor info {a.Point.Value}. Found BG: {img != null}, Found BG Mat: {mat != null}");
        }
    }
}
