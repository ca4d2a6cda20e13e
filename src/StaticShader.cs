/*
 * Supplies a shader as a static asset that waits for cloud metadata and creates one default
 * variant descriptor when none exists. Its inspector gains a coroutine that rewrites diagnostic
 * lines each update. A component saved under a type version below 2 destroys itself once loading
 * finishes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Assets" })]
[OldTypeName("FenrefenEngine.StaticShaderProvider", null)]
public class StaticShader : StaticAssetProvider<Shader, ShaderMetadata, ShaderVariantDescriptor>
{
	public override EngineAssetClass AssetClass => EngineAssetClass.Shader;

	public override int Version => 2;

	protected override bool WaitOnMetadataFromCloud => true;

	protected override async ValueTask<ShaderVariantDescriptor?> UpdateVariantDescriptor(ShaderMetadata metadata, ShaderVariantDescriptor? currentVariant)
	{
		if (currentVariant == null)
		{
			return new ShaderVariantDescriptor();
		}
		return null;
	}

	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);
		StartCoroutine(UpdateDiagnosticInfo(ui));
	}

	private IEnumerator<Context> UpdateDiagnosticInfo(UIBuilder ui)
	{
		Text @base = ui.Text("");
		Text url = ui.Text("");
		Text embedded = ui.Text("");
		Text cloud = ui.Text("");
		Text cloudR = ui.Text("");
		// These two blank lines only add spacing between the asset group and the variant group.
		ui.Text("");
		ui.Text("");
		Text variantReq = ui.Text("");
		Text variantCbs = ui.Text("");
		Text variants = ui.Text("");
		// The url text acts as the sentinel: once the inspector UI is destroyed, the loop and the
		// coroutine end.
		while (!url.IsDestroyed)
		{
			@base.Content.Value = "Self RefID: " + base.ReferenceID;
			// Null-conditional access prints an empty value while no asset is loaded.
			url.Content.Value = "Asset: " + base.Asset?.ToString();
			embedded.Content.Value = "Reference Count: " + AssetReferenceCount;
			cloud.Content.Value = "IsAssetAvailable: " + IsAssetAvailable;
			cloudR.Content.Value = "Asset HashCode: " + base.Asset?.GetHashCode();
			variantReq.Content.Value = "Variant Requests: " + base.Asset?.UniqueVariantRequestCount;
			variantCbs.Content.Value = "Variant Callbacks: " + base.Asset?.VariantCallbackCount;
			variants.Content.Value = "Loaded variants: " + base.Asset?.VariantCount;
			yield return Context.WaitForNextUpdate();
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Destruction is deferred through control.OnLoaded rather than run inside this loading
		// callback.
		if (control.GetTypeVersion<StaticShader>() < 2)
		{
			control.OnLoaded(this, delegate
			{
				Destroy();
			});
		}
	}
}
