using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Records a value each update into a ring of the last values, for a line graph: it drives the
/// array, the index of the oldest entry and the range the values span.
/// </summary>
[Category(new string[] { "Utility" })]
public class ValueGraphRecorder : Component
{
	private const int LENGTH = 256;

	public readonly SyncRef<IValue<float>> SourceValue;

	public readonly DriveRef<SyncArray<float>> TargetArray;

	public readonly FieldDrive<int> TargetArrayOffset;

	public readonly FieldDrive<float> RangeMin;

	public readonly FieldDrive<float> RangeMax;

	private int _offset;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (!TargetArray.IsLinkValid)
			return;
		SyncArray<float> array = TargetArray.Target;
		array.EnsureExactCount(LENGTH);
		_offset %= LENGTH;
		array[_offset] = SourceValue.Target?.Value ?? 0f;
		_offset = (_offset + 1) % LENGTH;
		if (TargetArrayOffset.IsLinkValid)
			TargetArrayOffset.Target.Value = _offset;
		float min = float.MaxValue, max = float.MinValue;
		foreach (float value in array)
		{
			min = MathX.Min(min, value);
			max = MathX.Max(max, value);
		}
		if (RangeMin.IsLinkValid)
			RangeMin.Target.Value = min;
		if (RangeMax.IsLinkValid)
			RangeMax.Target.Value = max;
	}
}
