/*
 * Each update, sizes a target slot to span from this slot to the next joint: its depth becomes the
 * distance between them and its position moves halfway along z.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
	[Category("Hidden")]
	public class ScaledFingerSegment : Component
	{
		protected readonly FieldDrive<float3> _scale;

		protected readonly FieldDrive<float3> _offset;

		protected readonly SyncRef<Slot> _nextJoint;

		protected readonly Sync<BodyNode> _bodyNode;

		public readonly Sync<float> Width;

		public BodyNode BodyNode => _bodyNode;

		public void Setup(BodyNode node, Slot target, Slot nextJoint)
		{
			_bodyNode.Value = node;
			_scale.Target = target.Scale_Field;
			_offset.Target = target.Position_Field;
			_nextJoint.Target = nextJoint;
		}

		protected override void OnCommonUpdate()
		{
			// Skips updating until Setup has linked both driven fields and the next joint.
			if (_scale.IsLinkValid && _offset.IsLinkValid && _nextJoint.Target != null)
			{
				float segmentLength = MathX.Distance(Slot.Position_Field.Value, _nextJoint.Target.Position_Field.Value);
				_scale.Target.Value = new float3(Width, Width, segmentLength);
				// With a length of 0.04, the z offset is 0.02.
				_offset.Target.Value = new float3(0f, 0f, segmentLength / 2f);
			}
		}
	}
}
