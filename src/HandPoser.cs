/*
 * Maps a hand's finger bones onto synced segment records whose rotation drives pose the fingers.
 * Each Finger holds four FingerSegments. Assigning a segment stores its slot, keeps the slot's
 * current local rotation as the original rotation, and points a drive at its rotation field. Bones
 * come either from a nearby BipedRig (AssignFingers, followed by coordinate compensation) or from
 * slots already set as segment targets (SetupFingerDataFromTargets). Two inspector buttons run
 * these paths, and Side picks which hand's bones are looked up and how left-to-right finger order
 * is read.
 */
using System;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.FinalIK;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Users/Common Avatar System/Fingers")]
public partial class HandPoser : UserRootComponent, ICustomInspector
{
	public partial class FingerSegment : SyncObject
	{
		public readonly Sync<floatQ> CoordinateCompensation;

		public readonly SyncRef<Slot> Root;

		public readonly Sync<floatQ> OriginalRotation;

		public readonly FieldDrive<floatQ> RotationDrive;

		/// <summary>
		/// A null slot clears the target and the drive and resets the stored rotation to identity.
		/// Otherwise the slot's local rotation at this moment becomes the reference pose.
		/// </summary>
		public void Assign(Slot slot)
		{
			Root.Target = slot;
			OriginalRotation.Value = slot?.LocalRotation ?? floatQ.Identity;
			RotationDrive.Target = slot?.Rotation_Field;
		}

		/// <summary>
		/// Walks up through parents, or down through BipedRig.GetNextChainSegment, skipping slots
		/// that IsValidSegment rejects. It returns the first accepted slot, or null once the walk
		/// runs off the chain.
		/// </summary>
		private Slot GetNeighborSegment(bool upwards)
		{
			if (Root.Target == null)
			{
				return null;
			}
			Slot slot = Root.Target;
			while (slot != null)
			{
				slot = ((!upwards) ? BipedRig.GetNextChainSegment(slot) : slot.Parent);
				if (IsValidSegment(slot))
				{
					break;
				}
			}
			if (!IsValidSegment(slot))
			{
				return null;
			}
			return slot;
		}

		/// <summary>
		/// Rejects null slots, slots sitting within about 3.2 mm of their parent (squared length
		/// 1E-05), and slots that carry a CapsuleCollider.
		/// </summary>
		private bool IsValidSegment(Slot current)
		{
			if (current == null)
			{
				return false;
			}
			if (current.LocalPosition.SqrMagnitude <= 1E-05f)
			{
				return false;
			}
			if (current.GetComponent<CapsuleCollider>() != null)
			{
				return false;
			}
			return true;
		}
	}

	public class Finger : SyncObject
	{
		public readonly FingerSegment Metacarpal;

		public readonly FingerSegment Proximal;

		public readonly FingerSegment Intermediate;

		public readonly FingerSegment Distal;

		/// <summary>
		/// Re-runs Assign on each segment's current target, which refreshes the original rotation
		/// and rebinds the drive. The thumb's Intermediate is left as it is.
		/// </summary>
		public void SetupFingerDataFromTargets(FingerType fingerType, Chirality chirality)
		{
			Metacarpal.Assign(Metacarpal.Root.Target);
			Proximal.Assign(Proximal.Root.Target);
			if (fingerType != FingerType.Thumb)
			{
				Intermediate.Assign(Intermediate.Root.Target);
			}
			Distal.Assign(Distal.Root.Target);
		}

		/// <summary>
		/// Each bone is looked up by its composed finger, segment and side. A bone the rig lacks
		/// assigns null, and a thumb never looks up an Intermediate, so its Intermediate keeps its
		/// previous assignment.
		/// </summary>
		public void AssignFinger(BipedRig rig, FingerType fingerType, Chirality chirality)
		{
			Metacarpal.Assign(rig.TryGetBone(fingerType.ComposeFinger(FingerSegmentType.Metacarpal, chirality)));
			Proximal.Assign(rig.TryGetBone(fingerType.ComposeFinger(FingerSegmentType.Proximal, chirality)));
			if (fingerType != FingerType.Thumb)
			{
				Intermediate.Assign(rig.TryGetBone(fingerType.ComposeFinger(FingerSegmentType.Intermediate, chirality)));
			}
			Distal.Assign(rig.TryGetBone(fingerType.ComposeFinger(FingerSegmentType.Distal, chirality)));
		}

		/// <summary>
		/// Forwards the hand basis to all four segment slots in enum order, including a thumb's
		/// Intermediate.
		/// </summary>
		public void ComputeCoordinateCompensation(Slot handRoot, float3 handForward, float3 handUp, float3 handRight, bool isThumb, bool isLeft)
		{
			for (FingerSegmentType fingerSegmentType = FingerSegmentType.Metacarpal; fingerSegmentType <= FingerSegmentType.Distal; fingerSegmentType++)
			{
				this[fingerSegmentType].ComputeCoordinateCompensation(handRoot, handForward, handUp, handRight, isThumb, isLeft);
			}
		}

		/// <summary>
		/// A finger needs a Proximal plus a farther segment (Intermediate or Distal). For example,
		/// a finger with only Metacarpal and Proximal set is rejected because its farthest segment
		/// is the Proximal.
		/// </summary>
		public bool IsValidFinger
		{
			get
			{
				if (Proximal.Root.Target == null)
				{
					return false;
				}
				if (FarthestSegment?.Root.Target == Proximal.Root.Target)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Scans from Metacarpal outward and returns the first segment with a target, or null if
		/// none has one.
		/// </summary>
		public FingerSegment NearestSegment
		{
			get
			{
				for (FingerSegmentType fingerSegmentType = FingerSegmentType.Metacarpal; fingerSegmentType <= FingerSegmentType.Distal; fingerSegmentType++)
				{
					if (this[fingerSegmentType]?.Root.Target != null)
					{
						return this[fingerSegmentType];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Mirror of NearestSegment, scanning inward from Distal.
		/// </summary>
		public FingerSegment FarthestSegment
		{
			get
			{
				for (FingerSegmentType fingerSegmentType = FingerSegmentType.Distal; fingerSegmentType >= FingerSegmentType.Metacarpal; fingerSegmentType--)
				{
					if (this[fingerSegmentType]?.Root.Target != null)
					{
						return this[fingerSegmentType];
					}
				}
				return null;
			}
		}

		public FingerSegment this[FingerSegmentType segment] => segment switch
		{
			FingerSegmentType.Metacarpal => Metacarpal, 
			FingerSegmentType.Proximal => Proximal, 
			FingerSegmentType.Intermediate => Intermediate, 
			FingerSegmentType.Distal => Distal, 
			_ => null, 
		};
	}

	public readonly SyncRef<IFingerPoseSourceComponent> PoseSource;

	[OldName("Chirality")]
	public readonly Sync<Chirality> Side;

	public readonly Sync<bool> PoseMetacarpals;

	public readonly SyncRef<Slot> HandRoot;

	public readonly Sync<float3> HandForward;

	public readonly Sync<float3> HandUp;

	public readonly Sync<float3> HandRight;

	public readonly Finger Thumb;

	public readonly Finger Index;

	public readonly Finger Middle;

	public readonly Finger Ring;

	public readonly Finger Pinky;

	public readonly Sync<bool> DebugFingers;

	private bool handReset;

	/// <summary>
	/// Falls back to this component's own slot when no hand root is set.
	/// </summary>
	public Slot CurrentHandRoot => HandRoot.Target ?? base.Slot;

	public Finger this[FingerType fingerType] => fingerType switch
	{
		FingerType.Thumb => Thumb, 
		FingerType.Index => Index, 
		FingerType.Middle => Middle, 
		FingerType.Ring => Ring, 
		FingerType.Pinky => Pinky, 
		_ => null, 
	};

	/// <summary>
	/// Only Index through Pinky are considered. On a right hand the Index counts as leftmost, so
	/// the scan starts there. On a left hand the scan starts from the Pinky. The first valid finger
	/// wins.
	/// </summary>
	public Finger LeftMostFinger
	{
		get
		{
			if (Side.Value == Chirality.Right)
			{
				for (FingerType fingerType = FingerType.Index; fingerType <= FingerType.Pinky; fingerType++)
				{
					Finger finger = this[fingerType];
					if (finger.IsValidFinger)
					{
						return finger;
					}
				}
			}
			else
			{
				for (FingerType fingerType = FingerType.Pinky; fingerType >= FingerType.Index; fingerType--)
				{
					Finger finger = this[fingerType];
					if (finger.IsValidFinger)
					{
						return finger;
					}
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Mirror of LeftMostFinger: the Pinky is tried first on a right hand and the Index first on a
	/// left one.
	/// </summary>
	public Finger RightMostFinger
	{
		get
		{
			if (Side.Value == Chirality.Right)
			{
				for (FingerType fingerType = FingerType.Pinky; fingerType >= FingerType.Index; fingerType--)
				{
					Finger finger = this[fingerType];
					if (finger.IsValidFinger)
					{
						return finger;
					}
				}
			}
			else
			{
				for (FingerType fingerType = FingerType.Index; fingerType <= FingerType.Pinky; fingerType++)
				{
					Finger finger = this[fingerType];
					if (finger.IsValidFinger)
					{
						return finger;
					}
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Compensation runs after all five fingers are assigned, so it sees the new bones.
	/// </summary>
	public void AssignFingers(BipedRig rig)
	{
		Thumb.AssignFinger(rig, FingerType.Thumb, (Chirality)Side);
		Index.AssignFinger(rig, FingerType.Index, (Chirality)Side);
		Middle.AssignFinger(rig, FingerType.Middle, (Chirality)Side);
		Ring.AssignFinger(rig, FingerType.Ring, (Chirality)Side);
		Pinky.AssignFinger(rig, FingerType.Pinky, (Chirality)Side);
		ComputeCoordinateCompensation();
	}

	public void SetupFingerDataFromTargets()
	{
		Thumb.SetupFingerDataFromTargets(FingerType.Thumb, (Chirality)Side);
		Index.SetupFingerDataFromTargets(FingerType.Index, (Chirality)Side);
		Middle.SetupFingerDataFromTargets(FingerType.Middle, (Chirality)Side);
		Ring.SetupFingerDataFromTargets(FingerType.Ring, (Chirality)Side);
		Pinky.SetupFingerDataFromTargets(FingerType.Pinky, (Chirality)Side);
	}

	/// <summary>
	/// Metacarpal posing is on by default for a newly awakened component.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		PoseMetacarpals.Value = true;
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Assign from rig", OnAssignFromRig);
		ui.Button("Initialize Hand", OnInitializeHand);
	}

	/// <summary>
	/// Any side other than Left is treated as right when checking which finger bones the rig has.
	/// </summary>
	public BipedRig FindCompatibleRig()
	{
		return base.Slot.GetComponentInParentsOrChildren((BipedRig r) => ((Side.Value != Chirality.Left) ? r.HasRightHandFingers : r.HasLeftHandFingers));
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnAssignFromRig(IButton button, ButtonEventData eventData)
	{
		// Without a compatible rig nothing changes and the button stays enabled for another try.
		BipedRig rig = FindCompatibleRig();
		if (rig != null)
		{
			button.Enabled = false;
			button.LabelText = "Done!";
			AssignFingers(rig);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnInitializeHand(IButton button, ButtonEventData eventData)
	{
		button.Enabled = false;
		button.LabelText = "Done!";
		// Targets are re-read before compensation, so the compensation uses the freshly captured
		// slots.
		SetupFingerDataFromTargets();
		ComputeCoordinateCompensation();
	}
}
