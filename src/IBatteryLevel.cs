/*
 * Exposes the battery level as an Analog value and the charging state as a Digital value.
 */
namespace FenrefenEngine;

public interface IBatteryLevel
{
	Analog BatteryLevel { get; }

	Digital BatteryCharging { get; }
}
