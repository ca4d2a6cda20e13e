/*
 * Turns the slot's visible meshes into a copy that inflates and then explodes when the slot is
 * destroyed. OnDestroying moves the enabled renderers under a new non-persistent root slot. It
 * swaps each of their materials for a PBS_DisplaceMetallic that keeps the source textures and
 * colors, and hands those materials to the AprilFoolsExplode coroutine. The coroutine raises the
 * vertex displacement on each update for about one second. It then fires a particle burst and an
 * explosion sound from a separate slot at the center of the bounds, and destroys the root.
 */
using System.Collections.Generic;
using System.Linq;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.PhotonDust;

namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
public class ViolentAprilFoolsExplosion : Component
{
	// Displacement bias reached at the end of the bloat, scaled linearly from zero; OnAwake sets
	// it to 1.
	public readonly Sync<float> BloatMagnitude;

	protected readonly AssetRef<AudioClip> _bloatingClip;

	protected readonly AssetRef<AudioClip> _explosionClip;

	protected override void OnAwake()
	{
		BloatMagnitude.Value = 1f;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_bloatingClip.Target = base.Slot.AttachAudioClip(OfficialAssets.Common.Sound_Effect.Bloating);
		_explosionClip.Target = base.Slot.AttachAudioClip(OfficialAssets.Common.Sound_Effect.Explosion);
		AssetLoaderExtensions.ForceLoad<Material>(base.Slot.AttachComponent<PBS_DisplaceMetallic>());
	}

	protected override void OnDestroying()
	{
		// Returns early when the component is disabled or when any child permission reports
		// CanSave as false, so the slot is then destroyed with no effect.
		if (!base.Enabled || base.Slot.GetComponentInChildren<IItemPermissions>((IItemPermissions p) => !p.CanSave) != null)
		{
			return;
		}
		// Disabling first makes any later call stop at the check above.
		base.Enabled = false;
		Slot root = base.World.AddSlot("Violent Explosion");
		root.PersistentSelf = false;
		// The root copies the slot's transform but is added to the world rather than under the
		// slot, so the meshes moved into it keep their place and are not destroyed with the slot.
		root.CopyTransform(base.Slot);
		List<PBS_DisplaceMaterial> displaceMaterials = new List<PBS_DisplaceMaterial>();
		foreach (SimpleAwayIndicator indicator in base.Slot.GetComponentsInChildren<SimpleAwayIndicator>())
		{
			indicator.Restore();
			indicator.Destroy();
		}
		foreach (MeshRenderer item in base.Slot.GetComponentsInChildren<MeshRenderer>((MeshRenderer r) => r.Enabled && r.Slot.IsActive))
		{
			// A renderer whose parent already lies under root came along with a slot moved
			// earlier, so its own slot stays inside that moved hierarchy.
			if (!item.Slot.Parent.IsChildOf(root))
			{
				item.Slot.Parent = root;
			}
			for (int i = 0; i < item.Materials.Count; i++)
			{
				IAssetProvider<Material> material = item.Materials[i];
				// Null material entries are skipped and stay null on the renderer.
				if (material == null)
				{
					continue;
				}
				PBS_DisplaceMetallic metallic = root.AttachComponent<PBS_DisplaceMetallic>();
				metallic.CopyProperties((Worker)material, false, null);
				// When a material is both kinds, the PBS values set below overwrite the common
				// ones.
				if (material is ICommonMaterial common)
				{
					metallic.AlbedoTexture.Target = common.MainTexture;
					metallic.AlbedoColor.Value = common.Color;
				}
				if (material is IPBS_Material pbr)
				{
					metallic.AlbedoTexture.Target = pbr.AlbedoTexture;
					metallic.AlbedoColor.Value = pbr.AlbedoColor;
					metallic.NormalMap.Target = pbr.NormalMap;
					metallic.NormalScale.Value = pbr.NormalScale;
					metallic.EmissiveColor.Value = pbr.EmissiveColor;
					metallic.EmissiveMap.Target = pbr.EmissiveMap;
				}
				// As a last resort, the first non-null texture reference on the source material,
				// in member order, becomes the albedo.
				if (metallic.AlbedoTexture.Target == null)
				{
					List<AssetRef<ITexture2D>> list = ((Worker)material).GetSyncMembers<AssetRef<ITexture2D>>().Where((AssetRef<ITexture2D> ar) => ar.Target != null).ToList();
					if (list.Count > 0)
					{
						metallic.AlbedoTexture.Target = list[0].Target;
					}
				}
				item.Materials[i] = metallic;
				displaceMaterials.Add(metallic);
			}
		}
		// The coroutine runs on root, which is not under this slot.
		root.StartCoroutine(AprilFoolsExplode(root, (float)BloatMagnitude, displaceMaterials));
	}

	private static IEnumerator<Context> AprilFoolsExplode(Slot root, float magnitude, List<PBS_DisplaceMaterial> materials)
	{
		Slot explosion = root.World.AddSlot("Explosion");
		StaticAudioClip clip = explosion.AttachAudioClip(OfficialAssets.Common.Sound_Effect.Bloating);
		StaticAudioClip explosionClip = explosion.AttachAudioClip(OfficialAssets.Common.Sound_Effect.Explosion);
		AssetLoaderExtensions.ForceLoad<AudioClip>((IAssetProvider<AudioClip>)explosionClip);
		root.PlayOneShot((IAssetProvider<AudioClip>)clip, 1f);
		explosion.PersistentSelf = false;
		PhotonDust.ParticleSystemHelper.ParticleSystemComponents<UnlitMaterial> components = explosion.SetupParticleSystem<UnlitMaterial>(true, false, false, true);
		components.Material.UseVertexColors.Value = true;
		components.Material.Texture.Target = explosion.AttachTexture(OfficialAssets.Common.Particles.Effects.Flame_Atlas8x8);
		PhotonDust.SphereEmitter sphereEmitter = components.System.AddEmitter<PhotonDust.SphereEmitter>(explosion);
		components.Material.BlendMode.Value = BlendMode.Additive;
		// With a rate of zero and the emitter disabled, nothing is emitted until it is enabled
		// after the bloat; enabling it then fires one burst of 200 to 400 particles.
		sphereEmitter.Rate.Value = 0f;
		sphereEmitter.Enabled = false;
		sphereEmitter.Radius.Value = 0.5f;
		sphereEmitter.BurstOnActivatedMin.Value = 200f;
		sphereEmitter.BurstOnActivatedMax.Value = 400f;
		components.Gravity.Gravity.Value = 0.5f;
		components.Speed.MinValue.Value = 0f;
		components.Speed.MaxValue.Value = 15f;
		components.Colors.MinValue.Value = colorX.White;
		components.Colors.MaxValue.Value = new colorX(1f, 0.8f, 0.5f);
		components.Size.MinValue.Value = 2f;
		components.Size.MaxValue.Value = 4f;
		TextureSheetAnimator animator = components.Style.AddModule<PhotonDust.TextureSheetAnimator>();
		// The 8 by 8 grid matches the flame atlas texture set above.
		animator.TileGridSize.Value = new int2(8, 8);
		animator.AnimationType.Value = global::PhotonDust.TextureSheetAnimationType.WholeSheet;
		components.Lifetime.MinValue.Value = 2f;
		components.Lifetime.MaxValue.Value = 5f;
		float counter = 0f;
		// Example: with a 0.016 s delta and a magnitude of 1, the loop runs about 63 updates; the
		// bias is set before counter grows, so its last value stays just under the magnitude.
		while (counter < 1f)
		{
			yield return Context.WaitForNextUpdate();
			foreach (PBS_DisplaceMaterial material in materials)
			{
				material.VertexDisplaceBias.Value = counter * magnitude;
			}
			counter += root.Time.Delta;
		}
		// Bounds are measured after the bloat, so the burst is centered on the inflated meshes.
		BoundingBox bounds = BoundsHelper.ComputeBoundingBox(root);
		explosion.GlobalPosition = bounds.Center;
		sphereEmitter.Enabled = true;
		explosion.PlayOneShot((IAssetProvider<AudioClip>)explosionClip, 1f);
		// The explosion slot is separate from root, so it outlives the next line and is removed
		// after 6 seconds, one second past the longest particle lifetime.
		explosion.RunInSeconds(6f, explosion.Destroy);
		root.DestroyPreservingAssets();
	}
}
