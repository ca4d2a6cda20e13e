using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Maps trackers onto the body: the nodes a tracker can take are those the full-body IK
/// (VRIKAvatar) equips an extra tracker on, the hips, chest, elbows, knees and ankles. Head and
/// hands come from the headset and controllers.
/// </summary>
public static class FullBodyCalibrator
{
	public static bool IsMappableBodyNode(BodyNode node)
	{
		switch (node)
		{
		case BodyNode.Hips:
		case BodyNode.Chest:
		case BodyNode.LeftElbow:
		case BodyNode.RightElbow:
		case BodyNode.LeftKnee:
		case BodyNode.RightKnee:
		case BodyNode.LeftAnkle:
		case BodyNode.RightAnkle:
			return true;
		default:
			return false;
		}
	}
}
