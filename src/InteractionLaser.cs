/*
 * Builds and runs one hand's interaction laser. OnAttach creates the laser tube mesh, a cursor
 * quad under a driven "Point" slot, a dimmed direct-cursor quad with a segment line, and a relay
 * touch source whose getters read this component's cached hit state. RunRaycast collects hits
 * filtered by the handler, the local avatar, the active tool and laser modifiers; GetLaserHit
 * packages the chosen hit; SetNewTarget resolves and publishes the interaction target. Laser and
 * cursor settings listeners are registered only while the local user owns the slot, and their
 * changes are applied through RunSynchronously.
 */
using Elements.Core;
using Elements.Quantity;
using FenrefenEngine.CommonAvatar;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace FenrefenEngine
{
	[DefaultUpdateOrder(-900)]
	[Category(new string[] { "Interaction/Handlers" })]
	public partial class InteractionLaser : UserRootComponent
	{
		/// <summary>
		/// Factory for creating cursors that this laser will use
		/// </summary>
		public IInteractionCursorFactory CursorFactory;

		// Custom cursor currently shown; null means no custom cursor, which ShouldUpdateCursor
		// treats as needing a reset when a target offers none.
		public InteractionCursor? CurrentCursor;

		// Result of one laser cast: directHit is what the ray struck first, while the touchable
		// fields are filled only for hits found through a portal.
		private struct LaserHit
		{
			public RaycastHit directHit;
			public float3 touchablePoint;
			public float3 touchableDirection;
			public ITouchable foundTouchable;
		}

		// Alpha given to the direct cursor quad's vertex color in OnAttach.
		public const float DIRECT_CURSOR_ALPHA = 0.25f;
		public const float DIRECT_CURSOR_VISIBILITY_THRESHOLD = 0.01f;
		private enum LaserInteractionTexturePreset
		{
			Empty,
			Interaction,
			Grabbable
		}
		public const float FAR_DISTANCE = 20f;
		// SmoothSpeed and the four SmoothModulate values get defaults in OnAwake and are
		// overwritten from LaserSettings while the local user owns this laser.
		public readonly Sync<float> SmoothSpeed;
		public readonly Sync<float> SmoothModulateStartAngle;
		public readonly Sync<float> SmoothModulateEndAngle;
		public readonly Sync<float> SmoothModulateExp;
		public readonly Sync<float> SmoothModulateMultiplier;
		// Default 0.2, also replaced from LaserSettings.
		public readonly Sync<float> StickThreshold;
		public readonly Sync<bool> ShowInDesktop;
		// Default 0.01; LaserSettings never overwrites it.
		public readonly Sync<float> MaxTouchPenetrationDistance;
		// Set by StickCurrentPoint and nulled by ClearStickPoint; StickPointPosition is expressed
		// in this slot's local space.
		public readonly SyncRef<Slot> StickPointSpace;
		public readonly Sync<float3> StickPointPosition;
		// Assigned once by Setup; LaserActive, Side, ShowLaserToOthers and the grab checks read it
		// directly, so Setup has to run before them.
		protected readonly SyncRef<InteractionHandler> _handler;
		// These three references are always written together by SetNewTarget.
		protected readonly AutoSyncRef<Slot> _lastHit;
		protected readonly AutoSyncRef<IInteractionTarget> _lastInteractionTarget;
		protected readonly AutoSyncRef<ILaserInteractionModifier> _lastInteractionModifier;
		protected readonly Sync<colorX> _hitColor;
		protected readonly Sync<float> _laserTextureSpeed;
		protected readonly SyncRef<RelayTouchSource> _touchSource;
		protected readonly SyncRef<BentTubeMesh> _laserMesh;
		protected readonly SyncRef<OverlayUnlitMaterial> _laserMaterial;
		protected readonly SyncRef<StaticTexture2D> _laserTexture;
		// Each FieldDrive below is pointed at a mesh, material or slot field in OnAttach, so
		// writing its value changes that visual field.
		protected readonly FieldDrive<colorX> _behindLaserTint;
		protected readonly FieldDrive<int> _laserRenderQueue;
		protected readonly FieldDrive<float2> _laserFrontTextureOffset;
		protected readonly FieldDrive<float2> _laserBehindTextureOffset;
		// DirectPoint and ActualPoint drive the bent tube's two target points, letting the mesh
		// bend from the raw hit toward the smoothed point.
		protected readonly FieldDrive<float3> _directPoint;
		protected readonly FieldDrive<float3> _actualPoint;
		protected readonly FieldDrive<colorX> _startColor;
		protected readonly FieldDrive<colorX> _endColor;
		protected readonly SyncRef<Slot> _pointSlot;
		protected readonly FieldDrive<float3> _pointSlotPos;
		protected readonly FieldDrive<bool> _laserVisible;
		protected readonly FieldDrive<bool> _cursorVisible;
		protected readonly SyncRef<Slot> _cursorRoot;
		protected readonly SyncRef<Slot> _cursorImageRoot;
		protected readonly SyncRef<StaticTexture2D> _cursorTexture;
		protected readonly SyncRef<OverlayUnlitMaterial> _cursorMaterial;
		protected readonly FieldDrive<colorX> _cursorFrontTint;
		protected readonly FieldDrive<colorX> _cursorBehindTint;
		protected readonly FieldDrive<int> _cursorRenderQueue;
		protected readonly FieldDrive<floatQ> _cursorOrientation;
		protected readonly Sync<colorX> _cursorTint;
		// Drives the active state of both the direct cursor image and its line, so one value hides
		// or shows both.
		protected readonly Sync<bool> _directCursorVisualsVisible;
		protected readonly FieldDrive<bool> _directCursorActive;
		protected readonly SyncRef<Slot> _directCursorRoot;
		protected readonly SyncRef<Slot> _directCursorImageRoot;
		protected readonly FieldDrive<float3> _directCursorOffset;
		protected readonly FieldDrive<floatQ> _directCursorOrientation;
		protected readonly FieldDrive<float3> _directLineTarget;
		protected readonly SyncRef<SegmentMesh> _directLineMesh;
		protected readonly FieldDrive<colorX> _segmentColorFront;
		protected readonly FieldDrive<colorX> _segmentColorBehind;
		protected readonly FieldDrive<int> _segmentRenderQueue;
		// Stored in the local user root's space (see GlobalCurrentPoint), while the origin and
		// direction below are in this slot's own space.
		private float3 _currentPoint;
		private float3 _currentLocalOrigin;
		private float3 _currentLocalDir;
		private float _currentDistance;
		private float3 _lastInteractionTargetPoint;
		private float _lastDirectHitDistance;
		private float _showOthersActivation;
		private float _showOnInteractionDeactivation;
		private LaserHit _lastLaserHit;
		private bool _lastHitIsSticky;
		private float3 _lastLocalHitPoint;
		// 2 after ResetLaserTimeout, -1 after ClearLaserTimeout.
		private float _laserTimeout;
		// LaserVisible is true whenever this is above zero.
		public float _laserLerp;
		private colorX _currentStartColor;
		private colorX _currentEndColor;
		private Action _updateLaserVisual;
		// Tracks whether the settings listeners are registered, so register and unregister each
		// happen at most once per ownership change.
		private bool _settingRegistered;

		// Builds a description named "Grab" whose cursor depends on whether a grab is in progress.
		public InteractionDescription GetGrabInteractionDescription(bool isGrabbing)
		{
			return new InteractionDescription
			{
				name = "Grab",
				cursor = GetGrabCursor(isGrabbing)
			};
		}

		public InteractionCursor GetGrabCursor(bool isGrabbing)
		{
			// Falls back to the default cursor when there is no factory or the factory returns
			// null.
			return CursorFactory?.Grab(isGrabbing) ?? InteractionCursor.Default;
		}

		public float LocalLaserTimeout => _laserTimeout;

		// True when the user of the slot's active user root is the local user.
		public bool IsLocalUserOwner => Slot.ActiveUserRoot?.ActiveUser == LocalUser;

		// Any missing link in the chain yields false.
		public bool IsOwnerInVR => Slot?.ActiveUserRoot?.ActiveUser?.VR_Active ?? false;

		public InteractionHandler AssociatedTool => _handler.Target;

		public Chirality Side => (Chirality)AssociatedTool.Side;

		public bool LaserActive
		{
			get { return _handler.Target.StreamDriver.IsLaserActive; }
		}

		public bool ShowLaserToOthers => _handler.Target.StreamDriver.ShowLaserToOthers;

		public bool LaserVisible => _laserLerp > 0f;

		public Slot CurrentHit => _lastHit.Target;

		public IInteractionTarget CurrentInteractionTarget => _lastInteractionTarget.Target;

		// The stream driver's target point is local to this slot and is converted to world space
		// here.
		public float3 CurrentActualPoint => Slot.LocalPointToGlobal(_handler.Target.StreamDriver.LaserTargetPoint);

		public float3 LocalCurrentPoint
		{
			get
			{
				return _currentPoint;
			}
			set
			{
				_currentPoint = value;
			}
		}

		public float3 GlobalCurrentPoint => LocalUserRoot.Slot.LocalPointToGlobal(in _currentPoint);

		public float3 LastHitPoint => _lastLaserHit.directHit.Point;

		public float3 LastHitNormal => _lastLaserHit.directHit.Normal;

		public float3 LastInteractionTargetPoint => _lastInteractionTargetPoint;

		public float3 LastOrigin => Slot.LocalPointToGlobal(in _currentLocalOrigin);

		public float3 LastDirection => Slot.LocalDirectionToGlobal(in _currentLocalDir);

		public int LastHitTriangleIndex => _lastLaserHit.directHit.TriangleIndex;

		public RaycastHit LastHit => _lastLaserHit.directHit;

		public TouchSource TouchSource => _touchSource.Target;

		public ITouchable CurrentTouchable => _touchSource.Target.CurrentTouchable;

		// Converts _currentPoint from the user root's space into this slot's space so it can be
		// measured against _currentLocalOrigin, which lives there.
		public float CurrentPointDistance
		{
			get
			{
				float3 point = Slot.SpacePointToLocal(in _currentPoint, LocalUserRoot.Slot);
				return MathX.Distance(in point, in _currentLocalOrigin);
			}
		}

		public Slot PointSlot => _pointSlot.Target;

		// Reads and writes the relay touch source's forced-touch flag.
		public bool Touch { get => _touchSource.Target.LocalForceTouch; set => _touchSource.Target.LocalForceTouch = value; }

		public bool IsTouching => _touchSource.Target.IsForceTouching(CurrentTouchable);

		// Raised on every SetNewTarget call, even when the target is the same slot as before.
		public event Action<Slot> LocalCurrentHitChanged;

		// Binds the laser to its handler; a second call throws instead of rebinding.
		internal void Setup(InteractionHandler tool)
		{
			if (_handler.Target != null)
			{
				throw new Exception("InteractionLaser is already setup!");
			}
			_handler.Target = tool;
		}

		// Sets default tuning values and creates the cursor factory. Settings registration is left
		// to Slot_ActiveUserRootChanged, because ownership is only known once an active user root
		// exists.
		protected override void OnAwake()
		{
			base.OnAwake();
			_updateLaserVisual = UpdateLaserVisual;
			SmoothSpeed.Value = 5f;
			SmoothModulateStartAngle.Value = 2f;
			SmoothModulateEndAngle.Value = 45f;
			SmoothModulateExp.Value = 0.75f;
			SmoothModulateMultiplier.Value = 8f;
			StickThreshold.Value = 0.2f;
			MaxTouchPenetrationDistance.Value = 0.01f;
			CursorFactory = new DefaultInteractionCursorFactory(Cloud);

			CursorFactory.SettingsChanged += OnCursorSettingsChanged;

			this.Slot.ActiveUserRootChanged += Slot_ActiveUserRootChanged;
		}

		// Unregisters settings only if they were registered, then detaches from and disposes the
		// cursor factory.
		protected override void OnDispose()
		{
			base.OnDispose();
			this.Slot.ActiveUserRootChanged -= Slot_ActiveUserRootChanged;
			if (_settingRegistered)
			{
				Settings.UnregisterValueChanges<LaserSettings>(OnSettingsChanged);
				CursorFactory?.UnregisterSettingsListener();
				_settingRegistered = false;
			}
			if (CursorFactory != null)
			{
				CursorFactory.SettingsChanged -= OnCursorSettingsChanged;
				CursorFactory.Dispose();
			}
		}

		// Registers settings listeners when the local user becomes owner and removes them
		// otherwise; the early returns keep repeated events with the same ownership from
		// registering twice.
		private void Slot_ActiveUserRootChanged(Slot slot)
		{
			if (IsLocalUserOwner)
			{
				if (_settingRegistered) return;
				Settings.RegisterValueChanges<LaserSettings>(OnSettingsChanged);
				CursorFactory?.RegisterSettingsListener();
				_settingRegistered = true;
			}
			else
			{
				if (!_settingRegistered) return;
				Settings.UnregisterValueChanges<LaserSettings>(OnSettingsChanged);
				CursorFactory?.UnregisterSettingsListener();
				_settingRegistered = false;
			}
		}


		// Copies LaserSettings into the synced tuning fields inside RunSynchronously, converting
		// each value to float or bool.
		private void OnSettingsChanged(LaserSettings settings)
		{
			RunSynchronously(() =>
			{
				SmoothSpeed.Value = (float)settings.SmoothSpeed;
				SmoothModulateStartAngle.Value = (float)settings.ModulateStartAngle;
				SmoothModulateEndAngle.Value = (float)settings.ModulateEndAngle;
				SmoothModulateExp.Value = (float)settings.ModulateExponent;
				SmoothModulateMultiplier.Value = (float)settings.ModulateSpeedMultiplier;
				StickThreshold.Value = (float)settings.StickThreshold;
				ShowInDesktop.Value = (bool)settings.ShowInDesktop;
			});
		}

#pragma warning disable CS0618 // Type or member is obsolete
		// Builds the visual hierarchy: the laser tube on this slot with its renderer disabled
		// until driven, a "Point" child holding an inactive "Cursor" with an "Image" quad, and a
		// "DirectCursor" child holding an "Image" quad and a "Line" segment mesh.
		protected override void OnAttach()
		{
			base.OnAttach();
			AttachedModel<BentTubeMesh, OverlayUnlitMaterial> attachedModel = SlotMeshes.AttachMesh<BentTubeMesh, OverlayUnlitMaterial>(this.Slot, false);
			attachedModel.mesh.Radius.Value = 0.002f;
			attachedModel.mesh.UpdateOrder = -1000;
			attachedModel.mesh.HighPriorityIntegration.Value = true;
			attachedModel.material.BlendMode.Value = BlendMode.Additive;
			attachedModel.material.UseVertexColors.Value = true;
			attachedModel.material.FrontTintColor.Value = new colorX(1f, 1f, ColorProfile.sRGB);
			// Later replaced by OnChanges, which sets the behind tint according to ownership.
			attachedModel.material.BehindTintColor.Value = new colorX(0.5f, 1f, ColorProfile.sRGB);
			attachedModel.renderer.Enabled = false;
			_laserVisible.Target = attachedModel.renderer.EnabledField;
			_behindLaserTint.Target = attachedModel.material.BehindTintColor;
			_laserRenderQueue.Target = attachedModel.material.RenderQueue;
			_startColor.Target = attachedModel.mesh.StartPointColor;
			_endColor.Target = attachedModel.mesh.EndPointColor;
			StaticTexture2D staticTexture2D = _laserTexture.Target = this.Slot.AttachComponent<StaticTexture2D>();
			// Point filtering keeps the laser texture's pixels sharp when stretched along the
			// tube.
			staticTexture2D.FilterMode.Value = TextureFilterMode.Point;
			attachedModel.material.Texture.Target = staticTexture2D;
			_laserMesh.Target = attachedModel.mesh;
			_laserMaterial.Target = attachedModel.material;
			_laserTexture.Target = staticTexture2D;
			_laserBehindTextureOffset.Target = attachedModel.material.BehindTextureOffset;
			_laserFrontTextureOffset.Target = attachedModel.material.FrontTextureOffset;
			_directPoint.Target = attachedModel.mesh.DirectTargetPoint;
			_actualPoint.Target = attachedModel.mesh.ActualTargetPoint;
			// The relay touch source gets its tip, direction, touch type and touchable from this
			// component's methods, so touch follows the laser's cached state.
			RelayTouchSource touchSource = this.Slot.AttachComponent<RelayTouchSource>();
			touchSource.TipPositionGetter.Target = GetTipPosition;
			touchSource.TipDirectionGetter.Target = GetTipDirection;
			touchSource.TouchTypeGetter.Target = GetTouchType;
			touchSource.TouchableGetter.Target = GetTouchable;
			_touchSource.Target = touchSource;
			_pointSlot.Target = this.Slot.AddSlot("Point");
			_pointSlotPos.Target = _pointSlot.Target.Position_Field;

			float2 quadSize = InteractionCursor.DEFAULT_QUAD_IMAGE_SIZE;
			Slot cursorRoot = _pointSlot.Target.AddSlot("Cursor");
			cursorRoot.ActiveSelf = false;
			_cursorRoot.Target = cursorRoot;
			_cursorVisible.Target = cursorRoot.ActiveSelf_Field;
			_cursorOrientation.Target = cursorRoot.Rotation_Field;
			OverlayUnlitMaterial material = (_cursorMaterial.Target = cursorRoot.AttachComponent<OverlayUnlitMaterial>());
			material.UseVertexColors.Value = true;
			material.FrontTintColor.Value = new colorX(1f, 1f, ColorProfile.sRGB);
			material.BehindTintColor.Value = new colorX(1f, 0.5f, ColorProfile.sRGB);
			material.BlendMode.Value = BlendMode.Alpha;
			_cursorTexture.Target = SlotAssets.AttachTexture(cursorRoot, InteractionCursor.DEFAULT_ICON, true, false, false, false, TextureWrapMode.Clamp);
			material.Texture.Target = _cursorTexture.Target;
			_cursorTexture.Target.FilterMode.Value = TextureFilterMode.Anisotropic;
			_cursorFrontTint.Target = material.FrontTintColor;
			_cursorBehindTint.Target = material.BehindTintColor;
			_cursorRenderQueue.Target = material.RenderQueue;
			Slot cursorImageRoot = cursorRoot.AddSlot("Image");
			SlotMeshes.AttachQuad(cursorImageRoot, quadSize, material);
			_cursorImageRoot.Target = cursorImageRoot;

			Slot directCursorRoot = this.Slot.AddSlot("DirectCursor");
			_directCursorRoot.Target = directCursorRoot;
			_directCursorActive.Target = directCursorRoot.ActiveSelf_Field;
			_directCursorOffset.Target = directCursorRoot.Position_Field;
			_directCursorOrientation.Target = directCursorRoot.Rotation_Field;

			Slot directCursorImageRoot = directCursorRoot.AddSlot("Image");
			_directCursorImageRoot.Target = directCursorImageRoot;
			// Reuses the cursor material, so the direct cursor shows the same texture, dimmed to
			// DIRECT_CURSOR_ALPHA through vertex color.
			SlotMeshes.AttachQuad(directCursorImageRoot, quadSize, material).Color.Value = colorX.White.SetA(DIRECT_CURSOR_ALPHA);
			directCursorRoot.ActiveSelf = false;

			Slot directLine = directCursorRoot.AddSlot("Line");
			OverlayUnlitMaterial lineMaterial = directLine.AttachComponent<OverlayUnlitMaterial>();
			lineMaterial.BlendMode.Value = BlendMode.Alpha;
			_segmentColorFront.Target = lineMaterial.FrontTintColor;
			_segmentColorBehind.Target = lineMaterial.BehindTintColor;
			_segmentRenderQueue.Target = lineMaterial.RenderQueue;
			SegmentMesh segmentMesh = SlotMeshes.AttachMesh<SegmentMesh>(directLine, lineMaterial, false);
			_directLineMesh.Target = segmentMesh;
			_directLineTarget.Target = segmentMesh.PointB;
			// Starts visible; the two DriveFrom calls below tie the image and line activity to
			// this value.
			_directCursorVisualsVisible.Value = true;
			directCursorImageRoot.ActiveSelf_Field.DriveFrom(_directCursorVisualsVisible);
			directLine.ActiveSelf_Field.DriveFrom(_directCursorVisualsVisible);

			// Applies the initial cursor once every referenced slot and material exists.
			UpdateCursor();
		}
#pragma warning restore CS0618 // Type or member is obsolete

		// Cursor settings changes are applied inside RunSynchronously by re-running UpdateCursor.
		private void OnCursorSettingsChanged(CursorSettings setting)
		{
			RunSynchronously(() =>
			{
				UpdateCursor();
			});
		}

		// Stores the current actual point in the given space's local coordinates, so the stick
		// point moves with that slot; space must not be null.
		public void StickCurrentPoint(Slot space)
		{
			StickPointSpace.Target = space;
			StickPointPosition.Value = space.GlobalPointToLocal(CurrentActualPoint);
		}

		// Only the space is cleared; StickPointPosition keeps its last value.
		public void ClearStickPoint()
		{
			StickPointSpace.Target = null;
		}

		[SyncMethod(typeof(Delegate), null)]
		private float3 GetTipPosition(RelayTouchSource source)
		{
			// World-space laser origin, derived from the cached local origin.
			return LastOrigin;
		}

		[SyncMethod(typeof(Delegate), null)]
		private float3 GetTipDirection(RelayTouchSource source)
		{
			return LastDirection;
		}

		[SyncMethod(typeof(Delegate), null)]
		private TouchType GetTouchType(RelayTouchSource source)
		{
			return TouchType.Remote;
		}

		// With the laser inactive it returns null and zeroed outputs. Otherwise directPoint is the
		// current point in world space; a touchable found through a portal supplies its far-side
		// point and exit direction, and if none was found the touchable is resolved from the last
		// hit slot at directPoint. touch is always false here.
		[SyncMethod(typeof(Delegate), null)]
		private ITouchable GetTouchable(RelayTouchSource source, out float3 point, out float3 direction, out float3 directPoint, out bool touch)
		{
			if (!LaserActive)
			{
				point = default(float3);
				direction = default(float3);
				directPoint = default(float3);
				touch = false;
				return null;
			}
			directPoint = LocalUserRoot.Slot.LocalPointToGlobal(in _currentPoint);
			ITouchable result;
			if (_lastLaserHit.foundTouchable != null)
			{
				result = _lastLaserHit.foundTouchable;
				point = _lastLaserHit.touchablePoint;
				direction = _lastLaserHit.touchableDirection;
			}
			else
			{
				result = GetTouchable(_lastHit.Target);
				point = directPoint;
				direction = TouchSource.TipDirection;
			}
			touch = false;
			return result;
		}

		// The owner gets a grey behind tint and high render queues (segment 4000, cursor 4005,
		// laser 4010, so the laser draws last); other users get a black behind tint, which adds
		// nothing under additive blending, and queue -1.
		protected override void OnChanges()
		{
			base.OnChanges();
			bool isLocalUserOwner = IsLocalUserOwner;
			_behindLaserTint.Target.Value = (isLocalUserOwner ? new colorX(0.5f, 1f, ColorProfile.sRGB) : new colorX(0f, 1f, ColorProfile.sRGB));
			_segmentRenderQueue.Target.Value = (isLocalUserOwner ? 4000 : (-1));
			_cursorRenderQueue.Target.Value = (isLocalUserOwner ? 4005 : (-1));
			_laserRenderQueue.Target.Value = (isLocalUserOwner ? 4010 : (-1));
		}

		protected override void OnCommonUpdate() {
			UpdateLaserVisual();
		}

		internal void ResetLaserTimeout()
		{
			// Two, in the same units as any other code that counts _laserTimeout down.
			_laserTimeout = 2f;
		}

		internal void ClearLaserTimeout()
		{
			_laserTimeout = -1f;
		}

		// Hit filtering against a tool is skipped in the userspace world and while the context
		// menu is open; otherwise colliders under the active tool are rejected.
		private ITool GetToolForHitFiltering()
		{
			if (World == Userspace.UserspaceWorld)
				return null;
			if (_handler.Target.IsContextMenuOpen)
				return null;
			return _handler.Target.ActiveTool;
		}

		// Example: description has no cursor and a custom cursor is active gives true; description
		// has cursor A and the current one is A gives false; A versus B gives true; both empty
		// gives false.
		private bool ShouldUpdateCursor(InteractionDescription interactionDescription)
		{
			// Event where interaction target has no cursor but currently has a custom cursor, then we need to update to reset
			if (!interactionDescription.cursor.HasValue && CurrentCursor.HasValue)
			{
				return true;
			}
			// Otherwise if description cursor and current cursor have values, then we check to make sure they're the same
			if (interactionDescription.cursor.HasValue)
			{
				InteractionCursor? interactionCursorOld = CurrentCursor;
				InteractionCursor? interactionCursorNew = interactionDescription.cursor;
				if (interactionCursorOld.HasValue != interactionCursorNew.HasValue)
				{
					return true;
				}
				if (!interactionCursorOld.HasValue)
				{
					return false;
				}
				return interactionCursorOld.GetValueOrDefault() != interactionCursorNew.GetValueOrDefault();
			}
			return false;
		}

		// Scale stretches the texture along its V axis only; speed is stored for the scrolling
		// offset.
		private void UpdateLaserTexture(float scale, float speed, Uri texture)
		{
			_laserTextureSpeed.Value = speed;
			_laserMaterial.Target.TextureScale.Value = new float2(1f, scale);
			_laserTexture.Target.URL.Value = texture;
		}

		// With portal hits, directHit is the first portal surface, the touchable point is the
		// final hit beyond the portals, and the direction is the last portal's exit direction.
		// Without portals only directHit is set, leaving foundTouchable null.
		private LaserHit GetLaserHit(RaycastHit hit, ITouchable touchable, List<RaycastPortalHit> portalHits)
		{
			LaserHit result = default(LaserHit);
			if (portalHits.Count > 0)
			{
				result.directHit = portalHits[0].hit;
				result.foundTouchable = touchable;
				result.touchablePoint = hit.Point;
				result.touchableDirection = portalHits[portalHits.Count - 1].exitDirection;
			}
			else
			{
				result.directHit = hit;
			}
			return result;
		}

		// Objects under a context menu are never ignored. Otherwise a hit is ignored when it sits
		// under an avatar object component attached somewhere other than the local user root slot.
		private bool ShouldSelfIgnoreTarget(Slot slot)
		{
			// context menu is always treated the same as avatar grab so you can actually interact with it properly
			if ((slot.GetComponentInParents<ContextMenu>(null, excludeDisabled: true) != null))
			{
				return false;
			}
			IAvatarObjectComponent followable = slot.GetComponentInParents<IAvatarObjectComponent>(null, excludeDisabled: true);
			if (followable != null && followable.Slot != LocalUserRoot.Slot)
			{
				return true;
			}
			return false;
		}

		// An invalid ray returns at once and leaves the lists unchanged. The handler's
		// AcceptLaserHit filters colliders first; hits behind a portal (depth above 0) are then
		// accepted without further checks, while direct hits are dropped if they are near local
		// avatar objects, under the filtering tool, or rejected by a laser interaction modifier.
		private void RunRaycast(float3 origin, float3 dir, float maxDistance, float selfIgnoreDistance, ITool tool, List<RaycastHit> hits, List<RaycastPortalHit> portalHits)
		{
			if (!PhysicsManager.IsValidRaycast(in origin, in dir, float.MaxValue))
			{
				return;
			}
			Physics.PortalRaycastAll(in origin, in dir, maxDistance, hits, portalHits, (ICollider c, int i) => _handler.Target.AcceptLaserHit(c), delegate (RaycastHit hit, int depth)
			{
				if (depth > 0)
				{
					return true;
				}
				if (hit.Distance < selfIgnoreDistance && hit.Collider.IsUnderLocalUser && ShouldSelfIgnoreTarget(hit.Collider.Slot))
				{
					return false;
				}
				if (tool != null && (hit.Collider.Slot.IsChildOf(tool.Slot)))
				{
					return false;
				}
				ILaserInteractionModifier component = hit.Collider.Slot.GetComponent<ILaserInteractionModifier>();
				return (component == null || component.IsInteractionHit(in hit.Point, in dir));
			});
		}

		// An override target wins over the one resolved from the slot; the modifier is looked up
		// on the chosen target's slot, not on the hit slot.
		public void SetNewTarget(Slot target, IInteractionTarget overrideInteractionTarget = null)
		{
			_lastHit.Target = target;
			_lastInteractionTarget.Target = overrideInteractionTarget ?? GetInteractionTarget(target);
			_lastInteractionModifier.Target = _lastInteractionTarget.Target?.Slot.GetComponent<ILaserInteractionModifier>();
			this.LocalCurrentHitChanged?.Invoke(target);
		}

		// Gathers targets from the slot upward and keeps the highest priority; the strict
		// comparison lets ties keep the first found, which is nearest the slot. Example:
		// priorities 0 on the slot, 5 on its parent and 5 on the grandparent select the parent. A
		// winning grabbable or touchable can still be rejected, giving null.
		private IInteractionTarget GetInteractionTarget(Slot target)
		{
			List<IInteractionTarget> targets = Pool.BorrowList<IInteractionTarget>();
			GetInteractionTargetsInParents(target, targets);
			IInteractionTarget interactionTarget = null;
			for (int i = 0; i < targets.Count; i++)
			{
				IInteractionTarget candidate = targets[i];
				if (interactionTarget == null || candidate.InteractionTargetPriority > interactionTarget.InteractionTargetPriority)
				{
					interactionTarget = candidate;
				}
			}
			if (interactionTarget is IGrabbable grabbable)
			{
				if (target.GetComponent<IGrabBlock>(null, excludeDisabled: true) != null || !IsValidGrabbable(grabbable))
				{
					interactionTarget = null;
				}
			}
			else if (interactionTarget is ITouchable touchable && !touchable.CanTouchInteract(TouchSource))
			{
				interactionTarget = null;
			}
			return interactionTarget;
		}

		// Walks parents until the root or a slot with a SearchBlock, which is checked even when
		// disabled. Once a grab block is seen, grabbables on that slot and every parent above it
		// are excluded.
		private void GetInteractionTargetsInParents(Slot target, List<IInteractionTarget> targets, bool blockGrabbable = false)
		{
			if (target == null || target.IsRootSlot)
			{
				return;
			}
			if (target.GetComponent<IGrabBlock>(null, excludeDisabled: true) != null)
			{
				blockGrabbable = true;
			}
			target.GetComponents(targets, (IInteractionTarget t) => !blockGrabbable || !(t is IGrabbable), excludeDisabled: true);
			if (target.GetComponent<SearchBlock>(null, excludeDisabled: false) == null)
			{
				GetInteractionTargetsInParents(target.Parent, targets, blockGrabbable);
			}
		}

		// Rejects objects already held by this handler's grabber. Otherwise it needs a grabbable
		// or scalable object, grab permission, and an object not limited to physical grabs.
		private bool IsValidGrabbable(IGrabbable grabbable)
		{
			if (grabbable.Grabber == _handler.Target.Grabber)
			{
				return false;
			}
			if (grabbable.CanGrab(_handler.Target.Grabber) || grabbable.Scalable)
			{
				if (!Permissions.Check(this, (GrabbablePermissions p) => p.CanGrab(grabbable)))
				{
					return false;
				}
				if (grabbable.AllowOnlyPhysicalGrab)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		// Nearest enabled grabbable this handler's grabber can take, searched up to a block.
		private IGrabbable GetGrabbable(Slot target)
		{
			if (target == null)
			{
				return null;
			}
			return target.GetComponentInParentsUntilBlock<IGrabbable>((IGrabbable g) => g.Enabled && g.CanGrab(_handler.Target.Grabber));
		}

		private ITouchable GetTouchable(Slot target)
		{
			// The touchable must also accept remote touch, since the laser only touches remotely.
			ITouchable touchable = target?.GetComponentInParentsUntilBlock<ITouchable>((ITouchable t) => t.Enabled && t.CanTouchInteract(TouchSource));
			if (touchable != null && !touchable.CanTouch(TouchType.Remote))
			{
				return null;
			}
			return touchable;
		}

		// When a tool is active its answer is final; otherwise any interaction target, grabbable
		// or touchable counts.
		private bool IsInteractionTarget(Slot target)
		{
			ITool activeTool = _handler.Target?.ActiveTool;
			if (activeTool != null)
			{
				return activeTool.IsInteractionTarget(target);
			}
			if (GetInteractionTarget(target) != null)
			{
				return true;
			}
			if (GetGrabbable(target) != null)
			{
				return true;
			}
			if (GetTouchable(target) != null)
			{
				return true;
			}
			return false;
		}
	}
}
