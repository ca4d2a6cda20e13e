/*
 * Shows one grabbable orb per world, on the authority only, and keeps the orbs in step with the
 * engine's world list. World added, removed and focused events go through RunSynchronously, which
 * builds an orb hierarchy, shrinks and destroys it, or moves the local-focus flag between orbs.
 * The _orbs dictionary maps each world to its orb and root slot, and touch handlers use it to find
 * the world behind an orb: a short tap focuses a running world and a long press exits it. A
 * coroutine refreshes names, user counts and thumbnails every two seconds.
 */
using Elements.Assets;
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine;

[Category("Hidden")]
public partial class WorldSwitcher : Component
{
    /// <summary>
    /// One third; the same factor appears as a literal in the orb scales built in OnWorldAdded.
    /// </summary>
    public const float SIZE_RATIO = 0.33333334f;
    /// <summary>
    /// Repulsion settings whose values are written as literals into each orb's RepulsionTreeItem.
    /// </summary>
    public const float REPULSION_FORCE = 0.05f;
    public const float REPULSION_RADIUS = 0.075f;
    public const float CENTER_RADIUS = 0.025f;
    public const float LINE_RADIUS = 0.0025f;
    public const float LINE_GAP_RATIO = 1.1f;

    public readonly Sync<bool> Show;
    public readonly SyncRef<Slot> IgnoreTouchesFrom;
    
    protected readonly SyncRef<RepulsionTreeSimulator> _repulsionTree; 
    protected readonly DriveRef<MultiSegmentMesh> _linesMesh; 
    protected readonly SyncRef<Slider> _slider; 
    protected readonly SyncRef<Slot> _centerOrb; 
    protected readonly SyncRef<Slot> _visualRoot;

    public override bool UserspaceOnly => true;

    internal Slot CenterOrbRoot => _centerOrb.Target;

    /// <summary>
    /// Returns null when the world has no orb.
    /// </summary>
    internal WorldOrb GetOrbForWorld(World world)
    {
        _orbs.TryGetValue(world, out var info);
        return info?.orb;
    }

    private float _showLerp;
    public float ShowLerp => _showLerp;

    protected override void OnAwake()
    {
        // Only the authority subscribes and builds orbs; elsewhere the component stays idle.
        if (World.IsAuthority)
        {
            Engine.WorldManager.WorldAdded += OnWorldAdded;
            Engine.WorldManager.WorldRemoved += OnWorldRemoved;
            Engine.WorldManager.WorldFocused += OnWorldFocused;

            // Overlay and private overlay worlds present at awake get no orb; the WorldAdded
            // handler itself does not check focus.
            foreach (var world in Engine.WorldManager.Worlds)
            {
                if (world.Focus != World.WorldFocus.Overlay && world.Focus != World.WorldFocus.PrivateOverlay)
                    OnWorldAdded(world);
            }

            StartCoroutine(Update());
        }
    }


    Dictionary<World, OrbInfo> _orbs = new Dictionary<World, OrbInfo>();
    private OrbInfo _lastFocused;

    /// <summary>
    /// Loops for the component's lifetime, refreshing each live orb every two seconds; while the
    /// slot is inactive it waits one extra update before refreshing.
    /// </summary>
    IEnumerator<Context> Update()
    {
        while (true)
        {
            yield return Context.WaitForSeconds(2);

            if (!Slot.IsActive)
                yield return Context.WaitForNextUpdate();

            foreach(var pair in _orbs)
            {
                var orb = pair.Value.orb;
                var world = pair.Key;

                // Orbs already destroyed are skipped here; their entries stay until RemoveWorldOrb
                // runs for that world.
                if (orb.IsDestroyed) continue;

                orb.WorldName = world.State == World.WorldState.Initializing ? "Loading..." : world.Name;
                orb.ActiveUsers.Value = world.UserCount;
                orb.SetThumbnail(Userspace.GetThumbnailData(world)?.LocalThumbnail);
            }
        }
    }

    private void OnWorldAdded(World world)
    {
        RunSynchronously(() =>
        {
            var orbRoot = Slot.AddSlot("World View");
            

            var grabbable = orbRoot.AttachComponent<Grabbable>();
            

            float orbSizeRatio = 0.33333334f;
            var orbMarkerSlot = orbRoot.AddSlot("Orb Size Indicator");
            _ = orbMarkerSlot.AttachComponent<LODGroup>();
            StaticMesh orbMesh = orbMarkerSlot.AttachComponent<StaticMesh>();
            orbMesh.URL.Value = new Uri("resdb:///7fc290faa9fc9f72bd21c6c54c65df4e406c9fb7eb534c7a9b2b752ab2ded1e4.glb");
            // The scalar ratio is added to each component: 2 * (1.333, 1.333, 0.333) gives (2.667,
            // 2.667, 0.667).
            orbMarkerSlot.GlobalScale = 2f * (new float3(1, 1, 0) + orbSizeRatio);

            DualLodController orbLodController = orbMarkerSlot.AttachComponent<DualLodController>();
            orbLodController.FirstLodScreenSize.Value = 0.03f;
            MeshRenderer orbSizeIndicator = orbMarkerSlot.AttachComponent<MeshRenderer>();
            orbSizeIndicator.Mesh.Target = orbMesh;
            orbMarkerSlot.AttachComponent<SwitchLayerOnLODGroup>().FarLayer.Value = orbLodController.FarOnlyTag;
            orbMarkerSlot.AttachComponent<SwitchLayerOnLODGroup>().MidLayer.Value = orbLodController.FarOnlyTag;

            // Lines visualization
            var linesSlot = orbRoot.AddSlot("Lines");
            linesSlot.LocalPosition = new float3(0, -0.02f, 0);
            var lineSeparators = linesSlot.AttachComponent<SvelteSeperatorVisualizer>().Create(SvelteInterfaceTheme.Dark);

            // Points at the newest orb's separator mesh; each added world overwrites it.
            _linesMesh.Target = lineSeparators;

            var worldOrb = orbRoot.AddSlot("World Orb");
            // Y is always 1.8/3 = 0.6. X and Z shift with RandomX.Value, so orbs differ slightly; a
            // value of 0 gives 2.5/3 ≈ 0.833.
            worldOrb.GlobalScale = 0.33333334f * new float3(RandomX.Value + 2.5f, 1.8f, RandomX.Value + 2.5f);

            var orbComponent = worldOrb.AttachComponent<WorldOrb>();
            orbComponent.Initialize(world.Name);
            orbComponent.ActiveUsers.Value = world.UserCount;

            var touchable = orbRoot.AttachComponent<OrderIndependentTouchable>();
            touchable.FixedMotorTorque.Value = 3f;
            touchable.MotorMode.Value = OrderIndependentTouchable.Mode.FromTouchPlusConstantPull;
            touchable.BindToComponent(orbComponent, false);
            

            var repulsionItem = orbRoot.AttachComponent<RepulsionTreeItem>();
            repulsionItem.Force.Value = 0.05f;
            repulsionItem.Radius.Value = 0.075f;
            repulsionItem.CenterRadius.Value = 0.025f;

            var decoupler = orbRoot.AttachComponent<ScaleDecoupler>();
            decoupler.Target.Target = orbComponent.Slot;
            // Target scale works out to (0.333, 0.6, 0.333), matching the orb's fixed Y scale.
            decoupler.TargetScale.Value = 0.33333334f * new float3(1, 1.8f, 1);

            // Plays the spin sound when SpinSpeed, driven into Current, drops below its previous
            // value; the later TriggerOn assignment replaces CurrentFalseToTrue.
            var play = orbRoot.AttachComponent<PlayAudioOnEvent>();
            play.FriendlyName.Value = "Orb Spin";
            play.Sound.Value = new Uri("resdb:///b8c32eb2222b6af09678f6cf93ccaf4d0b4e84199817e981d1b0f6c2f09eedde.ogg");
            play.TriggerOn.Value = PlayAudioOnEvent.MatchFlags.CurrentFalseToTrue;
            play.StartedOnce.Value = false;
            play.AudioSegment.Value = 0.5f;
            play.Volume.Value = 0.7f;
            play.DriveMin.Value = 0.1f;
            play.DriveMax.Value = 0.6f;
            play.Loop.Value = false;
            play.TriggerOn.Value = PlayAudioOnEvent.MatchFlags.CurrentSmallerThanPrevious;
            play.Target.Target = orbComponent.Slot.FindChild("Sphere");
            play.Current.DriveFrom(orbComponent.SpinSpeed);

            orbComponent.WorldName = world.State == World.WorldState.Initializing ? "Loading..." : world.Name;

            orbComponent.SetThumbnail(Userspace.GetThumbnailData(world)?.LocalThumbnail);
            orbComponent.JoinText.Value = "JOIN";

            // Dictionary.Add throws if the world already has an entry, so each world must be added
            // only once before it is removed.
            _orbs.Add(world, new OrbInfo()
            {
                orb = orbComponent,
                lastParent = world.FocusedInEngine ? null : world.ParentWorld,
                root = orbRoot
            });

            RefreshOrbs();

            // Event wiring and reparenting wait until the orb slot is initialized; if it is not
            // initialized yet, they run on a later synchronous pass.
            void InitOrb()
            {
                orbComponent.LongPressEvent.Target = WorldOrbLongPressed;
                orbComponent.TouchEvent.Target = WorldOrbTouched;
                // Moving the orb slot under _visualRoot detaches it from orbRoot, which then
                // follows the world's root slot through CopyTransformFromWorld.
                orbComponent.Slot.Parent = _visualRoot.Target;

                orbRoot.AttachComponent<CopyTransformFromWorld>().Source = world.RootSlot;
                decoupler.RunSynchronously(() => decoupler.InvertDecoupledParent.Value = true, false);
            }

            if(orbComponent.Slot.IsInitialized)
                InitOrb();
            else RunSynchronously(InitOrb);
        });
    }

    private void OnWorldRemoved(World world)
    {
        RunSynchronously(() => {
            RemoveWorldOrb(world);
        });
    }

    private void RemoveWorldOrb(World world)
    {
        // Missing worlds are ignored, so removing a world twice, e.g. by long press and then the
        // WorldRemoved event, does nothing the second time.
        if (_orbs.TryGetValue(world, out var info))
        {
            // Move all children back
            for (int i = 0; i < info.root.ChildrenCount; i++)
            {
                var child = info.root[i];
                if(child.GetComponent<RepulsionTreeItem>() != null)
                    child.Parent = _visualRoot.Target;
            }

            // The entry is removed first; the orb then shrinks to zero over 0.25 seconds on a sine
            // curve, and the whole root is destroyed when the tween ends.
            _orbs.Remove(world);
            if (!info.orb.IsDestroyed)
                info.orb.Slot.Scale_Field.TweenTo(float3.Zero, 0.25f, CurvePreset.Sine, info.root.Destroy);
        }
    }

    private void OnWorldFocused(World world)
    {
        RunSynchronously(() =>
        {
            // Clears the previous orb's flag before setting the new one, so at most one orb shows
            // local focus; a world without an orb leaves none focused.
            if (_lastFocused != null)
                _lastFocused.orb.LocalFocused = false;

            _lastFocused = null;

            if (_orbs.TryGetValue(world, out var info))
            {
                info.orb.LocalFocused = true;
                _lastFocused = info;
            }
        });
    }

    [SyncMethod(typeof(Delegate), null)]
    private void WorldOrbTouched(WorldOrb orb, TouchEventInfo touch)
    {
        // Some stuff may be grabbing the slider
        if (_slider.Target.IsGrabbed) return;
        // We want targeted things to ignore our touches
        if (touch.source.Slot.IsChildOf(IgnoreTouchesFrom.Target)) return;
        if (touch.type == TouchType.OutsideCanvas) return;

        // Acts only on touch release with no long-press progress, so a press that begins a long
        // press does not also focus the world.
        if (touch.touch == EventState.End && orb.LongPressProgress == 0)
        {
            // FirstOrDefault yields a pair with a null key when no entry matches, which the next
            // check rejects; only running worlds are focused.
            var foundWorld = _orbs.FirstOrDefault(e => e.Value.orb == orb);
            if(foundWorld.Key != null && foundWorld.Key.State == World.WorldState.Running)
                Engine.WorldManager.FocusWorld(foundWorld.Key);
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void WorldOrbLongPressed(WorldOrb orb)
    {
        // First throws when the orb has no entry, unlike the lookup in the tap handler.
        var foundWorld = _orbs.First(e => e.Value.orb == orb);

        // Worlds that are not running and the local home cannot be exited this way.
        if (foundWorld.Key.State != World.WorldState.Running || foundWorld.Key == Userspace.LocalHome)
            return;

        // The exit is started without awaiting, and the orb is removed at once rather than waiting
        // for the WorldRemoved event.
        Userspace.ExitWorld(foundWorld.Key).ConfigureAwait(false);
        RemoveWorldOrb(foundWorld.Key);
    }

    /// <summary>
    /// Per-world record: the orb component, its root slot, and the parent world noted at creation,
    /// left null if the world was focused in the engine at that time.
    /// </summary>
    class OrbInfo
    {
        public WorldOrb orb;
        public Slot root;
        public World lastParent;
    }
}
