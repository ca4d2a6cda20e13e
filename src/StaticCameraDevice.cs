/*
 * Keeps the local owner's first StaticCamera input device matched to this component, pushing
 * FieldOfView to it and copying its aspect ratio back.
 */
using System.Linq;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Input/Utility" })]
public class StaticCameraDevice : Component
{
	public readonly SyncRef<User> Owner;

	[Range(5f, 120f, "F0")]
	public readonly Sync<float> FieldOfView;

	public readonly Sync<float> AspectRatio;

	private StaticCamera _staticCamera;

	protected override void OnAwake()
	{
		FieldOfView.Value = 60f;
	}

	protected override void OnCommonUpdate()
	{
		if (Owner.Target == World.LocalUser)
		{
			// The device lookup repeats on each update until one is found, then stays cached.
			if (_staticCamera == null)
			{
				_staticCamera = InputInterface.GetDevices<StaticCamera>().FirstOrDefault();
			}
			if (!(_staticCamera == null))
			{
				AspectRatio.Value = _staticCamera.AspectRatio;
				_staticCamera.FieldOfView = FieldOfView.Value;
			}
		}
	}
}
