/*
 * Builds a grabbable 3D panel that has a blurred backing plate, a side handle, a header with title
 * text and a row of title buttons. OnAttach creates the child slots and calls SpawnHeader, and
 * both store the meshes, colliders and position fields they create in drive and sync references.
 * Each title button is a TitleButton entry in _titleButtons with its own slot under the header. A
 * touch on that slot reaches HeaderButtonTouched, which finds the matching entry and calls its
 * Pressed delegate. The close, pin and userspace-transfer buttons wrap OnClose, OnParent and
 * OnUserspaceTransfer, and OnLoading upgrades data saved under older type versions.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Hidden")]
[OldTypeHash(1476022505959552200L)]
public class LegacyPanel : 
  LegacyUIElement, 
  IUIContainer,
  IObjectRoot, 
  IComponent, 
  IComponentBase, 
  IDestroyable, 
  IWorker, 
  IWorldElement, 
  IUpdatable, 
  IChangeable, 
  IAudioUpdatable, 
  IInitializable, 
  ILinkable, 
  IUIInterface
{
  /// <summary>
  /// Passed to every SlotMeshes.AttachMesh call here, and written to all child MeshRenderers when
  /// data older than version 2 is loaded.
  /// </summary>
  public const int DEFAULT_SORTING_ORDER = -32000;
  public readonly Sync<bool> ShowHeader;
  public readonly Sync<bool> ShowHandle;
  [DefaultValue(0.05f)]
  public readonly Sync<float> Padding;
  [DefaultValue(0.01f)]
  public readonly Sync<float> ZPadding;
  [DefaultValue(0.02f)]
  public readonly Sync<float> Thickness;
  public readonly SyncRefList<IBounded> WhiteList;
  [OldName("ExcludeList")]
  public readonly SyncRefList<IBounded> BlackList;
  public readonly Sync<colorX> Color_Field;
  /// <summary>
  /// Ordinary delegates set by AddUserspaceTransferButton and read by OnUserspaceTransfer; they are
  /// not sync fields.
  /// </summary>
  public Action<Slot> OnTransferToWorld;
  public Action<Slot> OnTransferBackToUserspace;
  /// <summary>
  /// These drive references are filled in by OnAttach, SpawnHeader and SetupButton, and they point
  /// at the meshes, positions and collider sizes those methods create.
  /// </summary>
  protected readonly DriveRef<PBS_RimMetallic> _material;
  protected readonly DriveRef<BevelPlaneMesh> _panelMesh;
  protected readonly FieldDrive<float3> _panelPos;
  protected readonly FieldDrive<bool> _handleActive;
  protected readonly FieldDrive<bool> _headerActive;
  protected readonly DriveRef<BevelStripeMesh> _handleMesh;
  protected readonly FieldDrive<float3> _handlePos;
  protected readonly FieldDrive<float3> _handleColliderSize;
  protected readonly DriveRef<BevelStripeMesh> _headerTitleMesh;
  protected readonly DriveRef<BevelStripeMesh> _headerButtonMesh;
  protected readonly FieldDrive<float3> _headerCollider;
  protected readonly FieldDrive<float3> _headerPos;
  protected readonly FieldDrive<float3> _headerTitlePos;
  protected readonly Sync<string> _title;
  protected readonly SyncRef<TextRenderer> _titleText;
  protected readonly Sync<bool> _indicatePrivate;
  protected readonly FieldDrive<float3> _titlePos;
  protected readonly FieldDrive<float2> _titleBounds;
  protected readonly SyncRef<Slot> _contentSlot;
  protected readonly SyncRef<Slot> _headerRoot;
  protected readonly SyncRef<Slot> _handleAnchorPoint;
  protected readonly FieldDrive<float3> _handleAnchorPointPosition;
  /// <summary>
  /// Set to the local user when the panel leaves userspace; in any other world a transfer back only
  /// goes ahead if this still equals the local user.
  /// </summary>
  protected readonly UserRef _userspaceOwner;
  protected readonly SyncList<LegacyPanel.TitleButton> _titleButtons;
  /// <summary>
  /// Set while a pointer hovers an enabled button and cleared when that hover ends;
  /// HeaderButtonTouched uses it so haptics fire once per new highlight.
  /// </summary>
  protected readonly SyncRef<LegacyPanel.TitleButton> _highlightedButton;
  protected readonly SyncRef<LegacyPanel.TitleButton> _pinButton;
  /// <summary>
  /// Starts empty, so UI_Center falls back to the slot position and UI_Size to zero until a valid
  /// box is stored here.
  /// </summary>
  private BoundingBox _lastBounds = BoundingBox.Empty();
  private Predicate<IBounded> _boundedFilter;
  /// <summary>
  /// When set, OnClose calls this instead of destroying the panel's slot.
  /// </summary>
  public readonly SyncDelegate<Action<LegacyPanel>> CloseOverride;

  /// <summary>
  /// Compared in OnLoading against the version the saved data was written with.
  /// </summary>
  public override int Version => 2;

  public IField<string> ContainerTitle => this.TitleField;

  public colorX Color
  {
    get => this.Color_Field.Value;
    set => this.Color_Field.Value = value;
  }

  public Slot ContentSlot => this._contentSlot.Target;

  public Slot HandleAnchorPoint => this._handleAnchorPoint.Target;

  public string Title
  {
    get => this._title.Value;
    set => this._title.Value = value;
  }

  public IField<string> TitleField => this._title;

  public bool IndicatePrivate
  {
    get => this._indicatePrivate.Value;
    set => this._indicatePrivate.Value = value;
  }

  public float3 UI_FacingDirection => this.Slot.Backward;

  public float3 UI_UpDirection => this.Slot.Up;

  /// <summary>
  /// Turns the center of the local bounds into a world-space point.
  /// </summary>
  public float3 UI_Center => !this._lastBounds.IsValid ? this.Slot.GlobalPosition : this.Slot.LocalPointToGlobal(this._lastBounds.Center);

  /// <summary>
  /// The computed bounds' width and height at the panel's global scale; zero before any bounds.
  /// </summary>
  public float2 UI_Size => !this._lastBounds.IsValid ? float2.Zero : (this._lastBounds.Size * this.Slot.GlobalScale).xy;

  /// <summary>
  /// Inserts at index 0, so the newest button comes first in the list. For example, AddCloseButton
  /// followed by AddParentButton leaves pin at 0 and close at 1.
  /// </summary>
  public LegacyPanel.TitleButton AddButton(
    colorX color,
    Uri iconTexture,
    colorX iconColor,
    Action<LegacyPanel.TitleButton> callback)
  {
    return this.InsertButton(0, color, iconTexture, iconColor, callback);
  }

  /// <summary>
  /// SetupButton must run before IconTextureURL and IconColor are set, because those setters go
  /// through the icon texture and material that SetupButton assigns.
  /// </summary>
  public LegacyPanel.TitleButton InsertButton(
    int index,
    colorX color,
    Uri iconTexture,
    colorX iconColor,
    Action<LegacyPanel.TitleButton> callback)
  {
    LegacyPanel.TitleButton button = this._titleButtons.Insert(index);
    this.SetupButton(button);
    button.ItemColor.Value = color;
    button.IconTextureURL = iconTexture;
    button.IconColor = iconColor;
    button.Pressed.Target = callback;
    return button;
  }

  /// <summary>
  /// Needs the header from SpawnHeader, since the button slot goes under _headerRoot and shares the
  /// header's single _headerButtonMesh. Each button gets its own material, collider and icon quad,
  /// and its TouchEventRelay sends touches to HeaderButtonTouched.
  /// </summary>
  private void SetupButton(LegacyPanel.TitleButton button)
  {
    Slot subButton = this._headerRoot.Target.AddSlot("Button");
    Slot parent = subButton.AddSlot("Icon");
    button._itemRoot.Target = subButton;
    button._position.Target = subButton.Position_Field;
    button._material.Target = subButton.AttachComponent<PBS_RimMetallic>();
    BoxCollider collider = subButton.AttachComponent<BoxCollider>();
    TouchEventRelay touchRelay = subButton.AttachComponent<TouchEventRelay>();
    button._colliderSize.Target = collider.Size;
    touchRelay.Touched.Target = new TouchEvent(this.HeaderButtonTouched);
    SlotMeshes.AttachMesh(subButton, (IAssetProvider<Mesh>) this._headerButtonMesh.Target, (IAssetProvider<Material>) button._material.Target, DEFAULT_SORTING_ORDER);
    AttachedModel<QuadMesh, UnlitMaterial> attachedModel = SlotMeshes.AttachMesh<QuadMesh, UnlitMaterial>(parent, false, DEFAULT_SORTING_ORDER);
    button._iconMaterial.Target = attachedModel.material;
    button._iconOffset.Target = parent.Position_Field;
    button._iconSize.Target = attachedModel.mesh.Size;
    button._iconTexture.Target = parent.AttachComponent<StaticTexture2D>();
    attachedModel.material.BlendMode.Value = BlendMode.Alpha;
    attachedModel.material.Texture.Target = button._iconTexture.Target;
    // Negative depth offsets draw the icon slightly in front of the button mesh it sits on.
    attachedModel.material.OffsetFactor.Value = -1f;
    attachedModel.material.OffsetUnits.Value = -1f;
  }

  public void RemoveButton(int index)
  {
    // The button's slot is destroyed before the entry is removed; the null check covers a root
    // that is already gone.
    this._titleButtons[index]._itemRoot.Target?.Destroy();
    this._titleButtons.RemoveAt(index);
  }

  public void ClearButtons()
  {
    // Removes from the end so the remaining indices stay valid on each pass.
    while (this._titleButtons.Count > 0)
      this.RemoveButton(this._titleButtons.Count - 1);
  }

  /// <summary>
  /// Compares by reference, so only the listed objects are rejected; an empty BlackList accepts
  /// everything.
  /// </summary>
  private bool AcceptBounded(IBounded bounded)
  {
    for (int index = 0; index < this.BlackList.Count; ++index)
    {
      if (this.BlackList[index] == bounded)
        return false;
    }
    return true;
  }

  protected override void OnAwake()
  {
    base.OnAwake();
    // Default is half-transparent white, with the header and handle shown.
    this.Color = new colorX(1f, 1f, 1f, 0.5f, ColorProfile.sRGB);
    this.ShowHeader.Value = true;
    this.ShowHandle.Value = true;
    this._boundedFilter = new Predicate<IBounded>(this.AcceptBounded);
    // Any change of active user root marks the component dirty. OnDestroy removes this handler,
    // and delegate equality over the same target and method lets that removal match.
    this.Slot.ActiveUserRootChanged += new SlotEvent(this.Slot_ActiveUserRootChanged);
  }

  private void Slot_ActiveUserRootChanged(Slot slot) => this.MarkChangeDirty();

  protected override void OnDestroy()
  {
    base.OnDestroy();
    this.Slot.ActiveUserRootChanged -= new SlotEvent(this.Slot_ActiveUserRootChanged);
  }

  protected override void OnAttach()
  {
    // The root gets a scalable Grabbable, so the whole panel can be picked up and resized.
    this.Slot.AttachComponent<Grabbable>().Scalable.Value = true;
    Slot panelSlot = this.Slot.AddSlot("Panel");
    Slot handleSlot = this.Slot.AddSlot("Handle");
    Slot contentSlot = this.Slot.AddSlot("Content");
    Slot anchorPoint = this.Slot.AddSlot("HandleAnchor");
    this._handleActive.Target = handleSlot.ActiveSelf_Field;
    handleSlot.LocalRotation = floatQ.Euler(0.0f, 0.0f, 90f);
    AttachedModel<BevelPlaneMesh, PBS_RimMetallic> attachedModel = SlotMeshes.AttachMesh<BevelPlaneMesh, PBS_RimMetallic>(panelSlot, false, DEFAULT_SORTING_ORDER);
    // The panel slot renders the same plate mesh twice: once with the rim metallic material, and
    // once with a blur material that does not write depth, draws front faces only and refracts.
    BlurMaterial asset = SlotMeshes.AttachMesh<BlurMaterial>(panelSlot, (IAssetProvider<Mesh>) attachedModel.mesh, false, DEFAULT_SORTING_ORDER);
    asset.ZWrite.Value = ZWrite.Off;
    asset.Sidedness.Value = Sidedness.Front;
    asset.Refract.Value = true;
    attachedModel.mesh.HighPriorityIntegration.Value = true;
    this._panelMesh.Target = attachedModel.mesh;
    this._material.Target = attachedModel.material;
    this._panelPos.Target = panelSlot.Position_Field;
    // The handle reuses the panel's material and also gets its own blur renderer on the stripe
    // mesh.
    BevelStripeMesh handleMesh = SlotMeshes.AttachMesh<BevelStripeMesh>(handleSlot, (IAssetProvider<Material>) attachedModel.material, false, DEFAULT_SORTING_ORDER);
    SlotMeshes.AttachMesh(handleSlot, (IAssetProvider<Mesh>) handleMesh, (IAssetProvider<Material>) asset, DEFAULT_SORTING_ORDER);
    this._handleMesh.Target = handleMesh;
    this._handlePos.Target = handleSlot.Position_Field;
    BoxCollider component = handleSlot.AttachComponent<BoxCollider>();
    this._handleColliderSize.Target = component.Size;
    this._contentSlot.Target = contentSlot;
    this._handleAnchorPoint.Target = anchorPoint;
    this._handleAnchorPointPosition.Target = anchorPoint.Position_Field;
    // Must come after _material.Target is set, because the title mesh renders with that material.
    this.SpawnHeader();
  }

  private void SpawnHeader()
  {
    Slot headerSlot = this.Slot.AddSlot("Header");
    Slot titleMeshSlot = headerSlot.AddSlot("Title Mesh");
    BevelStripeMesh titleMesh = SlotMeshes.AttachMesh<BevelStripeMesh>(titleMeshSlot, (IAssetProvider<Material>) this._material.Target, false, DEFAULT_SORTING_ORDER);
    BevelStripeMesh component = headerSlot.AttachComponent<BevelStripeMesh>();
    BoxCollider headerCollider = headerSlot.AttachComponent<BoxCollider>();
    this._headerRoot.Target = headerSlot;
    this._headerActive.Target = headerSlot.ActiveSelf_Field;
    this._headerTitleMesh.Target = titleMesh;
    this._headerPos.Target = headerSlot.Position_Field;
    this._headerTitlePos.Target = titleMeshSlot.Position_Field;
    this._headerButtonMesh.Target = component;
    this._headerCollider.Target = headerCollider.Size;
    Slot slot = headerSlot.AddSlot("Title");
    TextRenderer titleText = slot.AttachComponent<TextRenderer>();
    this._titleText.Target = titleText;
    this._titlePos.Target = slot.Position_Field;
    this._titleBounds.Target = titleText.BoundsSize;
    titleText.AutoSize = true;
    titleText.Bounded.Value = true;
    titleText.Align = Alignment.MiddleLeft;
    titleText.Color.Value = colorX.Black;
  }

  private float ComputeItemsWidth(float height)
  {
    return (float)this._titleButtons.Count * height + MathX.Max(0, this._titleButtons.Count) * (float) this.Thickness;
  }

  /// <summary>
  /// Version 0 data has no header, so one is spawned. Version 1 relinks the active-state drives by
  /// finding the "Handle" and "Header" children by name. Anything below version 2 also resets the
  /// sorting order of every child MeshRenderer.
  /// </summary>
  protected override void OnLoading(DataTreeNode node, LoadControl control)
  {
    base.OnLoading(node, control);
    int typeVersion = control.GetTypeVersion(this.GetType());
    if (typeVersion == 0)
      this.RunSynchronously((Action) (() => this.SpawnHeader()), false);
    else if (typeVersion == 1)
      this.RunSynchronously((Action) (() =>
      {
        this._handleActive.Target = this.Slot.FindChild("Handle")?.ActiveSelf_Field;
        this._headerActive.Target = this.Slot.FindChild("Header")?.ActiveSelf_Field;
      }), false);
    if (typeVersion >= 2)
      return;
    this.RunSynchronously((Action) (() => this.Slot.ForeachComponentInChildren<MeshRenderer>((Action<MeshRenderer>) (m => m.SortingOrder.Value = DEFAULT_SORTING_ORDER), false, false)), false);
  }

  [SyncMethod(typeof (Delegate), null)]
  private void HeaderButtonTouched(ITouchable touchable, in TouchEventInfo eventInfo)
  {
    // Finds the button whose root slot is the touched slot; touches on any other slot are ignored.
    int e = this._titleButtons.FindIndex((Predicate<LegacyPanel.TitleButton>) (i => (IDestroyable) i._itemRoot.Target == (IDestroyable) touchable.Slot));
    if (e < 0)
      return;
    LegacyPanel.TitleButton titleButton = this._titleButtons[e];
    // Begin and Stay both highlight, but the inequality check vibrates only when the highlight
    // moves to this button.
    if ((eventInfo.hover == EventState.Begin || eventInfo.hover == EventState.Stay) && titleButton.Enabled.Value && this._highlightedButton.Target != titleButton)
    {
      HapticHelper.TryVibrateShort(eventInfo.source.Slot, 1.0);
      this._highlightedButton.Target = titleButton;
    }
    if (eventInfo.hover == EventState.End && this._highlightedButton.Target == titleButton)
      this._highlightedButton.Target = null;
    // A press counts only on touch Begin of an enabled button; _lastPress is stamped after the
    // callback runs.
    if (eventInfo.touch != EventState.Begin || !titleButton.Enabled.Value)
      return;
    Action<LegacyPanel.TitleButton> target = titleButton.Pressed.Target;
    if (target != null)
      target(titleButton);
    titleButton._lastPress.SetNow();
    HapticHelper.TryVibrateMedium(eventInfo.source.Slot, 1.0);
  }

  public void AddCloseButton()
  {
    this.AddButton(colorX.Red, OfficialAssets.Common.Icons.Cross, colorX.Black, new Action<LegacyPanel.TitleButton>(this.OnClose));
  }

  public void AddUserspaceTransferButton(Action<Slot> onTransferBack, Action<Slot> onTransferToWorld)
  {
    this.AddButton(colorX.Yellow, OfficialAssets.Common.Icons.Toggle, colorX.Black, new Action<LegacyPanel.TitleButton>(this.OnUserspaceTransfer));
    this.OnTransferBackToUserspace = onTransferBack;
    this.OnTransferToWorld = onTransferToWorld;
  }

  public void AddParentButton()
  {
    // The returned button is kept in _pinButton.
    this._pinButton.Target = this.AddButton(colorX.Orange, OfficialAssets.Common.Icons.Pin, colorX.Black, new Action<LegacyPanel.TitleButton>(this.OnParent));
  }

  [SyncMethod(typeof (Action<LegacyPanel.TitleButton>), new string[] {})]
  private void OnClose(LegacyPanel.TitleButton button)
  {
    // Falls back to destroying the panel's own slot when no override is set.
    Action<LegacyPanel> target = this.CloseOverride.Target;
    if (target != null)
      target(this);
    else
      this.Slot.Destroy();
  }

  [SyncMethod(typeof (Action<LegacyPanel.TitleButton>), new string[] {})]
  private void OnHide(LegacyPanel.TitleButton button) => this.Slot.ActiveSelf = false;

  [SyncMethod(typeof (Action<LegacyPanel.TitleButton>), new string[] {})]
  private void OnParent(LegacyPanel.TitleButton button)
  {
    // Does nothing inside userspace. With no active user root the panel is parented to the local
    // user root; otherwise it moves to LocalUserSpace.
    if (this.World == Userspace.UserspaceWorld)
      return;
    if (this.Slot.ActiveUserRoot == null)
      this.Slot.Parent = LocalUserRoot.Slot;
    else
      this.Slot.Parent = this.LocalUserSpace;
  }

  [SyncMethod(typeof (Action<LegacyPanel.TitleButton>), new string[] {})]
  private void OnUserspaceTransfer(LegacyPanel.TitleButton button)
  {
    // Leaving userspace needs a focused world that can spawn objects, and it records the local
    // user as owner. Going back from a world is allowed only for that owner.
    World targetWorld = this.Engine.WorldManager.FocusedWorld;
    if (this.World == Userspace.UserspaceWorld)
    {
      if (!targetWorld.CanSpawnObjects())
        return;
      this._userspaceOwner.Target = this.LocalUser;
    }
    else if (this._userspaceOwner.Target != this.LocalUser)
      return;
    if (this.World == Userspace.UserspaceWorld)
    {
      // The transfer runs as a global task. The back callback is read before the await and
      // assigned to the LegacyPanel on the returned slot, and then OnTransferToWorld receives that
      // slot.
      this.StartGlobalTask(new Func<Task>(TransferTask));

      async Task TransferTask()
      {
        Action<Slot> backAction = this.OnTransferBackToUserspace;
        Slot transferred = await SlotHelper.TransferToWorld(this.Slot, targetWorld);
        LegacyPanel legacyPanel = transferred.GetComponent<LegacyPanel>();
        if (legacyPanel != null)
          legacyPanel.OnTransferBackToUserspace = backAction;
        Action<Slot> transferToWorld = this.OnTransferToWorld;
        if (transferToWorld != null)
          transferToWorld(transferred);
      }
    }
    else
    {
      // The back callback gets this slot before it is destroyed.
      Action<Slot> backToUserspace = this.OnTransferBackToUserspace;
      if (backToUserspace != null)
        backToUserspace(this.Slot);
      this.Slot.Destroy();
    }
  }

  /// <summary>
  /// Destroys right away and skips CloseOverride.
  /// </summary>
  public void CloseContainer() => this.Slot.Destroy();

  /// <summary>
  /// One header button: its synced color, enabled flag and press callback, plus references to the
  /// slot, materials, icon texture and drives built by SetupButton.
  /// </summary>
  public class TitleButton : SyncObject
  {
    public readonly Sync<colorX> ItemColor;
    public readonly SyncDelegate<Action<LegacyPanel.TitleButton>> Pressed;
    public readonly Sync<bool> Enabled;
    public readonly DriveRef<PBS_RimMetallic> _material;
    public readonly SyncRef<UnlitMaterial> _iconMaterial;
    public readonly SyncRef<StaticTexture2D> _iconTexture;
    public readonly SyncTime _lastPress;
    public readonly CleanupRef<Slot> _itemRoot;
    public readonly FieldDrive<float3> _position;
    public readonly FieldDrive<float3> _colliderSize;
    public readonly FieldDrive<float2> _iconSize;
    public readonly FieldDrive<float3> _iconOffset;

    public UnlitMaterial IconMaterial => this._iconMaterial.Target;

    public Uri IconTextureURL
    {
      // Both accessors need _iconTexture.Target, which SetupButton assigns.
      get => (Uri) this._iconTexture.Target.URL;
      set => this._iconTexture.Target.URL.Value = value;
    }

    public colorX IconColor
    {
      get => this.IconMaterial.TintColor.Value;
      set => this.IconMaterial.TintColor.Value = value;
    }

    protected override void OnAwake()
    {
      base.OnAwake();
      this.Enabled.Value = true;
    }

    /// <summary>
    /// The button's slot is destroyed only when the world allows synchronous changes.
    /// </summary>
    protected override void OnDispose()
    {
      if (this.World.CanMakeSynchronousChanges)
        this._itemRoot.Target?.Destroy();
      base.OnDispose();
    }
  }
}
