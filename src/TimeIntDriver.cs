/*
 * Each update, writes to an integer field the count of whole steps of world time multiplied by
 * Scale, optionally wrapped into a repeat range that can bounce back and forth.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class TimeIntDriver : Component
{
	public readonly Sync<float> Scale;

	public readonly Sync<int> Repeat;

	public readonly Sync<bool> PingPong;

	public readonly FieldDrive<int> Target;

	protected override void OnInit()
	{
		Scale.Value = 1f;
	}

	protected override void OnCommonUpdate()
	{
		if (Target.IsLinkValid)
		{
			int count = (int)(Time.WorldTime * (float)Scale);
			// A Repeat of zero or less leaves the raw step count unwrapped.
			if (Repeat.Value > 0)
			{
				bool reversed = false;
				if (PingPong.Value)
				{
					// With Repeat 3 and PingPong on, a count of 4 lies in the second half of the
					// 6-step cycle, so it is reversed: 4 % 3 = 1, then 3 - 1 - 1 = 1. One cycle
					// therefore gives 0, 1, 2, 2, 1, 0.
					reversed = count % (Repeat.Value * 2) >= Repeat.Value;
				}
				count %= Repeat.Value;
				if (reversed)
				{
					count = Repeat.Value - 1 - count;
				}
			}
			Target.Target.Value = count;
		}
	}
}
