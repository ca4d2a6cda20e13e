/*
 * Tracked headset device that exposes its battery level and charging state through IBatteryLevel,
 * and carries connection type, manufacturer and model fields for other code to fill in and read.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class GeneralHeadset : TrackedObject, IBatteryLevel
{
	[AnalogQuantization(-1f, 1f, bits: 10, period: 240, phase: 0, interpolate: false)]
	public readonly Analog BatteryLevel;
	Analog IBatteryLevel.BatteryLevel => this.BatteryLevel;

	[AnalogQuantization(0f, 1f, bits: 10, period: 240, phase: -1, interpolate: true)]
	public readonly Digital BatteryCharging;
	Digital IBatteryLevel.BatteryCharging => this.BatteryCharging;

	public HeadsetConnection ConnectionType;

	public string HeadsetManufacturer;

	public string HeadsetModel;
}
