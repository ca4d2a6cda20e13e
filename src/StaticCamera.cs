/*
 * Input device holding camera values: a directly settable field of view, plus an aspect ratio and
 * a camera type that change only through their update methods.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class StaticCamera : InputDevice
{
	public float FieldOfView;

	public float AspectRatio { get; private set; }

	public StaticCameraType CameraType { get; private set; }

	public void UpdateAspectRatio(float aspectRatio)
	{
		AspectRatio = aspectRatio;
	}

	public void SetCameraType(StaticCameraType type)
	{
		CameraType = type;
	}
}
