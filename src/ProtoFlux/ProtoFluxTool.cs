/*
 * Implements a ProtoFlux editing tool that spawns nodes, drags wires between node elements,
 * selects node groups and builds context menus for turning grabbed elements into nodes. Every
 * frame, Update finds the element proxy under the tip or laser, mirrors its name, type and colour
 * into synced fields, and highlights the node visual that was hit. A primary press either starts a
 * temporary wire from a proxy or, when pressed twice quickly, spawns SpawnNodeType. The primary
 * release connects that wire to a compatible proxy through the TryConnect overloads, or opens a
 * choice menu. A secondary press, hold or release either spawns a matching node for the wire being
 * dragged, toggles a whole group's selection after half a second, or copies the clicked node's
 * type into SpawnNodeType. State shared across these calls is kept in _currentProxy,
 * _currentTempWire, _selectedNodes and the press timestamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;
using FenrefenEngine.UIX;
using FenrefenEngine.PhotonDust;
using FenrefenEngine.ProtoFlux.CoreNodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux;

[Category("Tools")]
[OldTypeName("FenrefenEngine.Spaghett.SpaghettTip", null)]
[OldTypeName("FenrefenEngine.ProtoFlux.ProtoFluxTip", null)]
public partial class ProtoFluxTool : Tool
{
    /// <summary>
    /// Name of the child slot that holds the loaded vibes object; AreVibesActive, ToggleVibes and
    /// CreativeBurst all find that slot by this exact name.
    /// </summary>
    const string VIBES_ROOT_NAME = "✨Vibes✨";
    const float DESKTOP_SWEEP_WIDTH = 0.002f;
    const float DESKTOP_SWEEP_DEPTH = 0.1f;
    const float BEGIN_DRAG_DISTANCE = 0.02f;

    /// <summary>
    /// The node type that the double-press and the parameterless SpawnNode create; null means no
    /// node is spawned.
    /// </summary>
    public readonly SyncType SpawnNodeType;
    /// <summary>
    /// Slot that dragged temporary wires attach their free end to, so the wire follows the tool.
    /// </summary>
    public readonly SyncRef<Slot> WirePoint;
    /// <summary>
    /// Upper bound on the distance FindProxy reports from FindNearest for an accepted proxy;
    /// OnAwake sets it to 20.
    /// </summary>
    public readonly Sync<float> MaxConnectDistance;

    /// <summary>
    /// These non-persistent fields mirror live hover and hold state for display; Update and the
    /// secondary-button handlers overwrite them, so they are not saved.
    /// </summary>
    [NonPersistent]
    public readonly Sync<float> SelectionProgress;
    [NonPersistent]
    public readonly Sync<string> HoveringElementName;
    [NonPersistent]
    public readonly SyncType HoveringElementContentType;
    [NonPersistent]
    public readonly Sync<colorX> HoveringElementColor;

    /// <summary>
    /// Node visuals currently marked as selected; each entry's IsSelected flag is kept in step by
    /// MarkSelection, ClearSelection and OnSecondaryHold.
    /// </summary>
    protected readonly SyncRefList<ProtoFluxNodeVisual> _selectedNodes;
    protected readonly FieldDrive<float3> _wirePointPosition;
    protected readonly SyncRef<TextRenderer> _text;
    protected readonly SyncRef<ProtoFluxElementProxy> _currentProxy;
    /// <summary>
    /// Slot of the temporary wire created by StartDraggingWire; CleanupDraggedWire destroys it and
    /// clears both this and _currentProxy.
    /// </summary>
    protected readonly SyncRef<Slot> _currentTempWire;

    /// <summary>
    /// The cut-line slot and its set of cut wires are read in OnPrimaryRelease, where each wire in
    /// the set is disconnected.
    /// </summary>
    protected readonly SyncRef<Slot> _currentCutLine;
    protected readonly FieldDrive<float3> _cutLineScale;
    protected readonly FieldDrive<floatQ> _cutLineOrientation;

    /// <summary>
    /// The one visual this tool last highlighted, so RemoveHighlight can clear exactly that flag.
    /// </summary>
    protected readonly SyncRef<ProtoFluxNodeVisual> _currentHighlightedNode;

    /// <summary>
    /// Time of the last primary press that did not spawn a node; default means no pending first
    /// press, so the next press cannot count as a double press.
    /// </summary>
    private DateTime _lastPrimaryPress;
    private float3 _initialPressPoint;
    private Slot _initialPressSpace;
    /// <summary>
    /// Time the secondary button went down with no wire being dragged; null means no hold is
    /// pending, which also stops OnSecondaryRelease from picking a node type.
    /// </summary>
    private DateTime? _lastSecondaryPress;
    /// <summary>
    /// Proxy seen on the previous Update, used to write the hover fields only when the hovered
    /// proxy changes.
    /// </summary>
    private IProtoFluxElementProxy _lastProxy;
    /// <summary>
    /// Pooled set borrowed elsewhere; OnPrimaryRelease returns it to the pool after disconnecting
    /// its wires.
    /// </summary>
    private HashSet<ProtoFluxWireManager> _cutWires;

    public override bool UsesLaser => true;
    public override bool BlocksPrimaryWhenTouching => false;

    /// <summary>
    /// Per-user setting read from the local user's ProtofluxUserEditSettings; reading gives false
    /// when the component is absent, and writing attaches the component if needed.
    /// </summary>
    protected bool OverviewMode
    {
        get => LocalUser.GetComponent<ProtofluxUserEditSettings>()?.OverviewMode.Value ?? false;
        set
        {
            ProtofluxUserEditSettings settings = LocalUser.GetComponentOrAttach<ProtofluxUserEditSettings>();
            settings.OverviewMode.Value = value;
        }
    }

    /// <summary>
    /// True only when Engine.IsAprilFools is set and the vibes child slot exists; the slot exists
    /// as soon as ToggleVibes adds it, even before its content has loaded.
    /// </summary>
    protected bool AreVibesActive => Engine.IsAprilFools && Slot.FindChild(VIBES_ROOT_NAME) != null;

    /// <summary>
    /// In VR, or when the screen view is not UI-aligned, the laser Tip is used as the point;
    /// otherwise InteractionPointPosition is used.
    /// </summary>
    protected float3 WireDeletionPoint => RaycastWireDeletion ? Tip : InteractionPointPosition;

    protected bool RaycastWireDeletion => InputInterface.VR_Active || !ScreenControllerHelper.IsUI_Aligned(LocalUser);

    /// <summary>
    /// Becomes true once a secondary press has been held for half a second with no wire being
    /// dragged.
    /// </summary>
    protected bool ActivateSelection => _lastSecondaryPress.HasValue && ActivateSelectionProgress >= 1f;
    /// <summary>
    /// Elapsed seconds are doubled and clamped to 0..1, so the hold completes after 0.5 s; for
    /// example, 0.25 s gives 0.5 and 0.8 s gives 1.
    /// </summary>
    protected float ActivateSelectionProgress =>
        _lastSecondaryPress == null
            ? 0f
            : MathX.Clamp01((float)(DateTime.UtcNow - _lastSecondaryPress.Value).TotalSeconds * 2f);

    protected override void OnAwake()
    {
        base.OnAwake();
        // Default reach for FindProxy, set when the component awakens.
        MaxConnectDistance.Value = 20f;
    }

    protected override void OnDestroy()
    {
        // Passing false resets every selected visual's IsSelected flag but leaves the synced list
        // untouched while the tool is being destroyed.
        ClearSelection(false);
        RemoveHighlight();
        base.OnDestroy();
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        // Drops plain references that are not synced so the disposed tool no longer holds them.
        _initialPressSpace = null;
        _lastProxy = null;
    }

    public override void OnEquipped()
    {
        base.OnEquipped();

        // Clearing the press timestamps stops a press made before equipping from counting as the
        // first half of a double press or as a pending hold.
        _lastPrimaryPress = default;
        _lastSecondaryPress = null;
        SelectionProgress.Value = 0f;

        ResetIntractionDistance();
    }

    /// <summary>
    /// Unequipping resets the hold progress and the hover highlight, and removes any half-dragged
    /// wire so no temporary wire stays behind.
    /// </summary>
    public override void OnDequipped()
    {
        base.OnDequipped();

        SelectionProgress.Value = 0f;
        RemoveHighlight();

        // cleanup temp wires
        CleanupDraggedWire();
    }

    /// <summary>
    /// Clears only the highlight this tool set, then forgets it.
    /// </summary>
    private void RemoveHighlight()
    {
        var currentHighlight = _currentHighlightedNode.Target;
        if (currentHighlight != null)
        {
            currentHighlight.IsHighlighted.Value = false;
            _currentHighlightedNode.Target = null;
        }
    }

    /// <summary>
    /// Decides what a primary press does, in priority order: ignore it while interacting with UI,
    /// start a wire drag from a hovered proxy, ignore a press on a non-node canvas, spawn a node on
    /// a double press, or otherwise record the press time.
    /// </summary>
    public override void OnPrimaryPress()
    {
        base.OnPrimaryPress();

        // Cleared first so an early return leaves no stale press space from a previous press.
        _initialPressSpace = null;
        if (IsInteractingWithUI)
        {
            return;
        }

        // check if we're hovering a proxy already, in that case
        // skip everything as we want to start dragging wires
        var proxy = FindProxy<ProtoFluxElementProxy>();
        if (proxy != null)
        {
            // A press that starts a drag must not become the first half of a double press.
            _lastPrimaryPress = default;
            StartDraggingWire(proxy);
            return;
        }

        // never start dragging from a UI press
        if (GetHit()?.Collider?.Slot.GetComponent<Canvas>() != null)
        {
            return;
        }

        // store where we initially pressed to decide whether to do a dualpress or a delete
        _initialPressPoint = LocalUserSpace.GlobalPointToLocal(WireDeletionPoint);
        _initialPressSpace = LocalUserSpace;

        // do dualpress if needed
        var diff = DateTime.UtcNow - _lastPrimaryPress;
        // Two presses within 0.5 s spawn SpawnNodeType; when SpawnNodeType is null, SpawnNode
        // returns null and the setup callback never runs.
        if (diff.TotalSeconds < 0.5)
        {
            // Reset so a third quick press starts a new pair instead of spawning again.
            _lastPrimaryPress = default;
            SpawnNode(n =>
            {
                n.EnsureElementsInDynamicLists();
            });
            return;
        }

        // Only a press that spawned nothing becomes the reference for the next double-press check.
        _lastPrimaryPress = DateTime.UtcNow;
    }

    /// <summary>
    /// With a wire being dragged, the secondary press spawns a node matched to the dragged element,
    /// wires it to that element, and then drops the temporary wire; with no wire being dragged, it
    /// starts the selection hold timer.
    /// </summary>
    public override void OnSecondaryPress()
    {
        base.OnSecondaryPress();

        // if we have a current proxy, spawn the appropriate node connected to it
        if (_currentProxy.Target != null)
        {
            // Each case picks the counterpart node: an input gets an input node feeding it, an
            // output feeds a display node, an operation is driven by a call-input node, and an
            // impulse drives a call display.
            switch (_currentProxy.Target)
            {
                case ProtoFluxInputProxy input:
                {
                    var type = ProtoFluxHelper.GetInputNode(input.InputType.Value);
                    if (type != null)
                    {
                        // The default value is copied into the new input node only when the
                        // connection succeeded, so a failed connection leaves the node at its own
                        // default.
                        var node = SpawnNode(type);
                        // if connecting succeeded, set the default value
                        if (input.Node.Target.TryConnectInput(input.NodeInput.Target, node.GetOutput(0)))
                        {
                            ((IInput)node).BoxedValue = input.DefaultValue;
                        }
                    }
                    break;
                }
                case ProtoFluxOutputProxy output:
                {
                    // A null lookup means no display node exists for this output type, and nothing
                    // is spawned.
                    var type = ProtoFluxHelper.GetDisplayNode(output.OutputType.Value);
                    if (type != null)
                    {
                        var node = SpawnNode(type);
                        node.TryConnectInput(node.GetInput(0), output.NodeOutput.Target);
                    }
                    break;
                }
                case ProtoFluxOperationProxy operation:
                {
                    // The async flag on the operation decides whether an async or a sync
                    // call-input node is spawned; its impulse 0 then targets the operation.
                    var node = SpawnNode(operation.IsAsync.Value
                        ? ProtoFluxHelper.AsyncCallInput
                        : ProtoFluxHelper.SyncCallInput);
                    node.TryConnectImpulse(node.GetImpulse(0), operation.NodeOperation.Target);
                    break;
                }
                case ProtoFluxImpulseProxy impulse:
                {
                    // The call display's operation 0 becomes the target of the dragged impulse.
                    var node = SpawnNode(ProtoFluxHelper.CallDisplay);
                    impulse.Node.Target.TryConnectImpulse(impulse.NodeImpulse.Target, node.GetOperation(0));
                    break;
                }
            }

            CleanupDraggedWire();
        }
        else
        {
            // start activation on node press
            _lastSecondaryPress = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// While the secondary button is held, this publishes hold progress; once ActivateSelection is
    /// reached it clears the timer, so the toggle fires once per hold and the release does not also
    /// pick a node type.
    /// </summary>
    public override void OnSecondaryHold()
    {
        base.OnSecondaryHold();

        SelectionProgress.Value = ActivateSelectionProgress;

        // time passed, select/deselect group
        if (ActivateSelection)
        {
            // Nulling the press marks the hold as consumed and stops ActivateSelection from firing
            // again on the next hold frame.
            _lastSecondaryPress = null;

            var hit = GetHit();
            if (hit != null)
            {
                var visual = hit.Value.Collider.Slot.GetComponentInParents<ProtoFluxNodeVisual>();
                var group = visual?.Node.Target?.Group;
                if (group != null)
                {
                    // A snapshot of the selection is taken before _selectedNodes is changed, so
                    // the Contains checks below see the state from before this toggle.
                    var selectedVisuals = Pool.BorrowList<ProtoFluxNodeVisual>();

                    foreach (var s in _selectedNodes)
                    {
                        selectedVisuals.Add(s);
                    }

                    // A group is deselected when the hit visual was already selected, and selected
                    // as a whole otherwise.
                    if (selectedVisuals.Contains(visual))
                    {
                        // if contained, remove elements
                        foreach (var n in group.Nodes)
                        {
                            // GetVisual only looks up an existing visual, so nodes without a
                            // visual are skipped when deselecting.
                            var v = ProtoFluxVisualHelper.GetVisual(n);
                            if (v != null)
                            {
                                v.IsSelected.Value = false;
                                _selectedNodes.Remove(v);
                            }
                        }
                    }
                    else
                    {
                        // if not contained, add elements
                        foreach (var node in group.Nodes)
                        {
                            // create visual to sync highlight
                            var v = ProtoFluxVisualHelper.EnsureVisual(node);

                            // The snapshot check stops visuals that were already selected from
                            // being added twice.
                            if (!selectedVisuals.Contains(v))
                            {
                                _selectedNodes.Add(v);
                            }
                        }
                    }

                    Pool.Return(ref selectedVisuals);
                    // Reapplies IsSelected to every entry, including the ones just added.
                    MarkSelection();
                }
            }
        }
    }

    /// <summary>
    /// A short secondary click over a node copies that node's type into SpawnNodeType; the type is
    /// not copied when the hold already selected a group or a wire was being dragged, because
    /// _lastSecondaryPress is then null.
    /// </summary>
    public override void OnSecondaryRelease()
    {
        SelectionProgress.Value = 0f;
        // only test pressing the select when we're actually trying to spawn a node
        if (_lastSecondaryPress != null)
        {
            var hit = GetHit();
            if (hit != null)
            {
                // if we're near a node get its type
                var node = hit.Value.Collider.Slot.GetComponentInParents<ProtoFluxNode>();
                if (node != null)
                {
                    // The hit node's runtime type, generic arguments included, becomes the type
                    // that later presses spawn.
                    SpawnNodeType.Value = node.GetType();
                }
            }
        }
        // Always cleared so the next hold starts from zero.
        _lastSecondaryPress = null;
    }

    /// <summary>
    /// Finishes a primary drag: it first applies any cut line by disconnecting the wires it
    /// crossed, then tries to connect the dragged proxy to a compatible proxy under the pointer,
    /// and finally removes the temporary wire.
    /// </summary>
    public override void OnPrimaryRelease()
    {
        base.OnPrimaryRelease();

        ResetIntractionDistance();

        // The cut line is destroyed on every release, whether or not it crossed any wires.
        if (_currentCutLine.Target != null)
        {
            _currentCutLine.Target.Destroy();
            if (_cutWires != null)
            {
                if (_cutWires.Count > 0)
                {
                    // All disconnections from one cut go into a single undo batch, so one undo
                    // restores them all.
                    World.BeginUndoBatch("Cut ProtoFlux Wires");
                    foreach (var w in _cutWires)
                    {
                        var other = w.Slot.GetComponentInParents<ProtoFluxElementProxy>();
                        other?.Disconnect(true);
                    }
                    World.EndUndoBatch();
                }
                // Returns the pooled set; the next cut borrows a fresh one.
                Pool.Return(ref _cutWires);
            }
        }

        // Each dragged kind looks only for its counterpart: input to output, output to an output
        // receiver, and impulse and operation to each other. Any other proxy under the pointer is
        // ignored.
        if (_currentProxy.Target != null)
        {
            switch (_currentProxy.Target)
            {
                case ProtoFluxInputProxy input:
                {
                    var output = this.FindProxy<ProtoFluxOutputProxy>();
                    if (output != null)
                    {
                        TryConnect(input, output);
                    }
                    break;
                }
                case ProtoFluxOutputProxy output:
                {
                    // IProtoFluxOutputReceiver covers inputs, global references and references,
                    // which are handled separately below.
                    var input = this.FindProxy<IProtoFluxOutputReceiver>();
                    if (input != null)
                    {
                        switch (input)
                        {
                            case ProtoFluxInputProxy inProxy:
                            {
                                TryConnect(inProxy, output);
                                break;
                            }
                            case ProtoFluxGlobalRefProxy globalRefProxy:
                            {
                                // when dragging from output to a global reference, we want
                                // present a menu of options

                                StartTask(async () =>
                                {
                                    // The menu lets the user choose between a Drive node and a
                                    // Write node for the global reference; each choice spawns that
                                    // node and feeds the dragged output into its input 0.
                                    ContextMenu menu = await LocalUser.OpenContextMenu(this, ActiveHandler?.Slot);

                                    ContextMenuItem driveItem = menu.AddItem(
                                        "Tools.ProtoFlux.Drive".AsLocaleKey(), 
                                        OfficialAssets.Graphics.Icons.Tool.Drive);
                                    ContextMenuItem writeItem  = menu.AddItem(
                                        "Tools.ProtoFlux.Write".AsLocaleKey(), 
                                        OfficialAssets.Graphics.Icons.Tool.Drive);

                                    driveItem.Button.LocalPressed += (button, data)
                                        => OnDriveGlobalRef(button, data, globalRefProxy, output);
                                    writeItem.Button.LocalPressed += (button, data)
                                        => OnWriteGlobalRef(button, data, globalRefProxy, output);
                                });
                                break;
                            }
                            case ProtoFluxReferenceProxy refProxy:
                            {
                                // when dragging from output to reference, connect the output's node
                                TryConnect(refProxy, output.Slot.GetComponentInParents<ProtoFluxNodeVisual>());
                                // A reference takes the output's node through its visual, not the
                                // output value itself.
                                break;
                            }
                            default:
                            {
                                throw new NotImplementedException($"Unsupported outout receiver: {input}");
                            }
                        }
                    }

                    break;
                }
                case ProtoFluxImpulseProxy impulse:
                {
                    var operation = this.FindProxy<ProtoFluxOperationProxy>();
                    if (operation != null)
                    {
                        TryConnect(impulse, operation);
                    }
                    break;
                }
                case ProtoFluxOperationProxy:
                {
                    var impulse = this.FindProxy<ProtoFluxImpulseProxy>();
                    if (impulse != null)
                    {
                        // The drag started from the operation, so the impulse found under the
                        // pointer is the source, and the arguments are passed in the same order as
                        // in the impulse case.
                        TryConnect(impulse, (ProtoFluxOperationProxy)_currentProxy.Target);
                    }
                    break;
                }
            }

            // The temporary wire is removed whether or not a connection was made.
            CleanupDraggedWire();
        }
        // Ends the press, matching the reset at the start of OnPrimaryPress.
        _initialPressSpace = null;
    }

    /// <summary>
    /// Connects the input proxy's node input to the output proxy's node output.
    /// </summary>
    private void TryConnect(ProtoFluxInputProxy input, ProtoFluxOutputProxy output)
    {
        TryConnect(
            input.Node.Target, input.NodeInput.Target,
            output.NodeOutput.Target);
    }

    /// <summary>
    /// When a plain connection fails, for example between mismatched types, a context menu offers
    /// an explicit cast; choosing it retries with both boolean flags set, and Cancel closes the
    /// menu.
    /// </summary>
    private void TryConnect(ProtoFluxNode node, ISyncRef input, INodeOutput output)
    {
        // try to connect, otherwise prompt the user to explicit connect
        if (node.TryConnectInput(input, output)) return;

        // Runs as a task because opening the context menu must be awaited before items can be
        // added.
        StartTask(async () =>
        {
            ContextMenu menu = await LocalUser.OpenContextMenu(this, ActiveHandler?.Slot);

            var item = menu.AddItem(
                "Tools.ProtoFlux.ExplicitCast".AsLocaleKey(), 
                null,
                colorX.Orange);
            menu.AddItem(
                "General.Cancel".AsLocaleKey(), 
                null, 
                colorX.White, 
                menu.CloseMenu);

            // Captures node, input and output so the retry later uses the same connection that was
            // attempted here.
            item.Button.LocalPressed += (_, _) =>
            {
                node.TryConnectInput(input, output, true, true);
                menu.Close();
            };
        });
    }

    /// <summary>
    /// Asks the impulse's owning node to point its impulse at the operation.
    /// </summary>
    private void TryConnect(ProtoFluxImpulseProxy impulse, ProtoFluxOperationProxy operation)
    {
        impulse.Node.Target.TryConnectImpulse(impulse.NodeImpulse.Target, operation.NodeOperation.Target);
    }

    /// <summary>
    /// Connects the reference to the visual's node; the flag passed is the same one
    /// CreateStorageNode uses.
    /// </summary>
    private void TryConnect(ProtoFluxReferenceProxy reference, ProtoFluxNodeVisual visual)
    {
        reference.Node.Target.TryConnectReference(reference.NodeReference.Target, visual.Node.Target, true);
    }

    /// <summary>
    /// Fires the creative burst only when a temporary wire actually existed, then clears both drag
    /// references so later handlers see that no drag is in progress.
    /// </summary>
    private void CleanupDraggedWire()
    {
        if (_currentTempWire.Target != null)
        {
            CreativeBurst(InteractionPointPosition);
        }

        _currentTempWire.Target?.Destroy();
        _currentProxy.Target = null;
        _currentTempWire.Target = null;
    }

    /// <summary>
    /// Starts a drag by recording the proxy and creating a temporary wire from the proxy's connect
    /// point to WirePoint.
    /// </summary>
    public void StartDraggingWire(ProtoFluxElementProxy proxy)
    {
        _currentProxy.Target = proxy;
        proxy.Slot.GetComponentInParents<Canvas>();
        // The temporary wire is a child of the proxy's connect point, so that end stays attached
        // to the element while the other end follows WirePoint.
        var proxySlot = proxy.ConnectPoint.Target.AddSlot("TempWire", false);
        this.DestroyWhenDestroyed(proxySlot);

        // A wire manager draws the temporary wire between the proxy's connect point and the tool's
        // WirePoint.
        var wire = proxySlot.AttachComponent<ProtoFluxWireManager>();
        // The other end of the wire follows the tool's WirePoint.
        wire.ConnectPoint.Target = WirePoint.Target;
        // Direction, width, colour and atlas index come from the proxy, so the temporary wire
        // looks like a real wire of that element.
        wire.Setup(
            proxy.IsOutput ? WireType.Output : WireType.Input,
            proxy.WireWidth,
            proxy.WireColor,
            proxy.AtlasIndex,
            false,
            !proxy.IsOutput);
        wire.EndColor.Value = proxy.WireColor;

        // Recorded so CleanupDraggedWire can destroy it later.
        _currentTempWire.Target = proxySlot;
    }

    /// <summary>
    /// Returns null without spawning anything when no spawn type is set, so callers must allow for
    /// a null result.
    /// </summary>
    public ProtoFluxNode SpawnNode(Action<ProtoFluxNode> setup = null)
    {
        // A null SpawnNodeType means nothing is selected to spawn.
        if (SpawnNodeType.Value == null)
        {
            return null;
        }

        return SpawnNode(SpawnNodeType.Value, setup);
    }

    /// <summary>
    /// Spawns a node of a type given at runtime; the type must derive from ProtoFluxNode or the
    /// cast fails.
    /// </summary>
    public ProtoFluxNode SpawnNode(Type nodeType, Action<ProtoFluxNode> setup = null)
    {
        var nodeSlot = GenerateSlotNode(nodeType);
        var node = (ProtoFluxNode)nodeSlot.AttachComponent(nodeType);
        // The setup callback runs before EnsureVisual, so values it sets, such as root targets or
        // dynamic list elements, are in place when the visual is created.
        setup?.Invoke(node);

        // spawn a visual to show the selection effect and ghost, if not already added
        ProtoFluxVisualHelper.EnsureVisual(node);

        return node;
    }

    /// <summary>
    /// Generic form of SpawnNode, with the same order: attach, set up, then ensure the visual.
    /// </summary>
    public T SpawnNode<T>(Action<T> setup = null) where T : ProtoFluxNode, new()
    {
        var nodeSlot = GenerateSlotNode(typeof(T));
        var node = nodeSlot.AttachComponent<T>();
        setup?.Invoke(node);

        // spawn a visual to show the selection effect and ghost, if not already added
        ProtoFluxVisualHelper.EnsureVisual(node);

        return node;
    }

    /// <summary>
    /// Runs every frame: it refreshes the hover fields when the hovered proxy changes, then moves
    /// the highlight to the node visual under the laser.
    /// </summary>
    public override void Update(float primaryStrength, float2 secondaryAxis, Digital primary, Digital secondary)
    {
        // A nearby proxy found by FindProxy is preferred; otherwise the laser hit's parent proxy
        // is used, so a proxy can still be found without hitting a node canvas.
        var proxy = this.FindProxy<IProtoFluxElementProxy>() 
            ?? GetHit()?.Collider?.Slot.GetComponentInParents<ProtoFluxElementProxy>();

        // update info only if are different
        if (proxy != _lastProxy)
        {
            // A null proxy writes null type and name and a clear colour, which blanks the hover
            // display.
            HoveringElementName.Value = proxy?.ElementName;
            HoveringElementContentType.Value = proxy?.ElementContentType;
            HoveringElementColor.Value = proxy?.ElementColor ?? colorX.Clear;
            _lastProxy = proxy;
        }

        // visual for highlighted slot
        var visual = GetHit()?.Collider?.Slot.GetComponent<ProtoFluxNodeVisual>();

        // The highlight is cleared and reapplied every frame, so it follows the laser and
        // disappears when nothing is hit.
        RemoveHighlight();

        if (visual != null)
        {
            visual.IsHighlighted.Value = true;
            _currentHighlightedNode.Target = visual;
        }
    }

    /// <summary>
    /// Menu content depends on what is grabbed, checked in order: a grabbed reference gets
    /// node-creation items, otherwise a grabbed delegate gets a proxy item, and otherwise the
    /// tool's own items are shown.
    /// </summary>
    public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
    {
        var hit = GetHit();

        var hoveredNode = hit?.Collider?.Slot?.GetComponentInParents<ProtoFluxNode>();
        IWorldElement reference = GetGrabbedReference();
        Delegate dlg = GetGrabbedDelegate();

        // cleanup elemenets from selection that no have visual
        _selectedNodes.RemoveAll(v => v.Target == null);

        // In the slot and default cases the menu also gets a Reference item through showLabel;
        // proxy cases turn it off.
        if (reference != null)
        {
            var showLabel = true;

            // Case order matters: both proxy types are matched before Slot and before the general
            // default case.
            switch (reference)
            {
                case ProtoFluxGlobalRefProxy:
                {
                    showLabel = false;

                    menu.AddRefItem<IWorldElement>(
                        "Tools.ProtoFlux.Drive".AsLocaleKey(), 
                        OfficialAssets.Graphics.Icons.ProtoFlux.Drive, 
                        null, OnCreateDrive, reference);
                    menu.AddRefItem<IWorldElement>(
                        "Tools.ProtoFlux.Write".AsLocaleKey(), 
                        OfficialAssets.Graphics.Icons.Tool.Drive, 
                        null, OnCreateWrite, reference);
                    break;
                }
                case ProtoFluxReferenceProxy proxy:
                {
                    showLabel = false;

                    var type = proxy.NodeReference.Target.TargetType;
                    // Storage items are offered only for generic IVariable-named interfaces, and
                    // each one only when a node of that kind exists for the stored type.
                    if (type.IsGenericType && type.IsInterface && type.Name.StartsWith("IVariable"))
                    {
                        if (IsValidStorageNode(proxy, t => ProtoFluxHelper.GetLocalNode(t)))
                        {
                            menu.AddRefItem<ProtoFluxReferenceProxy>(
                                "Tools.ProtoFlux.CreateLocal".AsLocaleKey(), 
                                OfficialAssets.Graphics.Icons.ProtoFlux.Source,
                                null, OnCreateLocal, proxy);
                        }
                        if (IsValidStorageNode(proxy, t => ProtoFluxHelper.GetStoreNode(t)))
                        {
                            menu.AddRefItem<ProtoFluxReferenceProxy>(
                                "Tools.ProtoFlux.CreateStore".AsLocaleKey(), 
                                OfficialAssets.Graphics.Icons.ProtoFlux.Source,
                                null, OnCreateStore, proxy);
                        }
                        if (IsValidStorageNode(proxy, t => ProtoFluxHelper.GetDataModelStoreNode(t)))
                        {
                            menu.AddRefItem<ProtoFluxReferenceProxy>(
                                "Tools.ProtoFlux.CreateDataModelStore".AsLocaleKey(), 
                                OfficialAssets.Graphics.Icons.ProtoFlux.Source,
                                null, OnCreateDataModelStore, proxy);
                        }
                    }
                    break;
                }
                // A grabbed slot becomes a pack target when nodes are selected; otherwise the menu
                // offers to unpack that slot.
                case Slot slot:
                {
                    // Packing moves each selected node's group into the slot, then clears the list
                    // and closes the menu.
                    if (_selectedNodes.Count > 0)
                    {
                        var item = menu.AddItem("Tools.ProtoFlux.PackInto".AsLocaleKey(("name", (object)slot.Name)), 
                            null, colorX.Purple);
                        item.Button.LocalPressed += (button, data) =>
                        {
                            var groups = Pool.BorrowList<ProtoFluxNodeGroup>();

                            foreach (var v in _selectedNodes)
                            {
                                var group = v?.Node?.Target?.Group;
                                if (group != null)
                                {
                                    groups.Add(group);
                                }
                            }

                            foreach (var g in groups)
                            {
                                ProtoFluxVisualHelper.Pack(g, slot);
                            }

                            Pool.Return(ref groups);
                            _selectedNodes.Clear();
                            ActiveHandler?.CloseContextMenu();
                        };
                    }
                    else
                    {
                        // With nothing selected, the grabbed slot is offered for unpacking
                        // instead.
                        menu.AddRefItem<Slot>("Tools.ProtoFlux.Unpack".AsLocaleKey(("name", (object)slot.Name)), 
                            null, colorX.Azure, OnUnpack, slot);
                    }
                    break;
                }
                // Any other element gets Drive and Source items, which OnCreateDrive and
                // OnCreateSource resolve by its actual kind.
                default:
                {
                    menu.AddRefItem<IWorldElement>(
                        "Tools.ProtoFlux.Drive".AsLocaleKey(), 
                        OfficialAssets.Graphics.Icons.ProtoFlux.Drive, 
                        null, OnCreateDrive, reference);
                    menu.AddRefItem<IWorldElement>(
                        "Tools.ProtoFlux.Source".AsLocaleKey(), 
                        OfficialAssets.Graphics.Icons.ProtoFlux.Source, 
                        null, OnCreateSource, reference);
                    break;
                }
            }

            // Gives a reference-source option for kinds that have no dedicated handling above.
            if (showLabel)
            {
                menu.AddRefItem<IWorldElement>(
                    "Tools.ProtoFlux.Reference".AsLocaleKey(), 
                    OfficialAssets.Graphics.Icons.ProtoFlux.Reference, 
                    null, OnCreateReference, reference);
            }
        }
        else if (dlg != null)
        {
            // A delegate gets a proxy node item whose exact node type OnCreateDelegateProxy builds
            // from its signature.
            if (dlg is Delegate)
            {
                menu.AddDelegateItem<Delegate>(
                    "Tools.ProtoFlux.Proxy".AsLocaleKey(), 
                    OfficialAssets.Graphics.Icons.Tool.Drive, 
                    null, OnCreateDelegateProxy, dlg);
            }
        }
        else
        {
            // Core tool items
            if (Engine.IsAprilFools)
            {
                // The label and colour show whether the vibes content is present.
                var vibesActive = AreVibesActive;
                var stateText = vibesActive ? "On" : "Off";
                menu.AddItem(
                    $"Vibe Coding Mode: {stateText}",
                    OfficialAssets.Graphics.Icons.General.Sparks,
                    vibesActive ? colorX.Yellow : colorX.Gray,
                    ToggleVibes
                );
            }

            menu.AddItem("Tools.ProtoFlux.NodeBrowser".AsLocaleKey(), OfficialAssets.Graphics.Icons.Tool.NodePanel, 
                null, OpenNodeBrowser);

            menu.AddItem("Tools.ProtoFlux.Overview".AsLocaleKey(), null, new colorX(1f, 1f, 0f), 
                ToggleOverviewMode);

            // The wiki item names the hovered node's type, or SpawnNodeType when nothing is
            // hovered.
            if (hoveredNode != null || SpawnNodeType.Value != null)
            {
                var nodeType = hoveredNode?.GetType() ?? SpawnNodeType.Value;
                var wikiItem = menu.AddItem("Tools.ProtoFlux.Wiki".AsLocaleKey(("node", (object)nodeType.GetBareName())),
                    OfficialAssets.Graphics.Icons.Inspector.Help, colorX.Cyan);
                Hyperlink.AttachForWikiPage(wikiItem.Slot, nodeType);
            }
            
            if (hoveredNode != null)
            {
                menu.AddRefItem<ProtoFluxNode>(
                    "Tools.ProtoFlux.PackInPlace".AsLocaleKey(), 
                    null, colorX.Purple, OnPackInPlace, hoveredNode);
            }

            if (_selectedNodes.Count > 0)
            {
                menu.AddItem("General.ClearSelection".AsLocaleKey(), null, colorX.Red, OnClearSelection);
            }
        }
    }

    #region CONTEXT_MENU_ACTIONS

    /// <summary>
    /// Flips the per-user overview setting stored on the local user.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void ToggleOverviewMode(IButton button, ButtonEventData eventData)
    {
        OverviewMode = !OverviewMode;
    }

    /// <summary>
    /// When the hovered node is part of the selection, every selected group is packed into that
    /// node; otherwise only that node is packed in place.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void OnPackInPlace(IButton button, ButtonEventData eventData, ProtoFluxNode node)
    {
        // in case somethings is seleccted, pack then inside and no into output slot
        if (_selectedNodes.Any(s => s.Node.Target == node))
        {
            // The groups of all selected visuals are collected, skipping visuals whose node or
            // group is missing.
            var groups = Pool.BorrowList<ProtoFluxNodeGroup>();

            foreach (var v in _selectedNodes)
            {
                var group = v?.Node.Target?.Group;
                if (group != null)
                {
                    groups.Add(group);
                }
            }

            // The list is returned to the pool and the selection cleared afterwards, because
            // packing consumes the selection.
            ProtoFluxVisualHelper.PackInPlace(groups, node);

            Pool.Return(ref groups);
            _selectedNodes.Clear();
        }
        else
        {
            // With no matching selection, only the hovered node is packed in place.
            ProtoFluxVisualHelper.PackInPlace(node);
        }
    }

    /// <summary>
    /// Moves the packed nodes under the grabbed slot back out.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void OnUnpack(IButton button, ButtonEventData eventData, Slot root)
    {
        ProtoFluxVisualHelper.UnpackNodes(root);
    }

    [SyncMethod(typeof(Delegate), null)]
    void OnClearSelection(IButton button, ButtonEventData eventData)
    {
        ClearSelection();
    }

    /// <summary>
    /// Creates a node browser in front of the user, listing node types from the ProtoFlux root and
    /// feeding the chosen type back to OnNodeTypeSelected.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void OpenNodeBrowser(IButton button, ButtonEventData eventData)
    {
        var slot = LocalUserSpace.AddSlot("Node Browser");
        SlotPositioning.PositionInFrontOfUser(slot, float3.Backward);

        ComponentSelector browser = slot.AttachComponent<ComponentSelector>();
        browser.SetupUI("ProtoFlux.UI.NodeBrowser.Title".AsLocaleKey(), ComponentSelector.DEFAULT_SIZE);
        browser.BuildUI(ProtoFluxHelper.PROTOFLUX_ROOT);
        browser.ComponentSelected.Target = OnNodeTypeSelected;
        browser.ComponentFilter.Target = IsNodeComponent;
        browser.GenericArgumentPrefiller.Target = PrefillGenericArgument;

        // Ties the browser slot's lifetime to this tool through a non-persistent proxy component,
        // and ties that proxy to the browser slot, so neither link is saved or outlives what it
        // depends on.
        var destroyProxy = this.DestroyWhenDestroyed(browser.Slot, false, true);
        destroyProxy.Persistent = false;
        slot.DestroyWhenDestroyed(destroyProxy, false, true);

        ActiveHandler?.CloseContextMenu();
    }

    /// <summary>
    /// Toggles the vibes content: it destroys the child slot when present, or otherwise adds the
    /// slot and loads the inventory item into it in the background.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void ToggleVibes(IButton button, ButtonEventData eventData)
    {
        if (AreVibesActive)
        {
            Slot.FindChild(VIBES_ROOT_NAME).Destroy();
            return;
        }
        else
        {
            // The slot is added at once, so AreVibesActive is already true while the content
            // loads.
            var vibesRoot = Slot.AddSlot(VIBES_ROOT_NAME);
            StartTask(async () =>
            {
                await vibesRoot.LoadObjectAsync(
                    Engine.PlatformProfile.GetInventoryItemUri("AprilFools/Vibes"), 
                    null, null, true, true);
                // The name is set again after loading so later FindChild lookups by
                // VIBES_ROOT_NAME still match if the load renamed the slot.
                vibesRoot.Name = VIBES_ROOT_NAME;
            });
        }

        ActiveHandler?.CloseContextMenu();
    }

    /// <summary>
    /// Plays the loaded burst effect at a point; it does nothing unless vibes are active and a
    /// child named CREATIVE_BURST exists.
    /// </summary>
    private void CreativeBurst(float3 point)
    {
        if (!AreVibesActive) return;

        var burst = Slot.FindChild(VIBES_ROOT_NAME)?.FindChildInHierarchy("CREATIVE_BURST");
        if (burst == null) return;

        // Moves the burst to the given world point before triggering it.
        burst.GlobalPosition = point;
        var emitter = burst.GetComponentInChildren<ParticleEmitter>();
        var player = burst.GetComponentInChildren<AudioClipPlayer>();

        if (emitter != null)
        {
            emitter.Enabled = true;
            // The emitter runs for 5 updates and then turns itself off, which gives a short burst.
            RunInUpdates(5, () => { emitter.Enabled = false; });
        }
        if (player != null)
        {
            // Randomises playback speed between 0.9 and 1.1 so repeated bursts sound different.
            player.Speed = RandomX.Range(0.9f, 1.1f);
            player.Play();
        }
    }

    /// <summary>
    /// Spawns a driver node for the global reference's value type, targeting the proxy's value
    /// element; EnsureProxy supplies the proxy.
    /// </summary>
    private IDrive DriveGlobalRef(ProtoFluxGlobalRefProxy globalRefProxy)
    {
        IGlobalValueProxy proxy = globalRefProxy.EnsureProxy();
        var nodeType = ProtoFluxHelper.GetDriverNode(proxy.ValueType);

        return (IDrive)SpawnNode(nodeType, n =>
        {
            ((IDrive)n).TrySetRootTarget(proxy.ValueElement);
        });
    }

    /// <summary>
    /// Spawns a write node for the global value's type and assigns the proxy directly to its
    /// GlobalProxy.
    /// </summary>
    private IGlobalRefWrite WriteGlobalRef(ProtoFluxGlobalRefProxy globalRefProxy)
    {
        IGlobalValueProxy proxy = globalRefProxy.EnsureProxy();

        Type nodeType = ProtoFluxHelper.GetGlobalRefWriteNode(proxy.ValueType);
        IGlobalRefWrite write = (IGlobalRefWrite)SpawnNode(nodeType);
        write.GlobalProxy = proxy;

        return write;
    }

    /// <summary>
    /// Menu callback that spawns a drive node and wires the dragged output into the new node's
    /// input 0.
    /// </summary>
    void OnDriveGlobalRef(IButton button, ButtonEventData eventData, ProtoFluxGlobalRefProxy proxy,
        ProtoFluxOutputProxy output)
    {
        var refInput = ((ProtoFluxNode)DriveGlobalRef(proxy)).GetInput(0);
        refInput.Target = output.NodeOutput.Target;
    }

    void OnWriteGlobalRef(IButton button, ButtonEventData eventData, ProtoFluxGlobalRefProxy proxy,
        ProtoFluxOutputProxy output)
    {
        var refInput = ((ProtoFluxNode)WriteGlobalRef(proxy)).GetInput(0);
        refInput.Target = output.NodeOutput.Target;
    }

    /// <summary>
    /// Spawns the drive node that matches the target: a global reference uses its proxy's value
    /// type, a sync ref uses its target type and a field uses its value type. Any other element
    /// spawns nothing, and the menu still closes.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void OnCreateDrive(IButton button, ButtonEventData eventData, IWorldElement target)
    {
        switch (target)
        {
            case ProtoFluxGlobalRefProxy proxy:
            {
                DriveGlobalRef(proxy);
                break;
            }
            // ISyncRef is matched before IField, so an element that is both is driven through its
            // target type.
            case ISyncRef syncRef:
            {
                var type = ProtoFluxHelper.GetDriverNode(syncRef.TargetType);
                SpawnNode(type, n =>
                {
                    ((IDrive)n).TrySetRootTarget(syncRef);
                });
                break;
            }
            case IField field:
            {
                var type = ProtoFluxHelper.GetDriverNode(field.ValueType);
                SpawnNode(type, n =>
                {
                    ((IDrive)n).TrySetRootTarget(field);
                });
                break;
            }
        }

        ActiveHandler?.CloseContextMenu();
    }

    /// <summary>
    /// Only a global reference proxy produces a write node; any other target just closes the menu.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void OnCreateWrite(IButton button, ButtonEventData eventData, IWorldElement target)
    {
        if (target is ProtoFluxGlobalRefProxy proxy)
        {
            WriteGlobalRef(proxy);
        }

        ActiveHandler?.CloseContextMenu();
    }

    /// <summary>
    /// This and the next two handlers differ only in the node selector passed to CreateStorageNode.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void OnCreateLocal(IButton button, ButtonEventData eventData, ProtoFluxReferenceProxy referenceProxy)
    {
        CreateStorageNode(referenceProxy, t => ProtoFluxHelper.GetLocalNode(t));

        ActiveHandler?.CloseContextMenu();
    }

    [SyncMethod(typeof(Delegate), null)]
    void OnCreateStore(IButton button, ButtonEventData eventData, ProtoFluxReferenceProxy referenceProxy)
    {
        CreateStorageNode(referenceProxy, t => ProtoFluxHelper.GetStoreNode(t));

        ActiveHandler?.CloseContextMenu();
    }

    [SyncMethod(typeof(Delegate), null)]
    void OnCreateDataModelStore(IButton button, ButtonEventData eventData, ProtoFluxReferenceProxy referenceProxy)
    {
        CreateStorageNode(referenceProxy, t => ProtoFluxHelper.GetDataModelStoreNode(t));

        ActiveHandler?.CloseContextMenu();
    }

    /// <summary>
    /// A selector that returns null means no storage node of that kind exists for the stored type,
    /// so the menu item is not offered.
    /// </summary>
    private bool IsValidStorageNode(ProtoFluxReferenceProxy referenceProxy,
        Func<Type, Type> nodeSelector)
    {
        return nodeSelector(GetStorageType(referenceProxy)) != null;
    }

    /// <summary>
    /// The stored type is the last generic argument of the reference's target type; for
    /// IVariable&lt;A, B&gt; it is B.
    /// </summary>
    private Type GetStorageType(ProtoFluxReferenceProxy referenceProxy)
    {
        return referenceProxy.NodeReference.Target.TargetType.GetGenericArguments().Last();
    }

    /// <summary>
    /// Spawns the storage node and connects the reference to it once the node has been built.
    /// </summary>
    private void CreateStorageNode(ProtoFluxReferenceProxy referenceProxy,
        Func<Type, Type> nodeSelector)
    {
        var storageType = GetStorageType(referenceProxy);
        Type nodeType = nodeSelector(storageType);
        var node = SpawnNode(nodeType);

        StartTask(async () =>
        {
            // Checks once per update; the reference is connected only after the node reports
            // IsBuilt, and the wait stops if the node is removed first.
            while (!node.IsRemoved && !node.IsBuilt)
            {
                await default(NextUpdate);
            }

            if (node.IsRemoved) return;

            // Connected only after the build has finished, and skipped when the node was removed.
            referenceProxy.Node.Target.TryConnectReference(referenceProxy.NodeReference.Target, node, true);
        });
    }

    /// <summary>
    /// Spawns the source node that matches the target: a UserRef gets the UserRefSource binding, a
    /// sync ref gets the reference source for its target type, and a value gets the source node for
    /// its value type. Any other element spawns nothing.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void OnCreateSource(IButton button, ButtonEventData eventData, IWorldElement target)
    {
        switch (target)
        {
            // UserRef is matched first, so it gets its dedicated binding instead of the general
            // ISyncRef handling.
            case UserRef user:
            {
                SpawnNode(ProtoFluxHelper.GetBindingForNode(typeof(UserRefSource)), n =>
                {
                    ((ISource)n).TrySetRootSource(user);
                });
                break;
            }
            case ISyncRef syncRef:
            {
                var type = ProtoFluxHelper.ReferenceSource.MakeGenericType(syncRef.TargetType);
                SpawnNode(type, n =>
                {
                    ((ISource)n).TrySetRootSource(syncRef);
                });
                break;
            }
            case IValue value:
            {
                var type = ProtoFluxHelper.GetSourceNode(value.ValueType);
                SpawnNode(type, n =>
                {
                    ((ISource)n).TrySetRootSource(value);
                });
                break;
            }
        }

        ActiveHandler?.CloseContextMenu();
    }

    /// <summary>
    /// Looks up the source node by the element's runtime type and sets the element itself as the
    /// root source.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void OnCreateReference(IButton button, ButtonEventData eventData, IWorldElement target)
    {
        var sourceType = ProtoFluxHelper.GetSourceNode(target.GetType());
        SpawnNode(sourceType, n =>
        {
            ((ISource)n).TrySetRootSource(target);
        });

        ActiveHandler?.CloseContextMenu();
    }

    /// <summary>
    /// Builds a proxy node for a delegate by choosing a base proxy type from the return type, then
    /// resolving a variant named by which parameters are unmanaged. It then attaches a
    /// GlobalDelegate wrapping the delegate and assigns it to the node's first global reference.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    void OnCreateDelegateProxy(IButton button, ButtonEventData eventData, Delegate target)
    {
        var method = target.GetMethodInfo();

        var parameters = method.GetParameters();
        // Only delegates with up to 8 parameters are supported; the one-bit-per-parameter mask is
        // built from this count.
        if (parameters.Length > 8)
            throw new NotSupportedException("Methods with more than 8 parameters are not supported");

        var returnType = method.ReturnType;

        Type baseType;
        // The return type chooses the family: void gives a sync method, Task gives an async method
        // with no result, Task<T> gives an async function on T, and any other type gives a sync
        // function. Unmanaged result types use the Value variants, and all others use the Object
        // variants.
        if (returnType == typeof(void))
            baseType = typeof(SyncMethodProxy);
        else if (returnType == typeof(Task))
        {
            baseType = typeof(AsyncMethodProxy);
            returnType = typeof(void);
        }
        else if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
        {
            var arg = returnType.GetGenericArguments()[0];
            // The Task's result type becomes the function's return type used below.
            baseType = arg.IsUnmanaged() ? typeof(AsyncValueFunctionProxy<>) : typeof(AsyncObjectFunctionProxy<>);
            returnType = arg;
        }
        else
            baseType = returnType.IsUnmanaged() ? typeof(SyncValueFunctionProxy<>) : typeof(SyncObjectFunctionProxy<>);

        if (parameters.Length > 0)
        {
            // Builds a mask with one bit per parameter, set when that parameter's type is not
            // unmanaged.
            var mask = 0;
            for (var i = 0; i < parameters.Length; i++)
            {
                // For parameters (int, string, float), only bit 1 is set, so the mask is 2, which
                // formats as 0002.
                if (!parameters[i].ParameterType.IsUnmanaged()) mask |= 1 << i;
            }

            var genericParams = new List<Type>(parameters.Select(p => p.ParameterType));
            if (returnType != typeof(void))
                genericParams.Add(returnType);

            var nodeBaseType = baseType;
            var trimmedBase = nodeBaseType.FullName;
            var idx = trimmedBase.IndexOf('`');
            if (idx >= 0)
                trimmedBase = trimmedBase.Substring(0, idx);
            // Continuing the example with an int return, "...SyncValueFunctionProxy" becomes
            // "...SyncValueFunctionProxy_0002`4": the mask in four hex digits plus the generic
            // arity, which is 3 parameters and 1 return type.
            var typeName = trimmedBase.Replace("Proxy", $"Proxy_{mask:X4}`{genericParams.Count}");

            // The variant is found by name; when no such type exists, an exception reports the
            // mask, base type and name that were tried.
            baseType = Type.GetType(typeName);
            if (baseType == null)
                throw new InvalidOperationException($"Proxy node not found for parameter mask: {mask:X4}\n" +
                    $"BaseType: {nodeBaseType}, \nReturn Type: {returnType}\n" +
                    $"FullName: {typeName}");

            // The variant is closed over the parameter types followed by the return type, if there
            // is one.
            baseType = baseType.MakeGenericType(genericParams.ToArray());
        }
        else if (baseType.IsGenericType)
        {
            // With no parameters, only the generic function bases need closing, over the return
            // type alone.
            baseType = baseType.MakeGenericType(returnType);
        }

        // The spawned node is the binding for the proxy type, not the proxy type itself.
        var nodeType = ProtoFluxHelper.GetBindingForNode(baseType);
        var node = SpawnNode(nodeType);

        // The closed proxy type reports its delegate type through a public static DelegateType
        // property, which may be inherited and is read here through reflection.
        var delegateType = (Type)baseType
            .GetProperty("DelegateType", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
            .GetValue(null);

        if (delegateType == null) throw new NullReferenceException("Could not determine delegate type");

        // The GlobalDelegate is attached to the node's own slot, so the wrapped delegate sits with
        // the node and is referenced through global ref 0.
        var proxyWrapperType = typeof(GlobalDelegate<>).MakeGenericType(delegateType);
        var proxyWrapper = (IGlobalValueProxy)node.Slot.AttachComponent(proxyWrapperType);
        proxyWrapper.TrySetValue(target);
        node.GetGlobalRef(0).TrySet(proxyWrapper);

        ActiveHandler?.CloseContextMenu();
    }

    /// <summary>
    /// Called by the node browser; it applies the chosen type to every active ProtoFluxTool of the
    /// user who made the choice.
    /// </summary>
    [SyncMethod(typeof(ComponentSelectionHandler), [])]
    static void OnNodeTypeSelected(ComponentSelector selector, Type type)
    {
        foreach (var tool in selector.LocalUser.GetActiveTools())
        {
            if (tool is ProtoFluxTool protoTool)
            {
                protoTool.SpawnNodeType.Value = type;
            }
        }
    }

    #endregion

    #region CONTEXT_MENU_SELECTORS

    /// <summary>
    /// Filters the browser to types that can be assigned to ProtoFluxNode.
    /// </summary>
    [SyncMethod(typeof(Predicate<Type>), [])]
    static bool IsNodeComponent(Type type)
    {
        return typeof(ProtoFluxNode).IsAssignableFrom(type);
    }

    /// <summary>
    /// For a generic parameter constrained to an ExecutionContext type, this suggests
    /// FenrefenEngineContext by its full name; any other parameter gets null.
    /// </summary>
    [SyncMethod(typeof(GenericArgumentPrefiller), [])]
    static string PrefillGenericArgument(Type genericType, Type argument)
    {
        // Checks each constraint, so a parameter with several constraints matches when any one of
        // them is an ExecutionContext type.
        if (argument.GetGenericParameterConstraints()
            .Any(t => typeof(ExecutionContext).IsAssignableFrom(t)))
        {
            return typeof(FenrefenEngineContext).Namespace + "." + nameof(FenrefenEngineContext);
        }

        return null;
    }

    #endregion

    #region CUT_WIRE_CONFIG

    /// <summary>
    /// Always clears the IsSelected flags; the list itself is emptied only when clearList is true.
    /// </summary>
    private void ClearSelection(bool clearList = true)
    {
        foreach (var v in _selectedNodes)
        {
            if (v != null) v.IsSelected.Value = false;
        }

        if (clearList)
        {
            _selectedNodes.Clear();
        }
    }

    /// <summary>
    /// Sets IsSelected on every listed visual and skips null entries.
    /// </summary>
    private void MarkSelection()
    {
        foreach (var v in _selectedNodes)
        {
            if (v != null) v.IsSelected.Value = true;
        }
    }

    /// <summary>
    /// Finds the nearest proxy of type P. In VR it searches node canvases near the tip first; if
    /// that finds nothing within MaxConnectDistance, or outside VR, it looks on the node canvas
    /// under the laser. It returns null when neither search succeeds.
    /// </summary>
    private P FindProxy<P>() where P : class
    {
        // A canvas being grabbed, or one whose parent is being grabbed, is skipped so a moving
        // node cannot take part in a connection.
        static bool IsGrabbed(Slot slot) => slot.GetComponentInParents<Grabbable>()?.IsGrabbed ?? false;

        // The VR search covers everything within 0.05 around the tip, not just what the laser
        // hits.
        if (InputInterface.VR_Active)
        {
            var colliders = Pool.BorrowList<ICollider>();
            // Only colliders on slots that have a ProtoFluxNodeVisual are collected.
            Physics.SphereOverlap(Tip, 0.05f, colliders,
                c => c.Slot.GetComponent<ProtoFluxNodeVisual>() != null);

            var best = new DistanceResult<P>();
            foreach (var collider in colliders)
            {
                var canvas = collider.Slot.GetComponent<Canvas>();

                if (canvas != null && !IsGrabbed(canvas.Slot))
                {
                    var localPos = canvas.Slot.GlobalPointToLocal(Tip);
                    var n = canvas.FindNearest<P>(localPos.xy);
                    if (n.value != null)
                    {
                        // Keeps the candidate with the smallest distance across all nearby
                        // canvases.
                        if (best.value == null || best.distance > n.distance)
                        {
                            best = n;
                        }
                    }
                }
            }
            Pool.Return(ref colliders);

            // Even the best candidate is rejected beyond MaxConnectDistance, and the search then
            // falls through to the laser check.
            if (best.value != null && best.distance <= (float)MaxConnectDistance)
            {
                return best.value;
            }
        }

        // The laser check runs when VR is off, or when the VR search found nothing within range.
        var hit = GetHit();
        var hoveredCanvas = hit?.Collider.Slot.GetComponent<Canvas>();

        if (hoveredCanvas != null &&
            hoveredCanvas.Slot.GetComponent<ProtoFluxNodeVisual>() != null)
        {
            // A grabbed node under the laser yields no proxy at all, and no other canvas is
            // searched.
            if (IsGrabbed(hoveredCanvas.Slot))
            {
                return null;
            }

            // The laser hit point is converted into the canvas's local plane, and only its xy is
            // used to find the nearest element.
            var canvasLocal = hoveredCanvas.Slot.GlobalPointToLocal(hit.Value.Point);
            var best = hoveredCanvas.FindNearest<P>(canvasLocal.xy);
            if (best.value != null && best.distance <= (float)MaxConnectDistance)
            {
                return best.value;
            }
        }

        return null;
    }

    #endregion
}
