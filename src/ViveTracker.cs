using Elements.Core;
using System;

namespace FenrefenEngine;

/// <summary>
/// Generic vive tracker, with battery information - this can be used for unknown tracker models
/// </summary>
public class ViveTracker : MappableTrackedObject, ITracker, IBatteryLevel
{
	private string _uniqueId;

	/// <summary>
	/// The battery level of this tracker
	/// </summary>
	[AnalogQuantization(-1f, 1f, bits: 10, period: 240, phase: 0, interpolate: false)]
	public readonly Analog BatteryLevel;
	Analog IBatteryLevel.BatteryLevel => this.BatteryLevel;

	/// <summary>
	/// True if the device is currently charging
	/// </summary>
	[AnalogQuantization(0f, 1f, bits: 10, period: 240, phase: -1, interpolate: true)]
	public readonly Digital BatteryCharging;
	Digital IBatteryLevel.BatteryCharging => this.BatteryCharging;

	/// <summary>
	/// The 3D model to display
	/// </summary>
	public Uri DisplayModel => OfficialAssets.DeviceModels.SteamVR.vr_tracker_vive_1_0;

	/// <summary>
	/// Unique ID of this tracker (usually serial number)
	/// </summary>
	public override string UniqueID
	{
		get { return this._uniqueId; }
		// Assigning the ID also reinitializes the object with a prefixed identifier. For ID "ABC",
		// UniqueIdentifier becomes "ViveTracker - ABC", while the settings lookup uses the raw
		// "ABC". Input must be set before this runs.
		set
		{
			_uniqueId = value;
			Initialize("ViveTracker - " + _uniqueId);
			// PublicID is a hash of the raw ID combined with the machine ID, so the same tracker
			// gives different tokens on different machines.
			this.PublicID = CryptoHelper.HashIDToToken(_uniqueId + this.Input.Engine.LocalDB.SecretMachineID);
		}
	}

	/// <summary>
	/// Securely unique ID, which cannot be used to detect other players
	/// </summary>
	public string PublicID
	{
		get; private set;
	}
}
