using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Carries a slot's pose on its user's value streams. On the streams' owner, writes to the driven
/// fields go through and are put on the streams; every other user gets the streamed values each
/// update and their own writes are refused, unless AllowOffsets lets them stand until the next
/// streamed value.
/// </summary>
[Category(new string[] { "Transform/Drivers" })]
public class TransformStreamDriver : Component
{
	public readonly SyncRef<ValueStream<float3>> PositionStream;

	public readonly SyncRef<ValueStream<floatQ>> RotationStream;

	public readonly SyncRef<ValueStream<float3>> ScaleStream;

	/// <summary>
	/// The space the owner's pose is in; others convert the pose from it into the slot's parent.
	/// </summary>
	public readonly SyncRef<ReferenceStream<Slot>> RootSpaceStream;

	public readonly FieldDrive<float3> Position;

	public readonly FieldDrive<floatQ> Rotation;

	public readonly FieldDrive<float3> Scale;

	public readonly Sync<bool> AllowOffsets;

	/// <summary>
	/// The owner puts the streams back to their default values when this is destroyed.
	/// </summary>
	public readonly Sync<bool> ResetStreamsOnDestroy;

	/// <summary>
	/// Asks for the pose before physics. The engine has no separate physics stage, so the pose is
	/// applied in the common update either way.
	/// </summary>
	public readonly Sync<bool> RunBeforePhysics;

	protected override void OnAwake()
	{
		base.OnAwake();
		Position.SetupValueSetHook((IField<float3> field, float3 value) => OnFieldSet(PositionStream.Target, field, value));
		Rotation.SetupValueSetHook((IField<floatQ> field, floatQ value) => OnFieldSet(RotationStream.Target, field, value));
		Scale.SetupValueSetHook((IField<float3> field, float3 value) => OnFieldSet(ScaleStream.Target, field, value));
	}

	private void OnFieldSet<T>(ValueStream<T> stream, IField<T> field, T value)
	{
		if (stream != null && stream.IsOwnedByLocalUser)
		{
			stream.Value = value;
			if (RootSpaceStream.Target != null && RootSpaceStream.Target.IsOwnedByLocalUser)
			{
				RootSpaceStream.Target.Target = Slot.Parent;
			}
		}
		else if (stream != null && !AllowOffsets.Value)
		{
			return;
		}
		field.Value = value;
	}

	protected override void OnCommonUpdate()
	{
		Slot space = RootSpaceStream.Target?.Target;
		Apply(PositionStream.Target, Position, (float3 v) => space == null ? v : Slot.Parent.SpacePointToLocal(in v, space));
		Apply(RotationStream.Target, Rotation, (floatQ v) => space == null ? v : Slot.Parent.SpaceRotationToLocal(in v, space));
		Apply(ScaleStream.Target, Scale, (float3 v) => v);
	}

	private void Apply<T>(ValueStream<T> stream, FieldDrive<T> drive, System.Func<T, T> toLocal)
	{
		if (stream == null || !drive.IsLinkValid || stream.IsOwnedByLocalUser || !stream.HasValidData)
		{
			return;
		}
		drive.Target.Value = toLocal(stream.Value);
	}

	protected override void OnDestroy()
	{
		if (ResetStreamsOnDestroy.Value)
		{
			Reset(PositionStream.Target);
			Reset(RotationStream.Target);
			Reset(ScaleStream.Target);
		}
		base.OnDestroy();
	}

	private static void Reset<T>(ValueStream<T> stream)
	{
		if (stream != null && stream.IsOwnedByLocalUser && !stream.IsRemoved)
		{
			stream.Value = stream.DefaultValue.Value;
		}
	}
}
