/*
 * Collects, for the local user, the grabbables registered during a frame. Registrations go into
 * _newGrabbables. At each update, run with a low update order, the two lists swap, so Grabbables
 * exposes the last frame's registrations while the other list is cleared for reuse. The extensions
 * find or attach the component on the world's local user.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

[DefaultUpdateOrder(-10000)]
public class DynamicGrababbles : UserComponent
{
	private List<IGrabbable> _lastFrameGrabbables = new List<IGrabbable>();

	private List<IGrabbable> _newGrabbables = new List<IGrabbable>();

	/// <summary>
	/// Exposes the list of grabbables to consumers.
	/// </summary>
	public IEnumerable<IGrabbable> Grabbables => _lastFrameGrabbables;

	/// <summary>
	/// Manages the list of dynamic grabbables every frame.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		if (base.User.IsLocalUser)
		{
			// Swapping reuses both lists without allocating; a grabbable must register again every
			// frame to stay listed.
			List<IGrabbable> lastFrameGrabbables = _newGrabbables;
			_newGrabbables = _lastFrameGrabbables;
			_lastFrameGrabbables = lastFrameGrabbables;
			_newGrabbables.Clear();
		}
	}

	public void RegisterGrabbable(IGrabbable grabbable)
	{
		_newGrabbables.Add(grabbable);
	}
}
public static class DynamicGrabbablesExtensions
{
	public static void RegisterDynamicGrabbable(this IGrabbable grabbable)
	{
		grabbable.World.LocalUser.GetComponentOrAttach<DynamicGrababbles>().RegisterGrabbable(grabbable);
	}

	public static IEnumerable<IGrabbable> GetDynamicGrabbables(this World world)
	{
		return world.LocalUser.GetComponentOrAttach<DynamicGrababbles>().Grabbables;
	}
}
