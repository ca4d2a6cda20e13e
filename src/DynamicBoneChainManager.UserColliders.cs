using Elements.Core;

namespace FenrefenEngine;

public partial class DynamicBoneChainManager
{
	private partial class UserColliders
	{
		/// <summary>
		/// The spheres of the user's body for this update: the head, the body below it and the
		/// user's own dynamic bone colliders, unless DynamicBonePlayerColliders turns the default
		/// ones off. Spheres left over from the last update are dropped.
		/// </summary>
		public void Update()
		{
			boneIndex = 0;
			UserRoot root = User.Root;
			if (root != null)
			{
				DynamicBonePlayerColliders custom = root.GetRegisteredComponent<DynamicBonePlayerColliders>();
				float scale = root.GlobalScale;
				float3 head = root.HeadPosition;
				if (custom == null || !custom.DisableDefaultHeadColliders.Value)
				{
					Add(in head, HEAD_RADIUS * scale, HEAD_COLLIDER_FLAG);
				}
				if (custom == null || !custom.DisableDefaultBodyColliders.Value)
				{
					float3 body = head - root.Slot.Up * (BODY_OFFSET * scale);
					Add(in body, BODY_RADIUS * scale, BODY_COLLIDER_FLAG);
				}
				if (custom != null)
				{
					foreach (IDynamicBoneCollider collider in custom.Colliders)
					{
						if (collider is DynamicBoneSphereCollider sphere && sphere.Enabled && sphere.Slot.IsActive)
						{
							float3 position = sphere.Slot.GlobalPosition;
							Add(in position, sphere.Slot.LocalScaleToGlobal(sphere.Radius.Value), GENERIC_COLLIDER_FLAG);
						}
					}
				}
			}
			boneIndex--;
			TrimColliders();
			boneIndex++;
		}

		private void Add(in float3 position, float radius, byte mask)
		{
			ref ColliderData data = ref AllocateColliderData();
			data.position = position;
			data.radius = radius;
			data.mask = mask;
			data.type = DynamicBoneCollisionDataType.Regular;
		}
	}
}
