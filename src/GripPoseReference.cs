/*
 * Keeps a per-hand grip pose for a tool slot, and can draw an optional preview of it that can be
 * grabbed and moved. OnChanges reads HandSide, ShowVisual and DisableSlider, and keeps one child
 * preview slot in step with them through _activeVisual. AutoUpgradeTool runs as a task on the
 * tool: it waits for the tool's bounds, then adds a left and a right GripPoseReference and sets
 * their transforms. ComputeHeuristicsTip works out a tip ray for a tool by trying several sources
 * in a fixed order.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.PhotonDust;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using Renderite.Shared;
namespace FenrefenEngine;

[Category(new string[] { "Interaction" })]
public partial class GripPoseReference : Component
{
	// The LHAND_* and RHAND_* constants are fixed hand-local values; the properties below pick
	// between them with IsLeft.
	public static float3 LHAND_RIGHT_DIR => new float3(0.9863919f, 0.122692f, 0.1094427f);

	public static float3 LHAND_FINGERS_POS => new float3(-0.00429678f, 0.01003122f, 0.07982492f);

	public static float3 LHAND_ROOT_POS => new float3(-0.008603751f, -0.003650152f, -0.04094367f);

	public static floatQ LHAND_FINGERS_ROT => floatQ.Euler(new float3(-6.459f, 2.042f, 0f));

	public static float3 RHAND_RIGHT_DIR => new float3(0.9650669f, -0.2141608f, -0.1509341f);

	public static float3 RHAND_FINGERS_POS => new float3(0.001261473f, 0.004453182f, 0.08136415f);

	public static float3 RHAND_ROOT_POS => new float3(-0.002931527f, -0.01981603f, -0.03262993f);

	public static floatQ RHAND_FINGERS_ROT => floatQ.Euler(new float3(-12.011f, 2.107f, 0f));

	// Selects which constant set applies, and names the preview slot through its ToString value.
	public Sync<Chirality> HandSide;

	protected Sync<float3> _rootPos;

	// AutoUpgradeTool points this at a child "Tip" slot, which it places on the tool slot's
	// transform.
	public SyncRef<Slot> TipReference;

	[NonPersistent]
	public Sync<bool> ShowVisual;

	[NonPersistent]
	public Sync<bool> DisableSlider;

	// Holds the single preview slot that OnChanges builds; its name records the hand side it was
	// built for.
	protected CleanupRef<Slot> _activeVisual;

	public bool IsLeft => HandSide.Value == Chirality.Left;

	// Both the scale and the forward direction come from LocalFingerVector, so a forward direction
	// only exists when that vector is not zero.
	public float LocalScale => LocalFingerVector.Magnitude;

	public float3 LocalRightDirection
	{
		get
		{
			// Any value other than Left, not only Right, uses the right-hand constants.
			if (!IsLeft)
			{
				return RHAND_RIGHT_DIR;
			}
			return LHAND_RIGHT_DIR;
		}
	}

	public float3 LocalForwardDirection => LocalFingerVector.Normalized;

	public float3 LocalFingerStartPosition
	{
		get
		{
			if (!IsLeft)
			{
				return RHAND_FINGERS_POS;
			}
			return LHAND_FINGERS_POS;
		}
	}

	protected override void OnAttach()
	{
		base.OnAttach();
	}

	protected override void OnChanges()
	{
		// When ShowVisual is false, the else branch only destroys the preview; a Slider attached
		// earlier stays on the slot.
		if (ShowVisual.Value)
		{
			string newVisualName = HandSide.Value.ToString();
			// A preview built for the other hand is removed, so switching HandSide rebuilds it
			// under the new name.
			if (_activeVisual.Target != null && _activeVisual.Target.Name != newVisualName)
			{
				_activeVisual.Target.Destroy();
			}
			if (DisableSlider.Value)
			{
				this.Slot.GetComponent<Slider>()?.Destroy();
			}
			// A new preview is built only when the reference is empty, so repeated change events
			// do not stack previews.
			if (_activeVisual.Target == null)
			{
				if (!DisableSlider.Value)
				{
					// The Slider is reused if present and kept out of saves; GrabCheck decides
					// which grabbers it accepts.
					Slider slider = this.Slot.GetComponentOrAttach<Slider>();
					slider.Persistent = false;
					slider.Rotatable.Value = true;
					slider.Scalable.Value = true;
					slider.GrabPriority.Value = 1;
					slider.CustomGrabCheck.Target = GrabCheck;
				}
				_activeVisual.Target = this.Slot.AddSlot(newVisualName);
				Slot root = _activeVisual.Target;
				root.PersistentSelf = false;
				// The mesh and material are added later, inside a task, while the slot is created
				// and stored right away.
				StartTask(async delegate
				{
					Slot slot = root.AddLocatorEntity((ent) =>
					{
						// Position takes the finger start vector.
						ent.PositionMode.Value = new ConstantModePolicy(LocalFingerStartPosition);
						ent.DirectionMode.Value = new ConstantModePolicy(LocalForwardDirection);
						ent.UpMode.Value = new ConstantModePolicy(LocalRightDirection);
					});
					BoxCollider collider = slot.AttachComponent<BoxCollider>();
					// The box is long along local Z; the locator entity aligns that axis with the
					// forward direction.
					collider.Size.Value = new float3(0.03f, 0.1f, 2f);
					// The material setup waits one update after the locator slot and collider are
					// created.
					await default(NextUpdate);

					OverlayFresnelMaterial material = slot.AttachComponent<OverlayFresnelMaterial>();
					material.FarMaterial.Target = material.NearMaterial.Target = root.World.AssetManager.GradientMaterial;
					material.FrontNearColor.Value = new colorX(0f, 0.25f, 0.5f);
					material.FrontFarColor.Value = new colorX(0f, 1f, 1f);
					material.Exponent.Value = 2f;

					root.AttachMesh<BoxMesh, OverlayFresnelMaterial>().renderer.Material.Target = material;
				});
				return;
			}
		}
		else
		{
			_activeVisual.Target?.Destroy();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private bool GrabCheck(IGrabbable grabbable, Grabber grabber)
	{
		// Passes when the grabbing hand's chirality differs from HandSide, or when the grabbable
		// is already held.
		return grabber.CorrespondingBodyNode.Value.GetChirality() != HandSide.Value || grabbable.IsGrabbed;
	}

	public static void AutoUpgradeTool(ITool tooltip)
	{
		((Component)tooltip).StartTask(async delegate
		{
			int frames = 0;
			// Polls once per update for at most 90 frames. The predicate accepts disabled bounded
			// components, bounded components that are not a MeshRenderer, and mesh renderers whose
			// bounding box is available.
			while (!tooltip.Slot.ForeachComponentInChildren<IBounded>(b => !b.Enabled || (!(b is MeshRenderer) || b.IsBoundingBoxAvailable)) && frames < 90)
			{
				frames++;
				await default(NextUpdate);
			}
			GripPoseReference left = tooltip.Slot.AddSlot("Left Grip Pose").AttachComponent<GripPoseReference>();
			GripPoseReference right = tooltip.Slot.AddSlot("Right Grip Pose").AttachComponent<GripPoseReference>();
			left.HandSide.Value = Chirality.Left;
			right.HandSide.Value = Chirality.Right;
			// The two sides are computed one after the other, and each result sets position,
			// rotation and scale on its own slot.
			var poseLeft = await ComputeHeuristicReferencePose(tooltip, Chirality.Left);
			left.Slot.LocalPosition = poseLeft.position;
			left.Slot.LocalRotation = poseLeft.rotation;
			left.Slot.LocalScale = poseLeft.scale;
			var poseRight = await ComputeHeuristicReferencePose(tooltip, Chirality.Right);
			right.Slot.LocalPosition = poseRight.position;
			right.Slot.LocalRotation = poseRight.rotation;
			right.Slot.LocalScale = poseRight.scale;
			// Only tools that are not RawDataTool get Tip slots; each copies the tool slot's
			// transform.
			if (tooltip is not RawDataTool)
			{
				left.TipReference.Target = left.Slot.AddSlot("Tip");
				right.TipReference.Target = right.Slot.AddSlot("Tip");
				left.TipReference.Target.CopyTransform(tooltip.Slot);
				right.TipReference.Target.CopyTransform(tooltip.Slot);
			}
		});
	}

	public static async Task<Ray?> ComputeHeuristicsTip(ITool tooltip)
	{
		Slot rootVisuals = tooltip.Slot;

		float3 fingerPos = tooltip.Tip;
		float3 fingerDir = tooltip.TipForward;

		// Any tool that is not a RawDataTool, and any Tool whose TipReference is set, takes its
		// own Tip and TipForward. The discovery steps below therefore run only for a RawDataTool
		// with no tip reference.
		if ((tooltip as Tool)?.TipReference.Target != null || tooltip is not RawDataTool)
		{
			UniLog.Log("Detected using tooltip reference", false);
			return new Ray(fingerPos, fingerDir);
		}
		var pointEmitter = rootVisuals.GetComponentInChildren<PointEmitter>();
		if (pointEmitter is not null)
		{
			fingerDir = pointEmitter.Slot.LocalDirectionToGlobal(pointEmitter.Direction.Value.Normalized);
			fingerPos = pointEmitter.Slot.GlobalPosition;
			UniLog.Log("Detected using point emitter", false);
			return new Ray(fingerPos, fingerDir);
		}
		// The node is matched by a type name containing "RaycastOne"; the first match is used.
		var node = rootVisuals.GetComponentInChildren<ProtoFluxNode>(n => n.GetType().Name.Contains("RaycastOne"));
		if (node is not null)
		{
			ISyncRef directionField = node.GetSyncMember("Direction") as ISyncRef;
			ISyncRef originField = node.GetSyncMember("Origin") as ISyncRef;
			ISyncRef rootField = node.GetSyncMember("Root") as ISyncRef;
			ProtoFluxNode directionEvaluator = null;
			ProtoFluxNode originEvaluator = null;
			ProtoFluxNode rootEvaluator = null;
			// For each Direction, Origin or Root input wired to an output, an evaluation-point
			// node is injected in a new slot under the parent of the output's slot, so that the
			// value can be read.
			if (directionField.Target is INodeOutput directionOutput)
			{
				Slot holder = directionOutput.FindNearestParent<Slot>().Parent.AddSlot("INJECTED_DIRECTION_EVAL");
				directionEvaluator = holder.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(ValueEvaluationPoint<>).MakeGenericType(typeof(float3)))) as ProtoFluxNode;
				directionEvaluator.TryConnectInput(directionEvaluator.GetInput(0), directionOutput, false, false);
			}
			if (originField.Target is INodeOutput originOutput)
			{
				Slot holder = originOutput.FindNearestParent<Slot>().Parent.AddSlot("INJECTED_ORIGIN_EVAL");
				originEvaluator = holder.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(ValueEvaluationPoint<>).MakeGenericType(typeof(float3)))) as ProtoFluxNode;
				originEvaluator.TryConnectInput(originEvaluator.GetInput(0), originOutput, false, false);
			}
			if (rootField.Target is INodeOutput rootOutput)
			{
				Slot holder = rootOutput.FindNearestParent<Slot>().Parent.AddSlot("INJECTED_ROOT_EVAL");
				rootEvaluator = holder.AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(ObjectEvaluationPoint<>).MakeGenericType(typeof(Slot)))) as ProtoFluxNode;
				rootEvaluator.TryConnectInput(rootEvaluator.GetInput(0), rootOutput, false, false);
			}
			// Evaluation waits until every injected node is built; inputs that were not wired have
			// no node and are skipped.
			while (directionEvaluator?.IsBuilt == false || originEvaluator?.IsBuilt == false || rootEvaluator?.IsBuilt == false)
			{
				await default(NextUpdate);
			}
			// Defaults used when an input is not wired: forward, the zero point, and the world
			// root slot. For example, an Origin of (0,0,1) with no Root becomes the world-space
			// point (0,0,1).
			float3 localDir = float3.Forward;
			float3 localPos = float3.Zero;
			Slot root = null!;
			if (directionEvaluator != null)
			{
				var evaluationPoint = (ValueEvaluationPoint<float3>)directionEvaluator.NodeInstance;
				localDir = directionEvaluator.Group.EvaluateImmediatelly<float3>(evaluationPoint.Input);
				UniLog.Log("Evaluated direction: " + localDir, false);
			}
			if (originEvaluator != null)
			{
				var evaluationPoint = (ValueEvaluationPoint<float3>)originEvaluator.NodeInstance;
				localPos = originEvaluator.Group.EvaluateImmediatelly<float3>(evaluationPoint.Input);
				UniLog.Log("Evaluated origin: " + localPos, false);
			}
			if (rootEvaluator != null)
			{
				var evaluationPoint = (ObjectEvaluationPoint<Slot>)rootEvaluator.NodeInstance;
				root = rootEvaluator.Group.EvaluateImmediatelly<Slot>(evaluationPoint.Input);
				UniLog.Log("Evaluated root: " + root, false);
			}
			if (root == null)
			{
				root = rootVisuals.World.RootSlot;
			}
			fingerDir = root.LocalDirectionToGlobal(localDir);
			fingerPos = root.LocalPointToGlobal(localPos);
			// The injected slots are removed once their values are read, so the tool's graph ends
			// up as it started.
			directionEvaluator?.Slot?.Destroy();
			originEvaluator?.Slot?.Destroy();
			rootEvaluator?.Slot?.Destroy();
			UniLog.Log("Detected using raycast", false);
			return new Ray(fingerPos, fingerDir);
		}

		// fallback with autodiscovery
		var emitter = rootVisuals.GetComponentInChildren<SphereEmitter>(e => e.DirectionMode.Value == global::PhotonDust.SphereEmitterDirection.ForcedDirection);
		if (emitter is not null)
		{
			fingerDir = emitter.Slot.LocalDirectionToGlobal(emitter.ForcedDirection.Value.Normalized);
			fingerPos = emitter.Slot.GlobalPosition;
			UniLog.Log("Detected using sphere emitter", false);
			return new Ray(fingerPos, fingerDir);
		}

		UniLog.Log("Failed to detect forward and tip", false);
		// A null result means no source was found; callers have to handle it.
		return null;
	}
	
	public GripPoseReference()
	{
	}

	protected override void InitializeSyncMembers()
	{
		// The order of creation here must match the indices in GetSyncMember.
		base.InitializeSyncMembers();
		HandSide = new Sync<Chirality>();
		_rootPos = new Sync<float3>();
		TipReference = new SyncRef<Slot>();
		ShowVisual = new Sync<bool>();
		// Matches the NonPersistent attribute, so the preview flags are not saved.
		ShowVisual.MarkNonPersistent();
		DisableSlider = new Sync<bool>();
		DisableSlider.MarkNonPersistent();
		_activeVisual = new CleanupRef<Slot>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 2 are the base component members, and 3 to 8 follow the field order; any
		// other index throws.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => HandSide, 
			4 => _rootPos, 
			5 => TipReference, 
			6 => ShowVisual, 
			7 => DisableSlider, 
			8 => _activeVisual, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static GripPoseReference __New()
	{
		return new GripPoseReference();
	}
}
