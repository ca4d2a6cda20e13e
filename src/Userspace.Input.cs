using System.Collections.Generic;

namespace FenrefenEngine;

public partial class Userspace
{
	private static readonly Dictionary<object, List<Grabber>> _grabbers = new Dictionary<object, List<Grabber>>();

	/// <summary>
	/// Links a grabber to a key (one per hand of the user), so that grabbers of the same hand in
	/// different worlds can hand objects to each other.
	/// </summary>
	public static void RegisterGrabber(object linkingKey, Grabber grabber)
	{
		lock (_grabbers)
		{
			if (!_grabbers.TryGetValue(linkingKey, out List<Grabber> list))
			{
				list = new List<Grabber>();
				_grabbers.Add(linkingKey, list);
			}
			list.Add(grabber);
		}
	}

	public static void UnregisterGrabber(object linkingKey, Grabber grabber)
	{
		lock (_grabbers)
		{
			if (_grabbers.TryGetValue(linkingKey, out List<Grabber> list) && list.Remove(grabber) && list.Count == 0)
			{
				_grabbers.Remove(linkingKey);
			}
		}
	}

	/// <summary>
	/// The grabber linked to the key in the world; null when the world has none.
	/// </summary>
	public static Grabber TryGetWorldGrabber(World world, object linkingKey)
	{
		lock (_grabbers)
		{
			if (world != null && _grabbers.TryGetValue(linkingKey, out List<Grabber> list))
			{
				foreach (Grabber grabber in list)
				{
					if (grabber.World == world && !grabber.IsRemoved)
					{
						return grabber;
					}
				}
			}
			return null;
		}
	}

	/// <summary>
	/// The grabber when it holds something; else its linked grabber in userspace when that one
	/// does (things held in the dash stay with the hand); null when neither holds anything.
	/// </summary>
	public static Grabber TryGetGrabberWithItems(Grabber grabber)
	{
		if (grabber == null)
		{
			return null;
		}
		if (grabber.IsHoldingObjects)
		{
			return grabber;
		}
		Grabber linked = grabber.LinkingKey != null ? TryGetWorldGrabber(UserspaceWorld, grabber.LinkingKey) : null;
		return linked != null && linked != grabber && linked.IsHoldingObjects ? linked : null;
	}
}
