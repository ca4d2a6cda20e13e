/*
 * Strips an avatar hierarchy of collision and camera parts: one capsule collider found under each
 * bone of the rig it finds, plus every camera and camera portal anywhere beneath the root.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public static class AvatarCleanup
{
	public static void OptimizeAvatar(Slot root)
	{
		Rig rig = root.GetComponentInChildren<Rig>();
		if (rig != null)
		{
			foreach (Slot bone in rig.Bones)
			{
				bone.GetComponentInChildren<CapsuleCollider>()?.Destroy();
			}
		}
		// Lists come from a pool and go back once their components are destroyed.
		List<Camera> cameras = Pool.BorrowList<Camera>();
		root.GetComponentsInChildren(cameras);
		foreach (Camera camera in cameras)
		{
			camera?.Destroy();
		}
		Pool.Return(ref cameras);
		List<CameraPortal> portals = Pool.BorrowList<CameraPortal>();
		root.GetComponentsInChildren(portals);
		foreach (CameraPortal portal in portals)
		{
			portal?.Destroy();
		}
		Pool.Return(ref portals);
	}
}
