/*
 * A single mouse or touch pointer, tracked as three press states, a position and a pressure. It
 * records when and where the primary press started and ended, and Update is called with fresh
 * input.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class Pointer
{
	public int Id { get; private set; }

	public PointerType Type { get; private set; }

	public Analog2D Position { get; private set; } = new Analog2D();

	public Digital PrimaryPress { get; private set; } = new Digital();

	public Digital SecondaryPress { get; private set; } = new Digital();

	public Digital TertiaryPress { get; private set; } = new Digital();

	public Analog PressPressure { get; private set; } = new Analog();

	public float2 PressStartPosition { get; private set; }

	public float2 PressEndPosition { get; private set; }

	public DateTime PressStartTime { get; private set; }

	public DateTime PressEndTime { get; private set; }

	/// <summary>
	/// While the press is held, this measures from press start to now; after release, it measures
	/// from start to end. A press at 10.0 s released at 10.5 s gives 0.5.
	/// </summary>
	public float PrimaryPressDuration => (float)((this.PrimaryPress.Held ? DateTime.UtcNow : this.PressEndTime) - this.PressStartTime).TotalSeconds;

	public void SetId(int id, PointerType type)
	{
		this.Id = id;
		this.Type = type;
	}

	public Pointer()
	{
	}

	public Pointer(int id, PointerType type)
	{
		this.Id = id;
		this.Type = type;
	}

	public void Update(in float2 pos, bool primarypress, float deltaTime, float pressure = 1f, bool secondaryPress = false, bool tertiaryPress = false)
	{
		// Button states are updated before the Pressed and Released checks below, so those checks
		// see this call's input.
		this.PrimaryPress.UpdateState(primarypress);
		this.SecondaryPress.UpdateState(secondaryPress);
		this.TertiaryPress.UpdateState(tertiaryPress);

		this.Position.UpdateValue(pos, deltaTime);
		this.PressPressure.UpdateValue(pressure, deltaTime);

		if (this.PrimaryPress.Pressed)
		{
			// Times are UTC, the same clock PrimaryPressDuration reads.
			this.PressStartTime = DateTime.UtcNow;
			this.PressStartPosition = pos;
		}

		if (this.PrimaryPress.Released)
		{
			this.PressEndTime = DateTime.UtcNow;
			this.PressEndPosition = pos;
		}
	}

	public override string ToString()
	{
		return $"Pointer Id: {this.Id}, Position: {this.Position:F1}, PrimaryPress: {this.PrimaryPress}, Pressure: {this.PressPressure:F2}, Secondary: {this.SecondaryPress}, Tertiary: {this.TertiaryPress}";
	}


}
