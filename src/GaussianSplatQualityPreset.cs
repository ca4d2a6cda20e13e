/*
 * Lists five quality presets, from VeryLow at 0 up to VeryHigh at 4.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public enum GaussianSplatQualityPreset
{
	VeryLow,
	Low,
	Medium,
	High,
	VeryHigh
}
