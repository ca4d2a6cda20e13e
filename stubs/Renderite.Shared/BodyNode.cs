// Stand-in for the renderer's shared library (Renderite.Shared): the body nodes that tracked devices
// and rigs are mapped to, with their side and finger helpers.
//
// Layout, as the engine's files rely on it: the body and arms take 0..18; the left hand's 24 finger
// segments follow from 19 (_FINGER_START = LeftThumb_Metacarpal) to 42 (_FINGER_END = LeftPinky_Tip),
// thumb first, each finger from its metacarpal to its tip; the right hand's 24 follow in the same
// order from 43; the legs and palms come next, all below 80; nodes that are not bones of the body
// (view, controllers, joints of a tracked limb) come from 80 on. The older finger names
// (LeftHandThumb1 ... LeftHandTip) name the same 24 segments in the same order.
namespace Renderite.Shared
{
	public enum Chirality
	{
		Left,
		Right
	}

	public enum FingerType
	{
		Thumb,
		Index,
		Middle,
		Ring,
		Pinky
	}

	public enum FingerSegmentType
	{
		Metacarpal,
		Proximal,
		Intermediate,
		Distal,
		Tip
	}

	public enum BodyNode
	{
		NONE,
		Root,
		Hips,
		Spine,
		Chest,
		UpperChest,
		Neck,
		Head,
		Jaw,
		LeftEye,
		RightEye,
		LeftShoulder,
		LeftUpperArm,
		LeftLowerArm,
		LeftHand,
		RightShoulder,
		RightUpperArm,
		RightLowerArm,
		RightHand,

		LeftThumb_Metacarpal,
		LeftThumb_Proximal,
		LeftThumb_Distal,
		LeftThumb_Tip,
		LeftIndexFinger_Metacarpal,
		LeftIndexFinger_Proximal,
		LeftIndexFinger_Intermediate,
		LeftIndexFinger_Distal,
		LeftIndexFinger_Tip,
		LeftMiddleFinger_Metacarpal,
		LeftMiddleFinger_Proximal,
		LeftMiddleFinger_Intermediate,
		LeftMiddleFinger_Distal,
		LeftMiddleFinger_Tip,
		LeftRingFinger_Metacarpal,
		LeftRingFinger_Proximal,
		LeftRingFinger_Intermediate,
		LeftRingFinger_Distal,
		LeftRingFinger_Tip,
		LeftPinky_Metacarpal,
		LeftPinky_Proximal,
		LeftPinky_Intermediate,
		LeftPinky_Distal,
		LeftPinky_Tip,

		RightThumb_Metacarpal,
		RightThumb_Proximal,
		RightThumb_Distal,
		RightThumb_Tip,
		RightIndexFinger_Metacarpal,
		RightIndexFinger_Proximal,
		RightIndexFinger_Intermediate,
		RightIndexFinger_Distal,
		RightIndexFinger_Tip,
		RightMiddleFinger_Metacarpal,
		RightMiddleFinger_Proximal,
		RightMiddleFinger_Intermediate,
		RightMiddleFinger_Distal,
		RightMiddleFinger_Tip,
		RightRingFinger_Metacarpal,
		RightRingFinger_Proximal,
		RightRingFinger_Intermediate,
		RightRingFinger_Distal,
		RightRingFinger_Tip,
		RightPinky_Metacarpal,
		RightPinky_Proximal,
		RightPinky_Intermediate,
		RightPinky_Distal,
		RightPinky_Tip,

		LeftUpperLeg,
		LeftLowerLeg,
		LeftFoot,
		LeftToes,
		RightUpperLeg,
		RightLowerLeg,
		RightFoot,
		RightToes,
		LeftPalm,
		RightPalm,

		View = 80,
		LeftController,
		RightController,
		LeftElbow,
		RightElbow,
		LeftKnee,
		RightKnee,
		LeftWrist,
		RightWrist,
		LeftAnkle,
		RightAnkle,

		_FINGER_START = LeftThumb_Metacarpal,
		_FINGER_END = LeftPinky_Tip,

		LeftHandThumb1 = LeftThumb_Metacarpal,
		LeftHandThumb2,
		LeftHandThumb3,
		LeftHandThumb4,
		LeftHandIndex1,
		LeftHandIndex2,
		LeftHandIndex3,
		LeftHandIndex4,
		LeftHandIndex5,
		LeftHandMiddle1,
		LeftHandMiddle2,
		LeftHandMiddle3,
		LeftHandMiddle4,
		LeftHandMiddle5,
		LeftHandRing1,
		LeftHandRing2,
		LeftHandRing3,
		LeftHandRing4,
		LeftHandRing5,
		LeftHandPinky1,
		LeftHandPinky2,
		LeftHandPinky3,
		LeftHandPinky4,
		LeftHandTip,

		RightHandThumb1 = RightThumb_Metacarpal,
		RightHandThumb2,
		RightHandThumb3,
		RightHandThumb4,
		RightHandIndex1,
		RightHandIndex2,
		RightHandIndex3,
		RightHandIndex4,
		RightHandIndex5,
		RightHandMiddle1,
		RightHandMiddle2,
		RightHandMiddle3,
		RightHandMiddle4,
		RightHandMiddle5,
		RightHandRing1,
		RightHandRing2,
		RightHandRing3,
		RightHandRing4,
		RightHandRing5,
		RightHandPinky1,
		RightHandPinky2,
		RightHandPinky3,
		RightHandPinky4,
		RightHandTip
	}

	public static class ChiralityExtensions
	{
		/// <summary>
		/// The opposite side; a value that is neither side stays as it is.
		/// </summary>
		public static Chirality GetOther(this Chirality side) => side switch
		{
			Chirality.Left => Chirality.Right,
			Chirality.Right => Chirality.Left,
			_ => side
		};
	}

	public static class BodyNodeExtensions
	{
		public const int FINGER_SEGMENTS_PER_HAND = BodyNode._FINGER_END - BodyNode._FINGER_START + 1;

		private const BodyNode RIGHT_FINGER_START = BodyNode.RightThumb_Metacarpal;

		/// <summary>
		/// Pairs of left and right nodes outside the fingers.
		/// </summary>
		private static readonly (BodyNode left, BodyNode right)[] _sidedPairs =
		{
			(BodyNode.LeftEye, BodyNode.RightEye),
			(BodyNode.LeftShoulder, BodyNode.RightShoulder),
			(BodyNode.LeftUpperArm, BodyNode.RightUpperArm),
			(BodyNode.LeftLowerArm, BodyNode.RightLowerArm),
			(BodyNode.LeftHand, BodyNode.RightHand),
			(BodyNode.LeftUpperLeg, BodyNode.RightUpperLeg),
			(BodyNode.LeftLowerLeg, BodyNode.RightLowerLeg),
			(BodyNode.LeftFoot, BodyNode.RightFoot),
			(BodyNode.LeftToes, BodyNode.RightToes),
			(BodyNode.LeftPalm, BodyNode.RightPalm),
			(BodyNode.LeftController, BodyNode.RightController),
			(BodyNode.LeftElbow, BodyNode.RightElbow),
			(BodyNode.LeftKnee, BodyNode.RightKnee),
			(BodyNode.LeftWrist, BodyNode.RightWrist),
			(BodyNode.LeftAnkle, BodyNode.RightAnkle)
		};

		public static bool IsFinger(this BodyNode node) => node >= BodyNode._FINGER_START && node < RIGHT_FINGER_START + FINGER_SEGMENTS_PER_HAND;

		/// <summary>
		/// The side a node is on, or (Chirality)(-1) for a node in the middle of the body.
		/// </summary>
		public static Chirality GetChirality(this BodyNode node)
		{
			if (node.IsFinger())
			{
				return node < RIGHT_FINGER_START ? Chirality.Left : Chirality.Right;
			}
			foreach (var (left, right) in _sidedPairs)
			{
				if (node == left)
				{
					return Chirality.Left;
				}
				if (node == right)
				{
					return Chirality.Right;
				}
			}
			return (Chirality)(-1);
		}

		/// <summary>
		/// The side of the hand a hand, palm, wrist, controller or finger node belongs to, or
		/// (Chirality)(-1) for any other node.
		/// </summary>
		public static Chirality GetHandChirality(this BodyNode node)
		{
			switch (node)
			{
				case BodyNode.LeftHand:
				case BodyNode.LeftPalm:
				case BodyNode.LeftWrist:
				case BodyNode.LeftController:
					return Chirality.Left;
				case BodyNode.RightHand:
				case BodyNode.RightPalm:
				case BodyNode.RightWrist:
				case BodyNode.RightController:
					return Chirality.Right;
			}
			return node.IsFinger() ? node.GetChirality() : (Chirality)(-1);
		}

		/// <summary>
		/// The node of the given side matching this one; a node in the middle of the body is
		/// returned as it is.
		/// </summary>
		public static BodyNode GetSide(this BodyNode node, Chirality side)
		{
			if (node.IsFinger())
			{
				int segment = node.GetFingerSegmentIndex();
				return (side == Chirality.Left ? BodyNode._FINGER_START : RIGHT_FINGER_START) + segment;
			}
			foreach (var (left, right) in _sidedPairs)
			{
				if (node == left || node == right)
				{
					return side == Chirality.Left ? left : right;
				}
			}
			return node;
		}

		public static BodyNode GetLeftSide(this BodyNode node) => node.GetSide(Chirality.Left);

		public static BodyNode GetRightSide(this BodyNode node) => node.GetSide(Chirality.Right);

		/// <summary>
		/// Index of a finger segment within its hand, 0 (thumb metacarpal) to 23 (pinky tip); -1
		/// for a node that is not a finger.
		/// </summary>
		public static int GetFingerSegmentIndex(this BodyNode node)
		{
			if (!node.IsFinger())
			{
				return -1;
			}
			return (node - BodyNode._FINGER_START) % FINGER_SEGMENTS_PER_HAND;
		}

		/// <summary>
		/// Index of a finger segment within its hand and the hand's side; -1 for a node that is not
		/// a finger.
		/// </summary>
		public static int GetFingerNodeIndex(this BodyNode node, out Chirality chirality)
		{
			chirality = node.GetChirality();
			return node.GetFingerSegmentIndex();
		}

		/// <summary>
		/// The finger of a finger segment; for a node that is not a finger it throws, or returns the
		/// default when <paramref name="throwOnInvalid"/> is false.
		/// </summary>
		public static FingerType GetFingerType(this BodyNode node, bool throwOnInvalid = true)
		{
			int index = node.GetFingerSegmentIndex();
			if (index < 0)
			{
				if (!throwOnInvalid)
				{
					return default;
				}
				throw new System.ArgumentException($"{node} is not a finger node");
			}
			// The thumb has four segments, every other finger five.
			return index < 4 ? FingerType.Thumb : (FingerType)(1 + (index - 4) / 5);
		}

		public static FingerSegmentType GetFingerSegmentType(this BodyNode node, bool throwOnInvalid = true)
		{
			int index = node.GetFingerSegmentIndex();
			if (index < 0)
			{
				if (!throwOnInvalid)
				{
					return default;
				}
				throw new System.ArgumentException($"{node} is not a finger node");
			}
			if (index < 4)
			{
				// The thumb has no intermediate segment.
				return index < 2 ? (FingerSegmentType)index : (FingerSegmentType)(index + 1);
			}
			return (FingerSegmentType)((index - 4) % 5);
		}
	}

	public static class FingerExtensions
	{
		/// <summary>
		/// The body node of a finger segment on the given side, or NONE for the thumb's intermediate
		/// segment, which the thumb does not have.
		/// </summary>
		public static BodyNode ComposeFinger(this FingerType finger, FingerSegmentType segment, Chirality side)
		{
			int index;
			if (finger == FingerType.Thumb)
			{
				if (segment == FingerSegmentType.Intermediate)
				{
					return BodyNode.NONE;
				}
				index = segment < FingerSegmentType.Intermediate ? (int)segment : (int)segment - 1;
			}
			else
			{
				index = 4 + ((int)finger - 1) * 5 + (int)segment;
			}
			return (BodyNode._FINGER_START + index).GetSide(side);
		}
	}
}
