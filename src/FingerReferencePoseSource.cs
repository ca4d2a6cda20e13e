/*
 * Reads finger poses from slots mapped in Bones and expresses each pose in the space of that
 * side's hand slot. OnChanges caches the tracking flags: a side is tracked when its hand and every
 * required segment of all five fingers are mapped. Metacarpals are reported only when every
 * tracked side has all five of them. Inspector buttons can fill Bones from a parent BipedRig, or
 * build slots by capturing another pose source or the user's tracked hands. Other buttons show or
 * clear debug bones and copy SetPose lines for the current pose to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elements.Core;
using EnumsNET;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Users/Common Avatar System/Fingers" })]
public class FingerReferencePoseSource : Component, IFingerPoseSourceComponent, IFingerPoseSource, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ICustomInspector
{
	// Maps body nodes to slots; HasBone treats a missing key and a null target alike as absent.
	public readonly SyncRefDictionary<BodyNode, Slot> Bones;

	private bool _leftTracking;

	private bool _rightTracking;

	private bool _metacarpals;

	public bool TracksMetacarpals => _metacarpals;

	protected override void OnChanges()
	{
		base.OnChanges();
		bool leftHasMetacarpals;
		_leftTracking = CheckTracking(Chirality.Left, out leftHasMetacarpals);
		bool rightHasMetacarpals;
		_rightTracking = CheckTracking(Chirality.Right, out rightHasMetacarpals);
		// Starts true and is narrowed only by tracked sides, so with neither side tracked it stays
		// true.
		_metacarpals = true;
		if (_leftTracking)
		{
			_metacarpals &= leftHasMetacarpals;
		}
		if (_rightTracking)
		{
			_metacarpals &= rightHasMetacarpals;
		}
	}

	private bool CheckTracking(Chirality side, out bool hasMetacarpals)
	{
		hasMetacarpals = false;
		// The node constants are left-hand ones; HasBone maps them to the requested side through
		// GetSide.
		if (!HasBone(BodyNode.LeftHand, side))
		{
			return false;
		}
		// Metacarpal presence is reported separately and does not affect whether the side counts
		// as tracked.
		hasMetacarpals = HasBone(BodyNode.LeftThumb_Metacarpal, side) && HasBone(BodyNode.LeftIndexFinger_Metacarpal, side) && HasBone(BodyNode.LeftMiddleFinger_Metacarpal, side) && HasBone(BodyNode.LeftRingFinger_Metacarpal, side) && HasBone(BodyNode.LeftPinky_Metacarpal, side);
		if (HasFinger(FingerType.Thumb, side) && HasFinger(FingerType.Index, side) && HasFinger(FingerType.Middle, side) && HasFinger(FingerType.Ring, side))
		{
			return HasFinger(FingerType.Pinky, side);
		}
		return false;
	}

	private bool HasFinger(FingerType finger, Chirality side)
	{
		// The thumb skips the intermediate check, so it needs proximal, distal and tip; the other
		// fingers need all four segments.
		if (HasBone(finger.ComposeFinger(FingerSegmentType.Proximal, side)) && (finger == FingerType.Thumb || HasBone(finger.ComposeFinger(FingerSegmentType.Intermediate, side))) && HasBone(finger.ComposeFinger(FingerSegmentType.Distal, side)))
		{
			return HasBone(finger.ComposeFinger(FingerSegmentType.Tip, side));
		}
		return false;
	}

	private bool HasBone(BodyNode node, Chirality side)
	{
		return HasBone(node.GetSide(side));
	}

	private bool HasBone(BodyNode node)
	{
		if (!Bones.TryGetTarget(node, out var value))
		{
			return false;
		}
		return value != null;
	}

	public bool AreFingersTracking(Chirality chirality)
	{
		// Returns the flags cached by the last OnChanges instead of checking the bones on each
		// call.
		return chirality switch
		{
			Chirality.Left => _leftTracking, 
			Chirality.Right => _rightTracking, 
			_ => false, 
		};
	}

	public void GetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		if (!TryGetFingerData(node, out position, out rotation))
		{
			throw new Exception($"Unable to get finger data for: {node}");
		}
	}

	// Throws at the first node whose bone or hand slot is missing.
	public void GetFingerData(List<BodyNode> nodes, List<float3> positions, List<floatQ> rotations)
	{
		foreach (BodyNode node in nodes)
		{
			GetFingerData(node, out var position, out var rotation);
			positions?.Add(position);
			rotations?.Add(rotation);
		}
	}

	public void GetFingerData(Chirality chirality, List<float3> positions, List<floatQ> rotations)
	{
		Slot slot = GetSpace(chirality);
		if (slot == null)
		{
			throw new Exception($"Unable to get finger data for side: {chirality}");
		}
		// Walks every segment value from the side's thumb metacarpal to its pinky tip in enum
		// order, always producing one entry per value.
		for (BodyNode bodyNode = BodyNode.LeftThumb_Metacarpal.GetSide(chirality); bodyNode <= BodyNode.LeftPinky_Tip.GetSide(chirality); bodyNode++)
		{
			// Zero and identity placeholders keep the output aligned with the segment indices when
			// metacarpals are not tracked.
			if (bodyNode.GetFingerSegmentType() == FingerSegmentType.Metacarpal && !TracksMetacarpals)
			{
				positions?.Add(default(float3));
				rotations?.Add(floatQ.Identity);
				continue;
			}
			if (!TryGetFingerData(bodyNode, out var position, out var rotation, slot))
			{
				throw new Exception($"Unable to get finger data for: {bodyNode}");
			}
			positions?.Add(position);
			rotations?.Add(rotation);
		}
	}

	public bool TryGetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		Slot space = GetSpace(node.GetHandChirality());
		if (space == null)
		{
			position = default(float3);
			rotation = floatQ.Identity;
			return false;
		}
		return TryGetFingerData(node, out position, out rotation, space);
	}

	private Slot GetSpace(Chirality chirality)
	{
		// A key that is present but has a null target returns null here, which callers treat as
		// missing.
		if (!Bones.TryGetTarget(BodyNode.LeftHand.GetSide(chirality), out var value))
		{
			return null;
		}
		return value;
	}

	private bool TryGetFingerData(BodyNode node, out float3 position, out floatQ rotation, Slot space)
	{
		if (!Bones.TryGetTarget(node, out var value))
		{
			position = default(float3);
			rotation = floatQ.Identity;
			return false;
		}
		float3 localPosition = value.LocalPosition;
		// LocalPosition and LocalRotation are relative to the bone's parent, so the conversion
		// starts from the parent and lands in the hand slot's space.
		position = value.Parent.LocalPointToSpace(in localPosition, space);
		floatQ localRotation = value.LocalRotation;
		rotation = value.Parent.LocalRotationToSpace(in localRotation, space);
		return true;
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Inspector.FingerReferencePoseSource.AssignFromBipedRig".AsLocaleKey(), AssignFromBipedRig);
		RectTransform rectTransform = ui.Panel();
		// The 0.6 split puts a field for choosing another pose source on the left and, on the
		// right, the button that captures from it.
		ui.SplitHorizontally(0.6f, out var first, out var second);
		ui.NestInto(first);
		// The reference field is attached to the inspector UI root, not to this component's slot.
		ReferenceField<IFingerPoseSourceComponent> referenceField = ui.Root.AttachComponent<ReferenceField<IFingerPoseSourceComponent>>();
		ui.RefMemberEditor(referenceField.Reference);
		ui.NestOutFrom(first);
		ui.NestInto(second);
		ui.ButtonRef("Inspector.FingerReferencePoseSource.CaptureReference".AsLocaleKey(), CaptureReference, referenceField);
		ui.NestOutFrom(second);
		ui.NestOutFrom(rectTransform);
		ui.Button("Inspector.FingerReferencePoseSource.CaptureMyLeftHand".AsLocaleKey(), CaptureMyLeftHand);
		ui.Button("Inspector.FingerReferencePoseSource.CaptureMyRightHand".AsLocaleKey(), CaptureMyRightHand);
		ui.Button("Inspector.BipedRig.GenerateDebugVisuals".AsLocaleKey(), GenerateDebugVisual);
		ui.Button("Inspector.BipedRig.ClearDebugVisuals".AsLocaleKey(), ClearDebugVisual);
		ui.Button("Inspector.BipedRig.GenerateStaticFingerPoseCode".AsLocaleKey(), GenerateStaticFingerPoseCode);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void AssignFromBipedRig(IButton button, ButtonEventData data)
	{
		// Searches up the hierarchy; without a BipedRig the press does nothing and the button
		// stays enabled.
		BipedRig bipedRig = base.Slot.GetComponentInParents<BipedRig>();
		if (bipedRig == null)
		{
			return;
		}
		foreach (KeyValuePair<BodyNode, Slot> bone in bipedRig.Bones)
		{
			// Copies only hand and finger entries, overwriting those keys and keeping other
			// mappings.
			if (bone.Key == BodyNode.LeftHand || bone.Key == BodyNode.RightHand || bone.Key.IsFinger())
			{
				Bones[bone.Key] = bone.Value;
			}
		}
		button.Enabled = false;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CaptureReference(IButton button, ButtonEventData eventData, ReferenceField<IFingerPoseSourceComponent> field)
	{
		IFingerPoseSourceComponent target = field.Reference.Target;
		if (target != null)
		{
			button.Enabled = false;
			CaptureFrom(target);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CaptureMyLeftHand(IButton button, ButtonEventData data)
	{
		// Looks for a left hand device that is currently tracking; if none is found, nothing is
		// captured and the button stays enabled.
		Hand hand = base.InputInterface.GetDevice((Hand h) => h.Chirality == Chirality.Left && h.IsTracking);
		if (hand != null)
		{
			button.Enabled = false;
			CaptureFrom(new HandsFingerPoseSource(hand), Chirality.Left);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CaptureMyRightHand(IButton button, ButtonEventData data)
	{
		Hand hand = base.InputInterface.GetDevice((Hand h) => h.Chirality == Chirality.Right && h.IsTracking);
		if (hand != null)
		{
			button.Enabled = false;
			CaptureFrom(new HandsFingerPoseSource(hand), Chirality.Right);
		}
	}

	public void CaptureFrom(IFingerPoseSource source)
	{
		// Clearing every mapping first makes EnsureNodeSlot create a fresh slot for each captured
		// bone.
		Bones.Clear();
		if (source.AreFingersTracking(Chirality.Left))
		{
			CaptureFrom(source, Chirality.Left);
		}
		if (source.AreFingersTracking(Chirality.Right))
		{
			CaptureFrom(source, Chirality.Right);
		}
	}

	// Leaves Bones intact, so slots already mapped for this side are reused and repositioned.
	public void CaptureFrom(IFingerPoseSource source, Chirality side)
	{
		if (!source.AreFingersTracking(side))
		{
			return;
		}
		Slot handSlot = EnsureNodeSlot(BodyNode.LeftHand.GetSide(side), base.Slot);
		foreach (FingerType finger in Enums.GetValues<FingerType>(EnumMemberSelection.All))
		{
			// Holds the slot created last in this finger, so each segment is parented to the
			// previous one and the first to the hand.
			Slot root = null;
			foreach (FingerSegmentType segmentType in Enums.GetValues<FingerSegmentType>(EnumMemberSelection.All))
			{
				if (finger == FingerType.Thumb && segmentType == FingerSegmentType.Intermediate)
				{
					continue;
				}
				// When the source has no metacarpals they are skipped, and the next segment
				// attaches straight to the hand slot.
				if (segmentType == FingerSegmentType.Metacarpal && !source.TracksMetacarpals)
				{
					continue;
				}
				Slot parent = root ?? handSlot;
				BodyNode node = finger.ComposeFinger(segmentType, side);
				// A reused slot keeps its current parent, which may not be parent; the conversions
				// below therefore target segmentSlot.Parent.
				Slot segmentSlot = EnsureNodeSlot(node, parent);
				source.GetFingerData(node, out var position, out var rotation);
				// Source poses are relative to the hand, so they are converted from handSlot's
				// local space into the segment slot's parent space.
				segmentSlot.LocalRotation = handSlot.LocalRotationToSpace(in rotation, segmentSlot.Parent);
				segmentSlot.LocalPosition = handSlot.LocalPointToSpace(in position, segmentSlot.Parent);
				root = segmentSlot;
			}
		}
	}

	private Slot EnsureNodeSlot(BodyNode node, Slot root)
	{
		// A missing key or a null target creates a child slot named after the node and maps it.
		if (!Bones.TryGetTarget(node, out var value) || value == null)
		{
			value = root.AddSlot($"{node}");
			Bones[node] = value;
		}
		return value;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void GenerateDebugVisual(IButton button, ButtonEventData eventData)
	{
		GenerateDebugSkeleton();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void ClearDebugVisual(IButton button, ButtonEventData eventData)
	{
		ClearDebugSkeleton();
	}

	public void GenerateDebugSkeleton(IAssetProvider<Material>? material = null, float radius = 0.01f)
	{
		// Clears first so that repeated generation does not stack visuals.
		ClearDebugSkeleton();
		foreach (BoneNode item in GenerateBoneHierarchies())
		{
			Rig.GenerateDebugVisual(item, material, radius);
		}
	}

	public void ClearDebugSkeleton()
	{
		foreach (BoneNode item in GenerateBoneHierarchies())
		{
			Rig.ClearDebugSkeleton(item.bone);
		}
	}

	private List<BoneNode> GenerateBoneHierarchies()
	{
		Dictionary<Slot, BoneNode> nodes = new Dictionary<Slot, BoneNode>();
		foreach (KeyValuePair<BodyNode, Slot> bone in Bones)
		{
			// Two nodes mapped to the same slot make Dictionary.Add throw, because each slot may
			// key only one BoneNode.
			nodes.Add(bone.Value, new BoneNode(bone.Value, bone.Key));
		}
		return BoneNode.ConstructBoneNodeHiearchies(nodes);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void GenerateStaticFingerPoseCode(IButton button, ButtonEventData eventData)
	{
		StringBuilder stringBuilder = new StringBuilder();
		if (AreFingersTracking(Chirality.Left))
		{
			GenerateStaticFingerPoseCode(stringBuilder, Chirality.Left);
		}
		// The blank separator line is written even when a side is not tracked.
		stringBuilder.AppendLine();
		if (AreFingersTracking(Chirality.Right))
		{
			GenerateStaticFingerPoseCode(stringBuilder, Chirality.Right);
		}
		string code = stringBuilder.ToString();
		base.InputInterface.Clipboard.SetText(code);
		button.Enabled = false;
		button.LabelText = "Copied to clipboard!";
	}

	private void GenerateStaticFingerPoseCode(StringBuilder str, Chirality side)
	{
		for (BodyNode bodyNode = BodyNode.LeftThumb_Metacarpal.GetSide(side); bodyNode <= BodyNode.LeftPinky_Tip.GetSide(side); bodyNode++)
		{
			// Unmapped metacarpals are skipped; any other missing bone makes GetFingerData throw.
			if (bodyNode.GetFingerSegmentType() == FingerSegmentType.Metacarpal && !HasBone(bodyNode))
			{
				continue;
			}
			GetFingerData(bodyNode, out var position, out var rotation);
			// Emits SetPose calls whose form matches StaticFingerPose.SetPose, with each pose
			// expressed relative to the hand.
			str.AppendLine($"pose.SetPose(BodyNode.{bodyNode}, {position.ToStringConstructor()}, {rotation.ToStringConstructor()});");
		}
	}
}
