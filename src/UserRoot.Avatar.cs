using Elements.Core;

namespace FenrefenEngine;

public partial class UserRoot
{
	/// <summary>
	/// The nameplate shown for this user on this machine only, when there is one.
	/// </summary>
	public Slot LocalNameplate { get; set; }

	/// <summary>
	/// Scales the user, keeping their feet where they are: through the user's locomotion when it
	/// has one (so its scale permissions apply), else directly.
	/// </summary>
	public void SetUserScale(float scale)
	{
		LocomotionController locomotion = GetRegisteredComponent<LocomotionController>();
		if (locomotion != null)
		{
			locomotion.SetGlobalScale(scale);
			return;
		}
		float3 feet = FeetPosition;
		GlobalScale = scale;
		FeetPosition = feet;
	}
}
