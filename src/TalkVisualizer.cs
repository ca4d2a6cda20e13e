/*
 * Declares an input reference, a base color, drives for material color and light intensity, and a
 * smoothing field, with no behaviour of its own.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Rendering" })]
public class TalkVisualizer : Component
{
	public readonly SyncRef<RawOutput<float>> Input;

	public readonly Sync<colorX> BaseColor;

	public readonly DriveRef<Sync<colorX>> MaterialColor;

	public readonly DriveRef<Sync<float>> LightIntensity;

	private float smoothIntensity;
}
