/*
 * Builds the option sets for importing a model through Assimp. Its preset factories also supply
 * the MaterialMapper delegate, which turns each Assimp material and its list of TextureMapping
 * entries into an engine material component on a slot. Each delegate captures the settings
 * instance that its factory returned, so flags changed afterwards still apply when the mapper
 * runs, such as ImportAlbedoColor, ImportEmissive, CalculateTextureAlpha or
 * GenerateRandomMaterialColors. Textures that have no Assimp slot go through
 * ExternalTextureMappings, looked up by a stripped file-name suffix. Checks that need pixel data
 * run as world coroutines that wait for the asset, read it off the world thread and return to it
 * before touching components.
 */
using Assimp;
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FenrefenEngine
{
	/// <summary>
	/// One texture handed to a MaterialMapper: either an Assimp texture slot or an external name,
	/// plus the engine texture provider made for it.
	/// </summary>
	public struct TextureMapping
	{
		public TextureSlot assimp;

		public string external;

		public ITexture2DProvider engineProvider;

		/// <summary>
		/// Both constructors leave this null (unknown).
		/// </summary>
		public bool? hasAlpha;

		/// <summary>
		/// Tells the two kinds apart: the external-name constructor sets this string, and the slot
		/// constructor leaves it null.
		/// </summary>
		public bool IsExternal => external != null;

		public TextureMapping(string external, ITexture2DProvider engineProvider)
		{
			this.external = external;
			this.engineProvider = engineProvider;
			// Struct constructors must assign every field, so the unused half is set to its
			// default.
			assimp = default(TextureSlot);
			hasAlpha = null;
		}

		public TextureMapping(TextureSlot assimp, ITexture2DProvider engineProvider)
		{
			this.assimp = assimp;
			this.engineProvider = engineProvider;
			external = null;
			hasAlpha = null;
		}
	}

	public partial class ModelImportSettings
	{
		/// <summary>
		/// Binds a set of external texture names to the action that puts such a texture onto a
		/// material.
		/// </summary>
		public class ExternalMapping
		{
			/// <summary>
			/// The names are matched by exact List.Contains, so callers compare against lowercase
			/// suffixes like those returned by StripExternalName.
			/// </summary>
			public readonly List<string> external = new List<string>();

			public readonly Action<IAssetProvider<Material>, IAssetProvider<ITexture2D>> mapper;

			public ExternalMapping(Action<IAssetProvider<Material>, IAssetProvider<ITexture2D>> mapping, params string[] external)
			{
				mapper = mapping;
				this.external.AddRange(external);
			}
		}

		/// <summary>
		/// Defaults to -1 rather than 0.
		/// </summary>
		public int MaxTextureSize = -1;

		public bool Center;

		public bool Ground;

		public bool Rescale;

		public bool RescaleByHeightOnly;

		public float Scale = 1f;

		public PBR_TextureFormat PBR_TextureFormat;

		public Winding Winding;

		public TextureConversion TextureConversion;

		public bool GenerateColliders;

		public bool GenerateSnappables;

		public bool GenerateSkeletonBoneVisuals;

		public bool ForceTpose;

		public bool GenerateTimelapse;

		public bool ForcePointCloud;

		public bool CalculateTextureAlpha;

		public bool ImportImagesByName;

		public float3 ImagesForwardAxis;

		public bool CalculateNormals;

		public bool CalculateTangents;

		public bool ImportVertexColors;

		public bool ImportBones;

		public bool ImportAnimations;

		public bool DeduplicateInstances;
		public bool SplitSubmeshes;
		public bool OptimizeModel;

		public bool GenerateSkeletonBones = true;

		public bool SetupIK = true;

		public bool ImportLights;

		public bool MakeDualSided;

		public bool MakeFlatShaded;

		public bool GenerateRandomMaterialColors;

		public bool SpawnMaterialOrbs;

		/// <summary>
		/// Becomes true as soon as any mapping is added; PBS with mapExternalTextures adds nine.
		/// </summary>
		public bool ImportExternalTextures => ExternalTextureMappings.Count > 0;

		public List<ExternalMapping> ExternalTextureMappings = new List<ExternalMapping>();

		public bool ImportAlbedoColor = true;

		public bool ImportEmissive = true;

		public BlendMode? ForceBlendMode;

		public bool ForcePointFiltering;

		public bool ForceNoMipmaps;

		public TextureCompression? ForceCompression;

		public MaterialMapper MaterialMapper;

		public bool ImportExternal(string name)
		{
			return ExternalTextureMappings.Any((ExternalMapping map) => map.external.Contains(name));
		}

		/// <summary>
		/// Returns the first mapping whose list holds the name, or null when none does, so earlier
		/// entries win over later ones with the same name.
		/// </summary>
		public ExternalMapping GetExternalMapper(string name)
		{
			return ExternalTextureMappings.Find((ExternalMapping map) => map.external.Contains(name));
		}

		/// <summary>
		/// Reduces a file name to the lowercase text after its last underscore. For example,
		/// "Wood_Floor_Normal.png" becomes "wood_floor_normal" and then "normal", while
		/// "Albedo.jpg", which has no underscore, becomes "albedo".
		/// </summary>
		public string StripExternalName(string filename)
		{
			filename = Path.GetFileNameWithoutExtension(filename);
			string externalName = filename.ToLower();
			int underscoreIndex = externalName.LastIndexOf('_');
			if (underscoreIndex >= 0)
			{
				externalName = externalName.Substring(underscoreIndex + 1);
			}
			return externalName;
		}

		/// <summary>
		/// Runs the callback only if the texture turns out to have transparent pixels; providers
		/// that are not StaticTexture2D are skipped without calling it.
		/// </summary>
		public static void OnTextureTransparent(ITexture2DProvider tex, Action callback)
		{
			if (!(tex is StaticTexture2D staticTexture))
			{
				return;
			}
			staticTexture.World.Coroutines.StartTask(async delegate
			{
				await DetectTextureTransparent(staticTexture, callback);
			});
		}

		private static async Task DetectTextureTransparent(StaticTexture2D tex, Action callback)
		{
			// Polls once per update until the asset loads; a destroyed texture ends the wait and
			// skips the callback.
			while (!tex.IsAssetAvailable && !tex.IsDestroyed)
			{
				await default(NextUpdate);
			}
			if (!tex.IsDestroyed && tex.Asset != null && ((Elements.Assets.Bitmap)await tex.Asset.GetOriginalTextureData().ConfigureAwait(continueOnCapturedContext: false)).HasTransparentPixels())
			{
				// The pixel read resumes off the world thread, so this switch back is needed
				// before the callback edits components.
				await default(ToWorld);
				callback();
			}
		}

		/// <summary>
		/// Runs the callback if the texture's colours lean towards blue the way tangent-space
		/// normal maps do; providers other than StaticTexture2D are skipped.
		/// </summary>
		public static void OnDetectNormalMap(ITexture2DProvider tex, Action callback)
		{
			if (!(tex is StaticTexture2D staticTexture))
			{
				return;
			}
			staticTexture.World.Coroutines.StartTask(async delegate
			{
				await DetectNormalMap(staticTexture, callback);
			});
		}

		private static async Task DetectNormalMap(StaticTexture2D tex, Action callback)
		{
			while (!tex.IsAssetAvailable && !tex.IsDestroyed)
			{
				await default(NextUpdate);
			}
			if (!tex.IsDestroyed && tex.Asset != null)
			{
				// Only fully opaque pixels count towards the average.
				colorX average = ((Elements.Assets.Bitmap)await tex.Asset.GetOriginalTextureData().ConfigureAwait(continueOnCapturedContext: false)).AverageColor((color c) => c.a == 1f);
				float3 rgb = average;
				// Blue-dominance test. A typical normal map averaging (0.5, 0.5, 1.0) has a mean
				// of 0.667, which is below 1.0 × 0.85 = 0.85, so it passes. Neutral grey (0.5,
				// 0.5, 0.5) gives 0.5, which is not below 0.425, so it fails.
				if (MathX.Average(in rgb) < average.b * 0.85f)
				{
					await default(ToWorld);
					callback();
				}
			}
		}

		/// <summary>
		/// Preset that maps every material to an UnlitMaterial with only the diffuse texture and
		/// colour; normals and tangents are not calculated.
		/// </summary>
		public static ModelImportSettings Unlit(bool generateColliders = true, bool importBones = true, bool importAnimations = true, bool forceDualsided = false, bool billboard = false, BlendMode? forceBlendMode = null)
		{
			ModelImportSettings settings = new ModelImportSettings
			{
				GenerateColliders = generateColliders,
				CalculateNormals = false,
				CalculateTangents = false,
				ImportBones = importBones,
				ImportAnimations = importAnimations
			};
			settings.MaterialMapper = delegate(Slot slot, Assimp.Material assimp, List<TextureMapping> textures)
			{
				UnlitMaterial unlit = slot.AttachComponent<UnlitMaterial>();
				if (billboard)
				{
					unlit.UseBillboardGeometry.Value = true;
					unlit.UseVertexColors.Value = true;
				}
				if (forceDualsided)
				{
					unlit.Sidedness.Value = Sidedness.Double;
				}
				if (forceBlendMode.HasValue)
				{
					// Set before any transparency check, so a later CalculateTextureAlpha callback
					// can still switch the blend mode to Alpha.
					unlit.BlendMode.Value = forceBlendMode.Value;
				}
				if (assimp.HasColorDiffuse && settings.ImportAlbedoColor)
				{
					unlit.TintColor.Value = assimp.ColorDiffuse.ToEngine();
				}
				// Applied after the diffuse colour, so it replaces that colour when both flags are
				// on.
				if (settings.GenerateRandomMaterialColors)
				{
					unlit.TintColor.Value = RandomX.RGB;
				}
				foreach (TextureMapping item in textures)
				{
					// The loop variable is copied so that the lambdas below capture a local.
					TextureMapping tex = item;
					if (tex.IsExternal)
					{
						settings.GetExternalMapper(tex.external).mapper(unlit, tex.engineProvider);
					}
					else if (tex.assimp.TextureType == TextureType.Diffuse)
					{
						unlit.Texture.Target = tex.engineProvider;
						if (settings.CalculateTextureAlpha)
						{
							OnTextureTransparent(tex.engineProvider, delegate
							{
								unlit.BlendMode.Value = BlendMode.Alpha;
							});
						}
					}
				}
				return unlit;
			};
			return settings;
		}

		/// <summary>
		/// Preset for XiexeToonMaterial that maps diffuse, emissive and normal textures, plus
		/// height textures that look like normal maps.
		/// </summary>
		public static ModelImportSettings XiexeToon(bool generateColliders = true, bool importBones = true, bool importAnimations = true, bool outline = false, BlendMode? forceBlendMode = null)
		{
			ModelImportSettings settings = new ModelImportSettings
			{
				GenerateColliders = generateColliders,
				CalculateNormals = false,
				CalculateTangents = false,
				ImportBones = importBones,
				ImportAnimations = importAnimations
			};
			settings.MaterialMapper = delegate(Slot slot, Assimp.Material assimp, List<TextureMapping> textures)
			{
				XiexeToonMaterial xiexeToonMaterial = slot.AttachComponent<XiexeToonMaterial>();
				if (forceBlendMode.HasValue)
				{
					xiexeToonMaterial.BlendMode.Value = forceBlendMode.Value;
				}
				if (outline)
				{
					xiexeToonMaterial.Outline.Value = XiexeToonMaterial.OutlineStyle.Emissive;
					// The outline style is emissive, and its colour is set to black.
					xiexeToonMaterial.OutlineColor.Value = colorX.Black;
				}
				if (settings.GenerateRandomMaterialColors)
				{
					xiexeToonMaterial.Color.Value = RandomX.RGB;
				}
				foreach (TextureMapping item in textures)
				{
					TextureMapping tex = item;
					if (tex.IsExternal)
					{
						settings.GetExternalMapper(tex.external).mapper(xiexeToonMaterial, tex.engineProvider);
						continue;
					}
					switch (tex.assimp.TextureType)
					{
					case TextureType.Diffuse:
						xiexeToonMaterial.MainTexture.Target = tex.engineProvider;
						if (!settings.CalculateTextureAlpha)
						{
							break;
						}
						OnTextureTransparent(tex.engineProvider, delegate
						{
							xiexeToonMaterial.BlendMode.Value = BlendMode.Cutout;
						});
						break;
					case TextureType.Emissive:
						if (settings.ImportEmissive)
						{
							xiexeToonMaterial.EmissionMap.Target = tex.engineProvider;
							// White emission colour, so the map shows at its own brightness.
							xiexeToonMaterial.EmissionColor.Value = colorX.White;
						}
						break;
					case TextureType.Normals:
						xiexeToonMaterial.NormalMap.Target = tex.engineProvider;
						break;
					case TextureType.Height:
					{
						ITexture2DProvider _tex = tex.engineProvider;
						// The callback runs after pixel analysis, well after this loop ends, so a
						// real Normals texture in the same list has already claimed the slot and
						// is kept.
						OnDetectNormalMap(tex.engineProvider, delegate
						{
							if (xiexeToonMaterial.NormalMap.Target == null)
							{
								xiexeToonMaterial.NormalMap.Target = _tex;
							}
						});
						break;
					}
					}
				}
				return xiexeToonMaterial;
			};
			return settings;
		}

		public static ModelImportSettings Wireframe(bool generateColliders = true, bool importBones = true, bool importAnimations = true)
		{
			ModelImportSettings settings = new ModelImportSettings
			{
				GenerateColliders = generateColliders,
				CalculateNormals = true,
				CalculateTangents = true,
				ImportBones = importBones,
				ImportAnimations = importAnimations
			};
			// The wireframe mapper is an instance method bound to this same settings object.
			settings.MaterialMapper = settings.MapWireframeMaterial;
			return settings;
		}

		/// <summary>
		/// Non-generic shortcut that uses PBS_Metallic and PBS_Specular as the two material types.
		/// </summary>
		public static ModelImportSettings PBS(bool generateColliders = true, bool importBones = true, bool importAnimations = true, bool pbsUnlit = false, bool mapExternalTextures = false, bool preferSpecular = false)
		{
			return PBS<PBS_Metallic, PBS_Specular>(generateColliders, importBones, importAnimations, pbsUnlit, mapExternalTextures, preferSpecular);
		}

		public static ModelImportSettings PBS<METALLIC, SPECULAR>(bool generateColliders = true, bool importBones = true, bool importAnimations = true, bool pbsUnlit = false, bool mapExternalTextures = false, bool preferSpecular = false) where METALLIC : Component, IPBS_Metallic, new() where SPECULAR : Component, IPBS_Specular, new()
		{
			ModelImportSettings settings = new ModelImportSettings
			{
				GenerateColliders = generateColliders,
				CalculateNormals = true,
				CalculateTangents = true,
				ImportBones = importBones,
				ImportAnimations = importAnimations
			};
			// External names are lowercase suffixes matched after StripExternalName, e.g.
			// "brick_ao.png" becomes "ao" and maps to OcclusionMap.
			if (mapExternalTextures)
			{
				settings.ExternalTextureMappings.Add(new ExternalMapping(delegate(IAssetProvider<Material> mat, IAssetProvider<ITexture2D> tex)
				{
					((IPBS_Material)mat).AlbedoTexture = tex;
				}, "albedo", "diffuse"));
				// Detail and height slots exist only on PBS_Material, so other material types skip
				// these names without complaint.
				settings.ExternalTextureMappings.Add(new ExternalMapping(delegate(IAssetProvider<Material> mat, IAssetProvider<ITexture2D> tex)
				{
					if (mat is PBS_Material pbs)
					{
						pbs.DetailAlbedoTexture.Target = tex;
					}
				}, "albedodetail", "diffusedetail"));
				settings.ExternalTextureMappings.Add(new ExternalMapping(delegate(IAssetProvider<Material> mat, IAssetProvider<ITexture2D> tex)
				{
					((IPBS_Material)mat).NormalMap = tex;
				}, "normal", "bump"));
				settings.ExternalTextureMappings.Add(new ExternalMapping(delegate(IAssetProvider<Material> mat, IAssetProvider<ITexture2D> tex)
				{
					if (mat is PBS_Material pbs)
					{
						pbs.DetailNormalMap.Target = tex;
					}
				}, "normaldetail", "bumpdetail"));
				settings.ExternalTextureMappings.Add(new ExternalMapping(delegate(IAssetProvider<Material> mat, IAssetProvider<ITexture2D> tex)
				{
					((IPBS_Material)mat).OcclusionMap = tex;
				}, "occlusion", "ao", "ambientocclusion"));
				settings.ExternalTextureMappings.Add(new ExternalMapping(delegate(IAssetProvider<Material> mat, IAssetProvider<ITexture2D> tex)
				{
					if (mat is PBS_Material pbs)
					{
						pbs.HeightMap.Target = tex;
					}
				}, "height", "heightmap", "disp", "displacement"));
				// Emission goes through an instance method of these settings rather than a lambda.
				settings.ExternalTextureMappings.Add(new ExternalMapping(settings.MapExternalEmission, "emission", "emissive"));
				settings.ExternalTextureMappings.Add(new ExternalMapping(delegate(IAssetProvider<Material> mat, IAssetProvider<ITexture2D> tex)
				{
					if (mat is IPBS_Specular specular)
					{
						specular.SpecularMap = tex;
					}
				}, "specular"));
				settings.ExternalTextureMappings.Add(new ExternalMapping(delegate(IAssetProvider<Material> mat, IAssetProvider<ITexture2D> tex)
				{
					if (mat is IPBS_Metallic metallic)
					{
						metallic.MetallicMap = tex;
					}
				}, "metallic", "metalness"));
			}
			settings.MaterialMapper = delegate(Slot slot, Assimp.Material assimp, List<TextureMapping> textures)
			{
				assimp.TryGetProperty("$mat.shininess", PropertyType.Float, out var shininess);
				assimp.TryGetProperty("$mat.opacity", PropertyType.Float, out var opacity);
				// Picks specular when shininess is at least 40, the material has a specular
				// colour, or an external "specular" texture is present. For example, shininess 50
				// means specular, while shininess 20 with no specular colour or texture means
				// metallic.
				bool detectedSpecular = !pbsUnlit && ((float)shininess >= 40f || assimp.HasColorSpecular || textures.Any((TextureMapping t) => t.external == "specular"));
				// The material takes the specular workflow when it is preferred or detected, the
				// metallic one otherwise (no material renders PBS unlit: pbsUnlit only keeps the
				// detection off).
				PBS_Material pbs = (PBS_Material)((preferSpecular || detectedSpecular) ? (Component)slot.AttachComponent<SPECULAR>() : slot.AttachComponent<METALLIC>());
				// Null when the specular type was attached; this disables roughness/metallic
				// packing below.
				IPBS_Metallic engineMetallic = pbs as IPBS_Metallic;
				if (assimp.HasColorDiffuse && settings.ImportAlbedoColor)
				{
					if (pbs is IPBS_Specular albedoSpecular)
					{
						// Opacity scales only alpha, so an opaque diffuse colour with opacity 0.5
						// ends up with alpha 0.5.
						albedoSpecular.AlbedoColor = assimp.ColorDiffuse.ToEngine().MulA((float)opacity);
					}
					else if (pbs is IPBS_Metallic albedoMetallic)
					{
						albedoMetallic.AlbedoColor = assimp.ColorDiffuse.ToEngine().MulA((float)opacity);
					}
				}
				if (assimp.HasColorSpecular && pbs is IPBS_Specular specularColorMaterial)
				{
					specularColorMaterial.SpecularColor = assimp.ColorSpecular.ToEngine();
				}
				if (assimp.HasColorEmissive && settings.ImportEmissive)
				{
					pbs.EmissiveColor.Value = assimp.ColorEmissive.ToEngine().MulA((float)opacity);
				}
				if (assimp.HasShininess)
				{
					if (pbs is IPBS_Metallic smoothMetallic)
					{
						// Maps the Assimp shininess onto the 0–1 smoothness scale by dividing by
						// 512, e.g. 256 becomes 0.5.
						smoothMetallic.Smoothness = (float)shininess / 512f;
					}
					else if (pbs is IPBS_Specular smoothSpecular)
					{
						smoothSpecular.Smoothness = (float)shininess / 512f;
					}
				}
				if (settings.GenerateRandomMaterialColors)
				{
					if (pbs is IPBS_Specular randomSpecular)
					{
						randomSpecular.AlbedoColor = RandomX.RGB.MulA((float)opacity);
					}
					else if (pbs is IPBS_Metallic randomMetallic)
					{
						randomMetallic.AlbedoColor = RandomX.RGB.MulA((float)opacity);
					}
				}
				// Find on a struct list returns a default TextureMapping when nothing matches, so
				// a null engineProvider means that texture is absent.
				TextureMapping roughness = textures.Find((TextureMapping t) => !t.IsExternal && t.assimp.TextureType == TextureType.Roughness);
				TextureMapping metallic = textures.Find((TextureMapping t) => !t.IsExternal && t.assimp.TextureType == TextureType.Metalness);
				// The packed map is a metallic one, so a specular material leaves these textures out.
				if (engineMetallic != null && (roughness.engineProvider != null || metallic.engineProvider != null))
				{
					// These slots are removed from the list so the loop below does not assign the
					// raw roughness or metalness textures; the packed result replaces them.
					textures.RemoveAll((TextureMapping t) => t.assimp.TextureType == TextureType.Roughness || t.assimp.TextureType == TextureType.Metalness);
					slot.StartTask(async delegate
					{
						while (roughness.engineProvider != null && !roughness.engineProvider.IsAssetAvailable)
						{
							await default(NextUpdate);
						}
						while (metallic.engineProvider != null && !metallic.engineProvider.IsAssetAvailable)
						{
							await default(NextUpdate);
						}
						// Pixel packing is heavy, so it runs off the world thread once both assets
						// are loaded.
						await default(ToBackground);
						Task<Elements.Assets.Bitmap2D> roughnessTexTask = ((roughness.engineProvider as StaticTexture2D)?.Asset)?.GetOriginalTextureData();
						Task<Elements.Assets.Bitmap2D> metallicTexTask = ((metallic.engineProvider as StaticTexture2D)?.Asset)?.GetOriginalTextureData();
						Elements.Assets.Bitmap2D roughnessTex = null;
						Elements.Assets.Bitmap2D metallicTex = null;
						if (roughnessTexTask != null)
						{
							roughnessTex = await roughnessTexTask.ConfigureAwait(continueOnCapturedContext: false);
						}
						if (metallicTexTask != null)
						{
							metallicTex = await metallicTexTask.ConfigureAwait(continueOnCapturedContext: false);
						}
						// The packed image takes its size and format from the metallic map, or
						// from the roughness map when there is no metallic map.
						Elements.Assets.Bitmap2D packed = new Elements.Assets.Bitmap2D(metallicTex?.Size.x ?? roughnessTex.Size.x, metallicTex?.Size.y ?? roughnessTex.Size.y, metallicTex?.Format ?? roughnessTex.Format);
						// Packs metallic into RGB and smoothness into alpha as 1 − roughness.
						// Roughness 0.3 gives alpha 0.7; with no roughness map, alpha becomes 1 −
						// 1 = 0, and with no metallic map RGB is zero.
						packed.ForEachPixelUV((float2 uv) => new color((metallicTex?.SampleUV(in uv).rgb) ?? float3.Zero, 1f - (roughnessTex?.SampleUV(in uv).r ?? 1f)));
						// The packed bitmap is saved as WebP to the local database, and the
						// returned URI is used to load it.
						Uri uri = await engineMetallic.GetSlot().Engine.LocalDB.SaveAssetAsync(packed, "webp").ConfigureAwait(continueOnCapturedContext: false);
						await default(ToWorld);
						// Reuses an existing texture component: its URL is pointed at the packed
						// image instead of creating a new provider.
						ITexture2DProvider target = (StaticTexture2D)(metallic.engineProvider ?? roughness.engineProvider);
						((StaticTexture2D)target).URL.Value = uri;
						engineMetallic.MetallicMap = target;
					});
				}
				bool forceNormalMap = false;
				foreach (TextureMapping item in textures)
				{
					TextureMapping tex = item;
					if (tex.IsExternal)
					{
						settings.GetExternalMapper(tex.external).mapper(pbs, tex.engineProvider);
						continue;
					}
					switch (tex.assimp.TextureType)
					{
					case TextureType.Diffuse:
						pbs.AlbedoTexture.Target = tex.engineProvider;
						if (!settings.CalculateTextureAlpha)
						{
							break;
						}
						OnTextureTransparent(tex.engineProvider, delegate
						{
							pbs.BlendMode.Value = BlendMode.Cutout;
						});
						break;
					case TextureType.Emissive:
						if (settings.ImportEmissive)
						{
							pbs.EmissiveMap.Target = tex.engineProvider;
							pbs.EmissiveColor.Value = colorX.White;
						}
						break;
					case TextureType.Normals:
						pbs.NormalMap.Target = tex.engineProvider;
						break;
					case TextureType.Height:
					{
						ITexture2DProvider _tex = tex.engineProvider;
						OnDetectNormalMap(tex.engineProvider, delegate
						{
							// Only takes the normal-map slot if it is still empty when the check
							// finishes, and then clears the height map so the same texture is not
							// used twice.
							if (((IPBS_Material)pbs).NormalMap == null)
							{
								UniLog.Log("Height Map looks like Normal Map, fixing.");
								((IPBS_Material)pbs).NormalMap = _tex;
								pbs.HeightMap.Target = null;
							}
						});
						break;
					}
					// A shininess texture is used only to detect transparency, which switches the
					// material to Cutout.
					case TextureType.Shininess:
						OnTextureTransparent(tex.engineProvider, delegate
						{
							pbs.BlendMode.Value = BlendMode.Cutout;
						});
						break;
					case TextureType.Lightmap:
						pbs.OcclusionMap.Target = tex.engineProvider;
						break;
					// A displacement texture becomes the height map, but it is marked for removal
					// if a normal map is also present.
					case TextureType.Displacement:
						forceNormalMap = true;
						if (pbs is PBS_Material standardPBS)
						{
							standardPBS.HeightMap.Target = tex.engineProvider;
						}
						break;
					case TextureType.Unknown:
						// Untyped textures become the specular map only when their path contains
						// "SPEC" in any letter case and the material is the specular type.
						if (tex.assimp.FilePath.Contains("SPEC", StringComparison.OrdinalIgnoreCase) && pbs is IPBS_Specular unknownSpecular)
						{
							unknownSpecular.SpecularMap = tex.engineProvider;
						}
						break;
					}
				}
				// Checked after the loop so that the order of textures does not matter: with both
				// displacement and normals present, only the normal map is kept.
				if (forceNormalMap && pbs.NormalMap.Target != null)
				{
					pbs.HeightMap.Target = null;
				}
				return pbs;
			};
			return settings;
		}
	}
}
