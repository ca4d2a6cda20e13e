using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Base class for procedural 3D textures. Handles bitmap preparation and GPU upload;
/// subclasses provide the pixel generation and the desired <see cref="GenerateSize"/>.
/// </summary>
[Category(new string[] { "Assets/Procedural Texture3Ds" })]
public abstract partial class ProceduralTexture3DBase : ProceduralAssetProvider<Texture3D>, ITextureProvider, IAssetProvider<ITexture>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>Volume dimensions to generate; must be overridden by subclasses.</summary>
	protected abstract int3 GenerateSize { get; }

	protected Bitmap3D tex3D { get; private set; }

	/// <summary>Pixel format to use for the generated bitmap; subclasses may override to request a specific layout.</summary>
	protected abstract TextureFormat GenerateFormat { get; }
	protected Texture3DUploadHint uploadHint;

	public readonly Sync<TextureFilterMode> FilterMode;

	public readonly Sync<int> AnisotropicLevel;

	public readonly Sync<TextureWrapMode> WrapModeU;

	public readonly Sync<TextureWrapMode> WrapModeV;

	public readonly Sync<TextureWrapMode> WrapModeW;

	public readonly Sync<ColorProfile> Profile;

	/// <summary>Exposes the 3D texture asset as a generic texture.</summary>
	ITexture IAssetProvider<ITexture>.Asset => Asset;

	/// <summary>Release any data cached by the subclass for generating the texture.</summary>
	protected abstract void ClearTextureData();

	/// <summary>Set up synchronized defaults: bilinear filtering, clamp wraps, and sRGB profile.</summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		FilterMode.Value = TextureFilterMode.Bilinear;
		AnisotropicLevel.Value = 8;
		Profile.Value = ColorProfile.sRGB;
		WrapModeU.Value = TextureWrapMode.Clamp;
		WrapModeV.Value = TextureWrapMode.Clamp;
		WrapModeW.Value = TextureWrapMode.Clamp;
	}

	/// <summary>Nothing to do when the asset is created.</summary>
	protected override void AssetCreated(Texture3D asset)
	{
	}

	/// <summary>
	/// Makes a new bitmap when the size, format or profile asked for changed, the old one released.
	/// A size without volume leaves no bitmap.
	/// </summary>
	private void PrepareBitmap()
	{
		int3 size = GenerateSize;
		TextureFormat format = GenerateFormat;
		if (tex3D != null && tex3D.Size == size && tex3D.Format == format && tex3D.Profile == Profile.Value)
		{
			return;
		}
		tex3D?.Buffer?.Dispose();
		tex3D = size.x > 0 && size.y > 0 && size.z > 0 ? new Bitmap3D(size.x, size.y, size.z, format, mipMaps: false, Profile.Value, null, Engine.RenderSystem.HasRenderer ? Engine.RenderSystem : null) : null;
	}

	/// <summary>Runs after the texture data has been updated; does nothing.</summary>
	private void PostprocessTexture()
	{	
	}

	/// <summary>Synchronously regenerate pixel data into the reusable bitmap.</summary>
	protected override void UpdateAssetData(Texture3D asset)
	{
		// PrepareBitmap may leave the bitmap null; generation and postprocessing then run only
		// when a bitmap exists, so a null bitmap skips the fill without throwing.
		PrepareBitmap();
		if (tex3D != null)
		{
			UpdateTextureData(tex3D);
			PostprocessTexture();
		}
	}

	/// <summary>Asynchronously regenerate pixel data into the reusable bitmap.</summary>
	protected sealed override async ValueTask UpdateAssetDataAsync(Texture3D asset)
	{
		PrepareBitmap();
		if (tex3D != null)
		{
			await UpdateTextureDataAsync(tex3D);
			PostprocessTexture();
		}
	}

	/// <summary>Release cached bitmap data without re-generating the next state.</summary>
	protected override void ClearAsset()
	{
		// The buffer is disposed before the reference is dropped so the next update allocates a
		// fresh bitmap instead of reusing freed memory.
		tex3D?.Buffer.Dispose();
		tex3D = null;
		ClearTextureData();
	}

	/// <summary>Upload the currently generated volume bitmap and signal integration when ready.</summary>
	protected override void UploadAssetData(AssetIntegrated integratedCallback)
	{
		// With no prepared bitmap the callback still fires with true, so the asset pipeline is
		// never left waiting for an integration that will not come.
		if (tex3D != null)
		{
			SetFromCurrentBitmap(uploadHint, integratedCallback);
		}
		else
		{
			integratedCallback(true);
		}
	}

	/// <summary>Update the GPU side to the currently prepared 3D bitmap with sampler settings and optional integration callback.</summary>
	/// <param name="hint">Upload hint for the volume; it is always marked as readable.</param>
	/// <param name="integratedCallback">If provided, this callback runs when the GPU finishes integrating the new volume; otherwise a shared handler that reports the integration update is used.</param>
	protected void SetFromCurrentBitmap(Texture3DUploadHint hint, AssetIntegrated integratedCallback = null)
	{
		// The shared handler is created once and cached, so repeated uploads without a callback
		// reuse one delegate instead of allocating a new one each time.
		if (integratedCallback == null && _assetIntegrated == null)
		{
			_assetIntegrated = TextureIntegrated;
		}
		// Readable is forced on every upload regardless of the caller's hint, because the hint is
		// passed by value and only this copy changes.
		hint.readable = true;
		Asset.SetFromBitmap3D(tex3D, hint, FilterMode.Value, (int)AnisotropicLevel, WrapModeU, WrapModeV, WrapModeW, integratedCallback ?? _assetIntegrated);
	}

	private AssetIntegrated _assetIntegrated;

	/// <summary>Notify listeners that the 3D texture instance has been updated after a successful upload.</summary>
	private void TextureIntegrated(bool instanceChanged)
	{
		AssetIntegrationUpdated(instanceChanged);
	}

	/// <summary>Fill the currently reusable 3D bitmap with voxel colors; subclasses supply the algorithm.</summary>
	protected virtual void UpdateTextureData(Bitmap3D tex3D)
	{
		// Subclasses that generate synchronously must override this; the base throws so a missing
		// override fails loudly instead of producing an empty volume.
		throw new NotImplementedException("Derived class must override this method");
	}

	/// <summary>Asynchronously fill the reusable 3D bitmap with voxel colors. Throws if not overridden.</summary>
	protected virtual Task UpdateTextureDataAsync(Bitmap3D tex3D)
	{
		// Because UpdateAssetDataAsync is sealed and always calls this, any subclass used through
		// the async path must override it or the update throws.
		throw new NotImplementedException("Derived class must override this method");
	}

	/// <summary>Add an inspector button that spawns a visualizer for the procedural 3D texture.</summary>
	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);
		UIBuilder builder = ui;
		LocaleString label = "Inspector.Texture3D.SpawnVisualizer".AsLocaleKey();
		builder.Button(in label, OnSpawnVisualizer);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSpawnVisualizer(IButton button, ButtonEventData data)
	{
		// The visualizer goes under the local user space, named after this component's slot with a
		// fixed suffix.
		Slot slot = LocalUserSpace.AddSlot(Slot.Name + " 3D Texture Visualizer");
		SlotPositioning.PositionInFrontOfUser(slot);
		UniversalImporter.SpawnVolume(slot, this);
	}
}
