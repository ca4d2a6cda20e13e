/*
 * Imports images and LUT files into a world slot. ImportImage first turns the source into a URI by
 * saving an in-memory bitmap, reusing an asset URI, or importing a local file, which it can
 * optionally strip of metadata or convert. It then attaches a StaticTexture2D and adds export and
 * proxy components through SetupTextureProxyComponents. Non-perspective projections get a sphere
 * from Create360Sphere. Perspective images wait for the texture to load and then get a sized quad
 * from CreateQuad. Both display builders call SetupStereoLayout, and the slow steps run after
 * awaiting ToBackground, while slot changes happen after awaiting ToWorld.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using Renderite.Shared;
using File = System.IO.File;

namespace FenrefenEngine;

public static class ImageImporter
{
	/// <summary>
	/// Sets a UV scale and offset for each eye so that each eye samples its own half of a packed
	/// stereo image: the scale sets the size of the half and the offset sets its corner. A layout
	/// value that is not listed leaves the material unchanged.
	/// </summary>
	public static void SetupStereoLayout(IStereoMaterial stereoMaterial, StereoLayout stereoLayout)
	{
		switch (stereoLayout)
		{
		// With no stereo, the stereo transform is turned off and both eyes use identity values, so
		// each sees the whole image.
		case StereoLayout.None:
			stereoMaterial.StereoTextureTransform = false;
			stereoMaterial.LeftEyeTextureScale = new float2(1f, 1f);
			stereoMaterial.LeftEyeTextureOffset = new float2(0f, 0f);
			stereoMaterial.RightEyeTextureScale = new float2(1f, 1f);
			stereoMaterial.RightEyeTextureOffset = new float2(0f, 0f);
			break;
		// Side by side, each eye gets half the width, with the left eye at u=0 and the right eye
		// at u=0.5. For example, a 4000x1000 image gives each eye a 2000x1000 region. The inverted
		// case swaps the two offsets.
		case StereoLayout.Horizontal:
			stereoMaterial.StereoTextureTransform = true;
			stereoMaterial.LeftEyeTextureScale = new float2(0.5f, 1f);
			stereoMaterial.LeftEyeTextureOffset = new float2(0f, 0f);
			stereoMaterial.RightEyeTextureScale = new float2(0.5f, 1f);
			stereoMaterial.RightEyeTextureOffset = new float2(0.5f, 0f);
			break;
		case StereoLayout.HorizontalInverted:
			stereoMaterial.StereoTextureTransform = true;
			stereoMaterial.LeftEyeTextureScale = new float2(0.5f, 1f);
			stereoMaterial.LeftEyeTextureOffset = new float2(0.5f, 0f);
			stereoMaterial.RightEyeTextureScale = new float2(0.5f, 1f);
			stereoMaterial.RightEyeTextureOffset = new float2(0f, 0f);
			break;
		// The left eye reads the half that starts at v=0.5 and the right eye reads the half at
		// v=0. VerticalInverted swaps these offsets.
		case StereoLayout.Vertical:
			stereoMaterial.StereoTextureTransform = true;
			stereoMaterial.LeftEyeTextureScale = new float2(1f, 0.5f);
			stereoMaterial.LeftEyeTextureOffset = new float2(0f, 0.5f);
			stereoMaterial.RightEyeTextureScale = new float2(1f, 0.5f);
			stereoMaterial.RightEyeTextureOffset = new float2(0f, 0f);
			break;
		case StereoLayout.VerticalInverted:
			stereoMaterial.StereoTextureTransform = true;
			stereoMaterial.LeftEyeTextureScale = new float2(1f, 0.5f);
			stereoMaterial.LeftEyeTextureOffset = new float2(0f, 0f);
			stereoMaterial.RightEyeTextureScale = new float2(1f, 0.5f);
			stereoMaterial.RightEyeTextureOffset = new float2(0f, 0.5f);
			break;
		}
	}

	/// <summary>
	/// Attaches the components that let the slot act as a texture item. It always adds an
	/// exportable, a reference proxy and an asset proxy, and adds a thumbnail source and a snap
	/// plane only for perspective images.
	/// </summary>
	public static void SetupTextureProxyComponents(Slot targetSlot, IAssetProvider<Texture2D> texture,
		StereoLayout stereoLayout, ImageProjection projection, bool setupPhotoMetadata)
	{
		targetSlot.AttachComponent<TextureExportable>().Texture.Target = texture;
		if (projection == ImageProjection.Perspective)
		{
			var itemTextureThumbnailSource = targetSlot.AttachComponent<ItemTextureThumbnailSource>();
			itemTextureThumbnailSource.Texture.Target = texture;
			// For stereo layouts the thumbnail is cropped to the half at the origin, so it shows a
			// single eye's image and not both halves.
			switch (stereoLayout)
			{
			case StereoLayout.Horizontal:
			case StereoLayout.HorizontalInverted:
				itemTextureThumbnailSource.Crop.Value = new Rect(0f, 0f, 0.5f, 1f);
				break;
			case StereoLayout.Vertical:
			case StereoLayout.VerticalInverted:
				itemTextureThumbnailSource.Crop.Value = new Rect(0f, 0f, 1f, 0.5f);
				break;
			}
			targetSlot.AttachComponent<SnapPlane>();
		}
		targetSlot.AttachComponent<ReferenceProxy>().Reference.Target = texture;
		targetSlot.AttachComponent<AssetProxy<Texture2D>>().AssetReference.Target = texture;
		if (setupPhotoMetadata)
		{
			var photoMetadata = targetSlot.AttachComponent<PhotoMetadata>();
			photoMetadata.SetFromCurrentWorld();
			photoMetadata.CameraFOV.Value = targetSlot.World.LocalUserDesktopFOV;
			// Is360 is true only for the full 360 projection, so a 180 image is recorded as not
			// 360.
			photoMetadata.Is360.Value = projection == ImageProjection.Equirectangular360;
			photoMetadata.StereoLayout.Value = stereoLayout;
		}
	}

	/// <summary>
	/// Builds a sphere textured through a projection material. The field of view is 360x180 for
	/// full panoramas and 180x180 for half panoramas. When a collider is added, it reuses the same
	/// sphere mesh. The projection is checked after the components are attached, so a Perspective
	/// value throws with those components already on the slot.
	/// </summary>
	public static void Create360Sphere(Slot slot, ITexture2DProvider texture, StereoLayout layout = StereoLayout.None, ImageProjection projection = ImageProjection.Equirectangular360, bool addCollider = true)
	{
		var projection360Material = slot.AttachComponent<Projection360Material>();
		var sphereMesh = slot.AttachComponent<SphereMesh>();
		var meshRenderer = slot.AttachComponent<MeshRenderer>();
		meshRenderer.Mesh.Target = sphereMesh;
		meshRenderer.Material.Target = projection360Material;
		projection360Material.Texture.Target = texture;
		SetupStereoLayout(projection360Material, layout);
		if (addCollider)
		{
			var meshCollider = slot.AttachComponent<MeshCollider>();
			meshCollider.Mesh.Target = sphereMesh;
		}
		switch (projection)
		{
		case ImageProjection.Equirectangular180:
			projection360Material.FieldOfView.Value = new float2(180f, 180f);
			break;
		case ImageProjection.Equirectangular360:
			projection360Material.FieldOfView.Value = new float2(360f, 180f);
			break;
        default:
			throw new Exception("Invalid projection: " + projection);
		}
	}

	/// <summary>
	/// Builds a double-sided unlit quad whose size is driven from the texture's dimensions. It
	/// starts with alpha blending and switches to opaque only after a later check finds no
	/// transparent pixels.
	/// </summary>
	public static void CreateQuad(Slot slot, IAssetProvider<ITexture2D> texture, StereoLayout layout = StereoLayout.None, bool addCollider = true)
	{
		var unlitMaterial = slot.AttachComponent<UnlitMaterial>();
		var quadMesh = slot.AttachComponent<QuadMesh>();
		var meshRenderer = slot.AttachComponent<MeshRenderer>();
		meshRenderer.Mesh.Target = quadMesh;
		meshRenderer.Material.Target = unlitMaterial;
		unlitMaterial.Texture.Target = texture;
		unlitMaterial.Sidedness.Value = Sidedness.Double;
		SetupStereoLayout(unlitMaterial, layout);
		unlitMaterial.BlendMode.Value = BlendMode.Alpha;
		// Normal-map decoding is enabled only for a StaticTexture2D whose IsNormalMap is true.
		// Other texture providers skip this step.
		if (texture is StaticTexture2D { IsNormalMap.Value: true })
		{
			unlitMaterial.DecodeAsNormalMap.Value = true;
		}
		// The driver writes a normalized texture size to the quad. For stereo layouts the ratio
		// halves one axis so the quad matches one eye's aspect. For example, a 4000x1000
		// side-by-side image is sized as 2000x1000 before normalization.
		var textureSizeDriver = slot.AttachComponent<TextureSizeDriver>();
		textureSizeDriver.Texture.Target = texture;
		textureSizeDriver.DriveMode.Value = TextureSizeDriver.Mode.Normalized;
		textureSizeDriver.Target.Target = quadMesh.Size;
		switch (layout)
		{
		case StereoLayout.Horizontal:
		case StereoLayout.HorizontalInverted:
			textureSizeDriver.Ratio.Value = new float2(0.5f, 1f);
			break;
		case StereoLayout.Vertical:
		case StereoLayout.VerticalInverted:
			textureSizeDriver.Ratio.Value = new float2(1f, 0.5f);
			break;
		}
        if (addCollider)
        {
	        var boxCollider = slot.AttachComponent<BoxCollider>();
	        // The collider's size follows the quad's XY size through a drive, and its type is set
	        // to NoCollision.
	        boxCollider.Size.DriveFromXY(quadMesh.Size);
	        boxCollider.Type.Value = ColliderType.NoCollision;
        }
		// The pixel scan runs as a background task because it reads the original texture data. The
		// blend change is then pushed back through RunSynchronously. If the asset is not yet a
		// Texture2D at this point, the blend mode stays Alpha.
		if (texture.Asset is Texture2D tex2D)
		{
			slot.World.Coroutines.StartBackgroundTask(async () =>
			{
				if (!(await tex2D.GetOriginalTextureData().ConfigureAwait(false)).HasTransparentPixels())
				{
					unlitMaterial.RunSynchronously(delegate
					{
						unlitMaterial.BlendMode.Value = BlendMode.Opaque;
					});
				}
			});
		}
	}

	/// <summary>
	/// Waits for the file, copies it into the local database, and returns to world context before
	/// touching the slot. The LUT then loads from a file URI built from the copied path.
	/// </summary>
	public static async Task<Result> ImportLUT(ImportItem item, Slot targetSlot)
	{
		item.WaitForFile();
		string path = (await targetSlot.World.Engine.LocalDB.ImportLocalAssetAsync(item.filePath, FenrefenEngine.Store.LocalDB.ImportLocation.Copy, null).ConfigureAwait(false)).LocalPath;
		await default(ToWorld);
		targetSlot.Name = item.itemName;
		StaticLUT staticLUT = targetSlot.AttachComponent<StaticLUT>();
		staticLUT.URL.Value = new Uri("file://" + path);
		targetSlot.AttachComponent<ReferenceProxy>().Reference.Target = staticLUT;
		targetSlot.AttachComponent<AssetProxy<Texture2D>>().AssetReference.Target = staticLUT;
		return Result.Success();
	}

	public static async Task<Result> ImportImage(ImportItem item, Slot targetSlot, bool addCollider = true, ImageProjection projection = ImageProjection.Perspective, StereoLayout stereoLayout = StereoLayout.None, float3? forward = null, TextureConversion convert = TextureConversion.Auto, bool setupScreenshotMetadata = false, bool pointFiltering = false, bool uncompressed = false, bool alphaBleed = false, bool stripMetadata = false)
	{
		Uri uri;
		// The source is chosen in order of priority: an in-memory asset first, then assetUri, then
		// filePath.
		if (item.inMemoryAsset != null)
		{
			switch (item.inMemoryAsset)
			{
			case Bitmap2D data:
			{
				// Saving runs in the background, and each branch returns to the world before the
				// slot is modified later on.
				await default(ToBackground);
				uri = await targetSlot.Engine.LocalDB.SaveAssetAsync(data, "webp", int.MaxValue, true).ConfigureAwait(false);
				await default(ToWorld);
				break;
			}
			case Bitmap3D data:
			{
				await default(ToBackground);
				uri = await targetSlot.Engine.LocalDB.SaveAssetAsync(data, "3dtex").ConfigureAwait(false);
				await default(ToWorld);
				break;
			}
			case BitmapCube data:
			{
				await default(ToBackground);
				uri = await targetSlot.Engine.LocalDB.SaveAssetAsync(data).ConfigureAwait(false);
				await default(ToWorld);
				break;
			}
			default:
				return Result.Failure("Unsupported in memory asset type: " + item.inMemoryAsset.GetType());
			}
		}
		else if (item.assetUri != null)
		{
			uri = item.assetUri;
		}
		else
		{
			uri = new Uri(item.filePath);
			// A path that is not a well-formed URI string is imported as a local file. A
			// well-formed one is used directly as the texture URL.
			if (!uri.IsWellFormedOriginalString())
			{
				await default(ToBackground);
				LocalDB localDB = targetSlot.World.Engine.LocalDB;
				// Copy leaves the user's file where it is. A temp file produced by stripping or
				// converting is moved in instead.
				FenrefenEngine.Store.LocalDB.ImportLocation location = FenrefenEngine.Store.LocalDB.ImportLocation.Copy;
				string sourcePath = item.filePath;
				if (stripMetadata)
				{
					string path = localDB.GetTempFilePath(item.extension);
					// If stripping fails, the method returns a failure before anything is attached
					// to the slot.
					if (TextureEncoder.ClearMetadata(sourcePath, path))
					{
						location = FenrefenEngine.Store.LocalDB.ImportLocation.Move;
						sourcePath = path;
					}
					else
					{
						return Result.Failure("Unable to strip meta-data.");
					}
				}
				if (convert != TextureConversion.Auto)
				{
					string path = ConvertImage(sourcePath, convert, localDB);
					// ConvertImage returns the input path unchanged for unhandled conversions. A
					// different path means a new temp file, so the import moves that file in.
					if (path != sourcePath)
					{
						sourcePath = path;
						location = FenrefenEngine.Store.LocalDB.ImportLocation.Move;
					}
				}
				uri = await localDB.ImportLocalAssetAsync(sourcePath, location).ConfigureAwait(false);
				await default(ToWorld);
			}
		}
		targetSlot.Name = item.itemName;
		if (forward.HasValue)
		{
			Slot slot = targetSlot;
			float3 vector = forward.Value;
			float3 to = float3.Forward;
			// Rotates the slot so that the given forward direction maps onto float3.Forward. For
			// example, forward = float3.Forward gives an identity rotation.
			slot.LocalRotation = floatQ.FromToRotation(in vector, in to);
		}
		StaticTexture2D texture = targetSlot.AttachComponent<StaticTexture2D>();
		texture.URL.Value = uri;
		if (pointFiltering)
		{
			texture.FilterMode.Value = TextureFilterMode.Point;
		}
		if (uncompressed)
		{
			// Uncompressed textures also get PowerOfTwoAlignThreshold set to 0.
			texture.Uncompressed.Value = true;
			texture.PowerOfTwoAlignThreshold.Value = 0f;
		}
		if (alphaBleed)
		{
			await texture.BleedColorToAlpha();
		}
		SetupTextureProxyComponents(targetSlot, texture, stereoLayout, projection, setupScreenshotMetadata);
		if (projection != ImageProjection.Perspective)
		{
			Create360Sphere(targetSlot, texture, stereoLayout, projection, addCollider);
		}
		else
		{
			// Perspective images wait one update at a time until the asset is available. This
			// happens before CreateQuad, which reads texture.Asset for its transparency check.
			while (!texture.IsAssetAvailable)
			{
				await default(NextUpdate);
			}
			CreateQuad(targetSlot, texture, stereoLayout, addCollider);
		}
		if (setupScreenshotMetadata)
		{
			// PhotoMetadata exists only when SetupTextureProxyComponents was told to add it, so
			// the lookup is null-conditional.
			targetSlot.GetComponentInChildren<PhotoMetadata>()?.NotifyOfScreenshot();
		}
		return Result.Success();
	}

	/// <summary>
	/// Writes the converted image to a temp file whose extension matches the target format and
	/// returns that path. Auto and any other unlisted value return the input path unchanged.
	/// </summary>
	private static string ConvertImage(string path, TextureConversion conversion, LocalDB localDB)
	{
		switch (conversion)
		{
		case TextureConversion.PNG:
		{
			string pngPath = localDB.GetTempFilePath("png");
			TextureEncoder.ConvertToPNG(path, pngPath);
			return pngPath;
		}
		case TextureConversion.JPEG:
		{
			string jpgPath = localDB.GetTempFilePath("jpg");
			TextureEncoder.ConvertToJPG(path, jpgPath);
			return jpgPath;
		}
		case TextureConversion.WEBP:
		{
			string tempFilePath = localDB.GetTempFilePath("webp");
			TextureEncoder.ConvertToWEBP(path, tempFilePath, -1, 80);
			return tempFilePath;
		}
		default:
			return path;
		}
	}
}
