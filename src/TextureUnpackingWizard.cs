/*
 * Splits one 2D texture into separate textures, one per chosen colour channel. Process reads the
 * input's original bitmap off the world thread. For each enabled channel it builds a copy with
 * that channel isolated, optionally rescaled, and saves it as webp to the local database. It then
 * attaches the saved assets under an assets child slot and points the output references at them.
 * The inspector button drives Process through Unpack, and IsProcessing marks a run in progress.
 * The code switches with ToWorld before touching world data and with ToBackground before bitmap
 * work.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category(new string[] { "Wizards" })]
public partial class TextureUnpackingWizard : Component, IDeveloperInterface, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ICustomInspector
{
	private FenrefenEngine.UIX.Button UnpackButton;

	[Section("Input Texture", false)]
	public AssetRef<ITexture2D> InputTexture;

	[Section("Processing Options", false)]
	public Sync<bool4> Channels;

	public Sync<int2?> ResolutionOverride;

	[Section("Output Textures", false)]
	public AssetRef<ITexture2D> RTexture;

	public AssetRef<ITexture2D> GTexture;

	public AssetRef<ITexture2D> BTexture;

	public AssetRef<ITexture2D> ATexture;

	public RawOutput<bool> IsProcessing;

	protected override void OnAttach()
	{
		base.OnAttach();
		// Attach-time work runs as a started task, so OnAttach returns without awaiting it.
		this.StartTask(new Func<Task>(this.OnAttachAsync));
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// With no button there is nothing to update; otherwise the button is enabled exactly when
		// an input texture is assigned.
		if (this.UnpackButton == null)
		{
			return;
		}
		if (this.InputTexture.Target == null)
		{
			this.UnpackButton.Enabled = false;
		}
		else
		{
			this.UnpackButton.Enabled = true;
		}
	}

	private void CreateChannelBooleanSelector(FenrefenEngine.UIX.UIBuilder ui, Sync<bool4> channels, string channel)
	{
		// Finds the RectTransform under the editor's AspectRatioFitter and sets its pivot to the
		// centre, (0.5, 0.5).
		UIBuilderEditors.BooleanMemberEditor(ui, channels, channel).Slot.GetComponentInChildren<AspectRatioFitter>(null, false, false).Slot.GetComponentInChildren<RectTransform>(null, false, false).Pivot.Value = new float2(0.5f, 0.5f);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// All four channels start selected, so a fresh wizard outputs R, G, B and A.
		this.Channels.Value = new bool4(true, true, true, true);
	}

	public void BuildInspectorUI(FenrefenEngine.UIX.UIBuilder ui)
	{
		// The default field inspector comes first; the 24 minimum height then applies to the
		// unpack button added after it.
		WorkerInspector.BuildInspectorUI(this, ui, null);
		ui.Style.MinHeight = 24f;
		FenrefenEngine.UIX.UIBuilder uIBuilder = ui;
		LocaleString localeString = LocaleHelper.AsLocaleKey("Inspector.Wizard.UnpackTexture", (string)null, true, (Dictionary<string, object>)null);
		uIBuilder.Button(in localeString, new ButtonEventHandler(Unpack));
	}

	private Bitmap2D SetupSplitChannel(Bitmap2D input, ColorChannel channel)
	{
		// The new bitmap matches the input's size, format, mip flag and profile, and is filled
		// from it before IsolateChannel runs, so the work is done on the copy.
		Bitmap2D bitmap2D = new Bitmap2D(((Bitmap2DBase)input).Size.x, ((Bitmap2DBase)input).Size.y, ((Bitmap)input).Format, ((Bitmap)input).HasMipMaps, ((Bitmap)input).Profile, true, (string)null, (IBackingBufferAllocator)null);
		((Bitmap)bitmap2D).FillFrom((Bitmap)input);
		((Bitmap)bitmap2D).IsolateChannel(channel);
		int2? resolutionOverride = this.ResolutionOverride.Value;
		// Rescales only when an override is set, with bilinear filtering and the input's mip
		// setting. For example, a 2048x2048 input with a 512x512 override returns a 512x512
		// bitmap.
		if (resolutionOverride.HasValue)
		{
			Bitmap2D unscaled = bitmap2D;
			resolutionOverride = this.ResolutionOverride?.Value;
			bitmap2D = unscaled.GetRescaled(resolutionOverride.HasValue ? resolutionOverride.GetValueOrDefault() : ((Bitmap2DBase)input).Size, new bool?(((Bitmap)input).HasMipMaps), false, Filtering.Bilinear, (IBackingBufferAllocator)null);
		}
		return bitmap2D;
	}

	private async Task Process()
	{
		if (this.InputTexture.Target == null)
		{
			return;
		}
		// IsProcessing is world data, so it is set on the world thread before decoding moves to
		// the background.
		await default(ToWorld);
		this.IsProcessing.Value = true;
		await default(ToBackground);
		Texture2D texture = this.InputTexture.Target.Asset as Texture2D;
		if (texture == null)
		{
			// Only a Texture2D asset gives original data here; any other ITexture2D ends the run.
			return;
		}
		Bitmap2D inputTexture = await texture.GetOriginalTextureData();
		await default(ToWorld);
		// Slot lookup or creation needs the world thread; an existing "Separated Textures" child
		// is reused.
		Slot assetsSlot = this.World.AssetsSlot.FindChildOrAdd("Separated Textures", true);
		await default(ToBackground);
		// Channels.x, y, z and w select R, G, B and A; an unselected channel leaves its bitmap
		// null.
		Bitmap2D rBitmap = this.Channels.Value.x ? this.SetupSplitChannel(inputTexture, ColorChannel.R) : null;
		Bitmap2D gBitmap = this.Channels.Value.y ? this.SetupSplitChannel(inputTexture, ColorChannel.G) : null;
		Bitmap2D bBitmap = this.Channels.Value.z ? this.SetupSplitChannel(inputTexture, ColorChannel.B) : null;
		Bitmap2D aBitmap = this.Channels.Value.w ? this.SetupSplitChannel(inputTexture, ColorChannel.A) : null;
		// Each selected bitmap is saved in turn as webp and yields a URI; unselected channels get
		// a null URI.
		Uri rAsset = this.Channels.Value.x ? await this.Engine.LocalDB.SaveAssetAsync(rBitmap, "webp", int.MaxValue, true).ConfigureAwait(false) : null;
		Uri gAsset = this.Channels.Value.y ? await this.Engine.LocalDB.SaveAssetAsync(gBitmap, "webp", int.MaxValue, true).ConfigureAwait(false) : null;
		Uri bAsset = this.Channels.Value.z ? await this.Engine.LocalDB.SaveAssetAsync(bBitmap, "webp", int.MaxValue, true).ConfigureAwait(false) : null;
		Uri aAsset = this.Channels.Value.w ? await this.Engine.LocalDB.SaveAssetAsync(aBitmap, "webp", int.MaxValue, true).ConfigureAwait(false) : null;
		await default(ToWorld);
		// Every run replaces all four output references, including those for channels passed a
		// null URI.
		this.RTexture.Target = assetsSlot.AttachTexture(rAsset, true, false, false, false, TextureWrapMode.Repeat, null);
		this.GTexture.Target = assetsSlot.AttachTexture(gAsset, true, false, false, false, TextureWrapMode.Repeat, null);
		this.BTexture.Target = assetsSlot.AttachTexture(bAsset, true, false, false, false, TextureWrapMode.Repeat, null);
		this.ATexture.Target = assetsSlot.AttachTexture(aAsset, true, false, false, false, TextureWrapMode.Repeat, null);
		this.IsProcessing.Value = false;
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void UnpackTextures()
	{
		// Runs Process without the button's label handling or the finally block.
		this.StartTask(new Func<Task>(this.Process));
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Unpack(IButton button, ButtonEventData eventData)
	{
		// The button is disabled and relabelled for the duration, so it cannot start a second run.
		button.Enabled = false;
		button.LabelText = LocaleHelper.GetLocalized((IWorldElement)this, "General.Processing", (string)null, (Dictionary<string, object>)null);
		StartTask(new Func<Task>(async () =>
		{
			try
			{
				await Process();
				ToWorld toWorld;
				toWorld = default(ToWorld);
				// Process may finish off the world thread, so the label update first returns to
				// it.
				await toWorld;
				button.LabelText = LocaleHelper.GetLocalized((IWorldElement)this, "Inspector.Wizard.UnpackTexture", (string)null, (Dictionary<string, object>)null);
			}
			catch (Exception ex)
			{
				// A failure is logged and the label shows the error text; the finally block
				// re-enables the button and clears IsProcessing even if Process returned early or
				// threw.
				UniLog.Error("Exception unpacking texture\n" + ex, true);
				button.LabelText = LocaleHelper.GetLocalized((IWorldElement)this, "Inspector.Error", (string)null, (Dictionary<string, object>)null);
			}
			finally
			{
				button.Enabled = true;
				IsProcessing.Value = false;
			}
		}));
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		this.InputTexture = new AssetRef<ITexture2D>();
		this.Channels = new Sync<bool4>();
		this.ResolutionOverride = new Sync<int2?>();
		this.RTexture = new AssetRef<ITexture2D>();
		this.GTexture = new AssetRef<ITexture2D>();
		this.BTexture = new AssetRef<ITexture2D>();
		this.ATexture = new AssetRef<ITexture2D>();
		this.IsProcessing = new RawOutput<bool>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indexes 0–2 are the base members and 3–10 are the fields in declaration order;
		// reordering them changes sync indexes. Any other index throws.
		return index switch
		{
			0 => (ISyncMember)this.persistent, 
			1 => (ISyncMember)this.updateOrder, 
			2 => (ISyncMember)this.EnabledField, 
			3 => (ISyncMember)this.InputTexture, 
			4 => (ISyncMember)this.Channels, 
			5 => (ISyncMember)this.ResolutionOverride, 
			6 => (ISyncMember)this.RTexture, 
			7 => (ISyncMember)this.GTexture, 
			8 => (ISyncMember)this.BTexture, 
			9 => (ISyncMember)this.ATexture, 
			10 => (ISyncMember)this.IsProcessing, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static TextureUnpackingWizard __New()
	{
		return new TextureUnpackingWizard();
	}
}
