/*
 * Adds a wizard whose button handlers scan the slots under Root and clean up, deduplicate or
 * rewrite assets, reporting each result through the _message text. The cleanup and deduplication
 * handlers stop with a localized error when Root is empty. The texture and mesh handlers fall back
 * to the world's root slot instead. Texture recompression and mesh recalculation gather their
 * targets first and then do the slow work inside a started task. The recompression task switches
 * between world and background contexts, touching the message text, the texture assets and their
 * URLs on the world side.
 */
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FenrefenEngine;

[Category(new string[] { "Wizards" })]
public class AssetOptimizationWizard : Component, IDeveloperInterface
{
	// Slot whose descendants the handlers scan; when it is null, the cleanups report an error and
	// the other handlers use the whole world.
	public readonly SyncRef<Slot> Root;

	public readonly Sync<bool> IgnoreNonpersistentUsers;

	// Parser supplying the size for OnSetMaxTextureResolution; its ParsedValue is read with
	// .Value, so it is expected to hold a number.
	protected readonly SyncRef<IntTextEditorParser> _maxResolution;

	protected readonly SyncRef<UIX.Text> _message;

	protected override void OnAwake()
	{
		base.OnAwake();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CleanupUnusedAssets(IButton button, ButtonEventData eventData)
	{
		Slot slot = Root.Target;
		if (slot == null)
		{
			LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.ErrorNoRoot", "<color=#f00>{0}</color>");
			return;
		}
		// Selects providers whose AssetReferenceCount is zero; for example, with three providers
		// of which one is referenced, two are destroyed and the message shows n = 2.
		List<IAssetProvider> result = slot.GetComponentsInChildren<IAssetProvider>((IAssetProvider p) => p.AssetReferenceCount == 0);
		result.ForEach(delegate(IAssetProvider p)
		{
			p.Destroy();
		});
		// The reported count is the size of the match list collected before destroying.
		LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.RemovedResult", null, "n", result.Count);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CleanupEmptySlots(IButton button, ButtonEventData eventData)
	{
		Slot slot = Root.Target;
		if (slot == null)
		{
			LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.ErrorNoRoot", "<color=#f00>{0}</color>");
			return;
		}
		// Delegates the removal to WorldOptimizer and reports the count it returns; the meaning of
		// the true argument lives there.
		int removedCount = WorldOptimizer.CleanupEmptySlots(slot, true);
		LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.RemovedResult", null, "n", removedCount);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CleanupDisabledMeshRenderers(IButton button, ButtonEventData eventData)
	{
		Slot slot = Root.Target;
		if (slot == null)
		{
			LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.ErrorNoRoot", "<color=#f00>{0}</color>");
			return;
		}
		// Only renderers whose Enabled is false are destroyed; enabled renderers are kept whatever
		// their state.
		List<MeshRenderer> result = slot.GetComponentsInChildren<MeshRenderer>((MeshRenderer m) => !m.Enabled);
		result.ForEach(delegate(MeshRenderer m)
		{
			m.Destroy();
		});
		LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.RemovedResult", null, "n", result.Count);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void DeduplicateMaterials(IButton button, ButtonEventData eventData)
	{
		Slot slot = Root.Target;
		if (slot == null)
		{
			LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.ErrorNoRoot", "<color=#f00>{0}</color>");
			return;
		}
		int removedCount = MaterialOptimizer.DeduplicateMaterials(slot);
		LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.RemovedResult", null, "n", removedCount);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSetMaxTextureResolution(IButton button, ButtonEventData eventData)
	{
		Slot slot = Root.Target ?? base.World.RootSlot;
		int maxResolution = _maxResolution.Target.ParsedValue.Value;
		int resizedCount = 0;
		foreach (MeshRenderer item in slot.GetComponentsInChildren<MeshRenderer>())
		{
			foreach (IAssetProvider<Material> material in item.Materials)
			{
				if (material != null)
				{
					((Component)(object)material).ForeachSyncMember(delegate(IAssetRef r)
					{
						// Only textures whose MaxSize differs are changed and counted, so running
						// again with the same value reports 0. A texture shared by two materials
						// is counted once, because the second visit already sees the new value.
						if (r.Target is StaticTexture2D texture && texture.MaxSize.Value != maxResolution)
						{
							texture.MaxSize.Value = maxResolution;
							resizedCount++;
						}
					});
				}
			}
		}
		LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.AssetOptimization.ResizedResult", null, "n", resizedCount);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CleanupFileItems(IButton button, ButtonEventData eventData)
	{
		Slot slot = Root.Target;
		if (slot == null)
		{
			LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.ErrorNoRoot", "<color=#f00>{0}</color>");
			return;
		}
		List<FileMetadata> metadataComponents = slot.GetComponentsInChildren<FileMetadata>();
		foreach (FileMetadata metadata in metadataComponents)
		{
			// Destroys the whole slot carrying the FileMetadata, not just the component; the count
			// is the number of components found.
			metadata.Slot.Destroy();
		}
		LocaleHelper.SetLocalized(_message.Target.Content, "Wizard.General.RemovedResult", null, "n", metadataComponents.Count);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnRecompressTextures(IButton button, ButtonEventData eventData)
	{
		Slot slot = Root.Target ?? base.World.RootSlot;
		// A HashSet, so a texture shared by several materials is processed once.
		HashSet<StaticTexture2D> providers = new HashSet<StaticTexture2D>();
		foreach (MeshRenderer item in slot.GetComponentsInChildren<MeshRenderer>())
		{
			foreach (IAssetProvider<Material> material in item.Materials)
			{
				if (material != null)
				{
					((Component)(object)material).ForeachSyncMember(delegate(IAssetRef r)
					{
						// Textures without a URL are skipped, because the file lookup below needs
						// one.
						if (r.Target is StaticTexture2D staticTexture2D && staticTexture2D.URL.Value != null)
						{
							providers.Add(staticTexture2D);
						}
					});
				}
			}
		}
		StartTask(async delegate
		{
			try
			{
				int count = 0;
				foreach (StaticTexture2D provider in providers)
				{
					// Returns to the world context before updating the message text and reading
					// provider.Asset.
					await default(ToWorld);
					_message.Target.Content.Value = $"Processing {++count} of {providers.Count}";
					Texture2D texture = provider.Asset;
					if (texture != null)
					{
						await default(ToBackground);
						string? format = null;
						await default(ToBackground);
						// Fetches a local file path for the URL; its existence is checked before
						// its content is sniffed.
						string path = await base.Engine.AssetManager.GatherAssetFile(provider.URL.Value);
						await default(ToBackground);
						if (System.IO.File.Exists(path))
						{
							using System.IO.FileStream fstream = System.IO.File.OpenRead(path);
							// Detects the type from the file's bytes and lowercases the extension;
							// it stays null if the file is missing or unrecognised.
							format = (await MimeDetective.Extensions.StreamExtensions.GetFileTypeAsync(fstream))?.Extension?.ToLower();
						}
						UniLog.Log($"{provider.URL.Value}, format: {format}");
						// When the sniffed type is not webp, jpg, jpeg, png or exr, the original
						// bitmap is decoded and its own OriginalFormat is checked. Only if that
						// check also fails is the image re-encoded.
						if (format == null || (!format.Contains("webp") && !format.Contains("jpg") && !format.Contains("jpeg") && !format.Contains("png") && !format.Contains("exr")))
						{
							UniLog.Log("Loading...");
							Bitmap2D bitmap = await texture.GetOriginalTextureData();
							format = bitmap.OriginalFormat;
							UniLog.Log("Decoded format: " + format);
							if (format == null || (!format.Contains("webp") && !format.Contains("jpg") && !format.Contains("jpeg") && !format.Contains("png") && !format.Contains("exr")))
							{
								UniLog.Log("Recompressing...");
								// Stores the bitmap as a webp asset and yields its new URI; the
								// URL itself is only assigned after switching back to the world.
								Uri uri = await base.Engine.LocalDB.SaveAssetAsync(bitmap, "webp", int.MaxValue, lowPriority: true).ConfigureAwait(continueOnCapturedContext: false);
								UniLog.Log($"Recompressed: {uri}");
								await default(ToWorld);
								// The texture may have been destroyed during the awaits, so the
								// URL is only written if it still exists.
								if (!provider.IsDestroyed)
								{
									provider.URL.Value = uri;
									format = null;
								}
							}
						}
					}
				}
				await default(ToWorld);
				_message.Target.Content.Value = "Finished!";
			}
			catch (Exception value)
			{
				UniLog.Error($"Exception when recompressing textures:\n{value}", true);
				await default(ToWorld);
				_message.Target.Content.Value = "<color=#f00>Error!</color>";
			}
		});
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnRecalculateAllMikktspace(IButton button, ButtonEventData eventData)
	{
		// Disabled for the run, so the same pass cannot be started twice at once; the label then
		// shows progress.
		button.Enabled = false;
		Slot _root = Root.Target ?? base.World.RootSlot;
		HashSet<StaticMesh> providers = new HashSet<StaticMesh>();
		StartTask(async delegate
		{
			foreach (MeshRenderer renderer in _root.GetComponentsInChildren<MeshRenderer>())
			{
				// providers.Add returns false for a mesh that was already seen, so shared meshes
				// are processed once. The label counts distinct meshes so far.
				if (renderer.Mesh.Target is StaticMesh staticMesh && providers.Add(staticMesh))
				{
					button.LabelText = $"Processing {providers.Count}...";
					// Awaiting each Process call handles the meshes one after another.
					await staticMesh.Process(delegate(MeshX m)
					{
						m.RecalculateTangentsMikktspace();
					}, null);
				}
			}
			button.LabelText = "Done!";
		});
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnRecalculateAllNormals(IButton button, ButtonEventData eventData)
	{
		button.Enabled = false;
		Slot _root = Root.Target ?? base.World.RootSlot;
		HashSet<StaticMesh> providers = new HashSet<StaticMesh>();
		StartTask(async delegate
		{
			foreach (MeshRenderer renderer in _root.GetComponentsInChildren<MeshRenderer>())
			{
				if (renderer.Mesh.Target is StaticMesh staticMesh && providers.Add(staticMesh))
				{
					button.LabelText = $"Processing {providers.Count}...";
					// Same walk as the tangent pass, but recomputes normals.
					await staticMesh.Process(delegate(MeshX m)
					{
						m.RecalculateNormals();
					}, null);
				}
			}
			button.LabelText = "Done!";
		});
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnRecalculateAllNormalsMerged(IButton button, ButtonEventData eventData)
	{
		button.Enabled = false;
		Slot _root = Root.Target ?? base.World.RootSlot;
		HashSet<StaticMesh> providers = new HashSet<StaticMesh>();
		StartTask(async delegate
		{
			foreach (MeshRenderer renderer in _root.GetComponentsInChildren<MeshRenderer>())
			{
				if (renderer.Mesh.Target is StaticMesh staticMesh && providers.Add(staticMesh))
				{
					button.LabelText = $"Processing {providers.Count}...";
					await staticMesh.Process(delegate(MeshX m)
					{
						// Same walk again, passing 0.001 to RecalculateNormalsMerged.
						m.RecalculateNormalsMerged(0.001);
					}, null);
				}
			}
			button.LabelText = "Done!";
		});
	}
}
