/*
 * Turns the synced text settings into a mesh built on a worker. PrepareAssetUpdateData copies
 * every setting into renderManager on the update side, UpdateMeshDataAsync lays out glyphs and
 * fills submeshes from that snapshot, and OnAssetIntegrated matches the renderer's materials to
 * those submeshes. submeshKeys ties the two ends together, because its order is the submesh order.
 * Font and material changes are latched in flags and passed on once per cycle.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Text in the world: lays the string out in glyphs of the font and generates their mesh, one
/// submesh per glyph atlas, drawn by a mesh renderer on the slot with the font material made from
/// the material for each atlas. Unbounded text is placed by its alignment around the slot; bounded
/// text fills the bounds centered on it.
/// </summary>
[Category(new string[] { "Rendering" })]
public partial class TextRenderer : ProceduralMesh, IText
{
	public const string FONT_DATA_MANAGER_KEY = "__FONT_DATA_MANAGER";

	public readonly AssetRef<FontSet> Font;

	public readonly Sync<string> Text;

	public readonly Sync<bool> ParseRichText;

	public readonly Sync<string> NullText;

	[Range(0.1f, 10f, "0.00")]
	public readonly Sync<float> Size;

	public readonly Sync<TextHorizontalAlignment> HorizontalAlign;

	public readonly Sync<TextVerticalAlignment> VerticalAlign;

	public readonly Sync<AlignmentMode> AlignmentMode;

	public readonly Sync<colorX> Color;

	public readonly AssetRef<Material> Material;

	[Range(0.25f, 2f, "0.00")]
	public readonly Sync<float> LineHeight;

	public readonly Sync<bool> Bounded;

	public readonly Sync<float2> BoundsSize;

	public readonly Sync<Alignment> BoundsAlignment;

	public readonly Sync<bool> HorizontalAutoSize;

	public readonly Sync<bool> VerticalAutoSize;

	public readonly Sync<float> AutoSizeMin;

	public readonly Sync<float> AutoSizeMax;

	protected readonly SyncRef<MeshRenderer> _renderer;

	private readonly TextRenderManager renderManager = new TextRenderManager();

	// Holds the keys renderManager handed out for the current mesh, with index i matching submesh
	// i and material slot i.
	private readonly List<object> submeshKeys = new List<object>();

	private bool fontChanged = true;

	private bool materialChanged = true;

	private float2 offset;

	public bool AutoSize
	{
		set
		{
			HorizontalAutoSize.Value = value;
			VerticalAutoSize.Value = value;
		}
	}

	public Alignment Align
	{
		set
		{
			// Splits a combined alignment into its horizontal and vertical parts.
			HorizontalAlign.Value = Elements.Assets.TextRenderHelper.GetHorizontalText(value);
			VerticalAlign.Value = Elements.Assets.TextRenderHelper.GetVerticalText(value);
		}
	}

	public MeshRenderer Renderer => _renderer.Target;

	protected override bool UseAsyncUpdate => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		ParseRichText.Value = true;
		// Defaults are size 1, white, line height 0.8, unit bounds centered, centered alignment
		// and auto size between 0.1 and 1.
		Size.Value = 1f;
		Color.Value = colorX.White;
		LineHeight.Value = 0.8f;
		BoundsSize.Value = float2.One;
		BoundsAlignment.Value = Alignment.MiddleCenter;
		HorizontalAlign.Value = TextHorizontalAlignment.Center;
		VerticalAlign.Value = TextVerticalAlignment.Middle;
		AutoSizeMin.Value = 0.1f;
		AutoSizeMax.Value = 1f;
		Font.ListenToAssetUpdates = true;
		Font.Changed += _ => fontChanged = true;
		Material.Changed += _ => materialChanged = true;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		Font.Target = World.GetDefaultFont();
		Material.Target = GetDefaultMaterial();
		MeshRenderer renderer = Slot.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = this;
		_renderer.Target = renderer;
	}

	/// <summary>
	/// The world's shared material for text renderers.
	/// </summary>
	public TextUnlitMaterial GetDefaultMaterial()
	{
		// Every text renderer that asks in the same world gets the one material stored under this
		// key; the setup delegate changes nothing.
		return World.GetSharedComponentOrCreate("TextRenderer_DefaultMaterial", delegate(TextUnlitMaterial material)
		{
		});
	}

	/// <summary>
	/// A box collider around the text's bounds (the laid out mesh's, or the bounds size while there
	/// is none).
	/// </summary>
	public BoxCollider SetupBoxCollider()
	{
		BoxCollider collider = Slot.GetComponentOrAttach<BoxCollider>();
		// Fallback example: BoundsSize (2, 1) gives a box of size (2, 1, 0) centered on the slot.
		BoundingBox bounds = Asset?.Data != null ? Asset.Bounds : new BoundingBox(new float3(-BoundsSize.Value.x, -BoundsSize.Value.y, 0f) * 0.5f, new float3(BoundsSize.Value.x, BoundsSize.Value.y, 0f) * 0.5f);
		collider.Size.Value = bounds.Size;
		collider.Offset.Value = bounds.Center;
		return collider;
	}

	protected override void PrepareAssetUpdateData()
	{
		renderManager.PrepareCycle();
		renderManager.FontAssetSet = Font.Asset?.Sets;
		// Null text shows NullText, and rich text parsing is always on for it.
		renderManager.String = Text.Value ?? NullText.Value;
		renderManager.ParseRichText = ParseRichText.Value || Text.Value == null;
		renderManager.Size = Size.Value;
		renderManager.LineHeight = LineHeight.Value;
		renderManager.Color = Color.Value;
		renderManager.HorizontalAlign = HorizontalAlign.Value;
		renderManager.VerticalAlign = VerticalAlign.Value;
		renderManager.AlignmentMode = AlignmentMode.Value;
		renderManager.Bounded = Bounded.Value;
		renderManager.BoundsSize = BoundsSize.Value;
		renderManager.BoundsAlignment = BoundsAlignment.Value;
		renderManager.HorizontalAutoSize = HorizontalAutoSize.Value;
		renderManager.VerticalAutoSize = VerticalAutoSize.Value;
		renderManager.AutoSizeMin = AutoSizeMin.Value;
		renderManager.AutoSizeMax = AutoSizeMax.Value;
		PrepareEditData();
		if (fontChanged)
		{
			renderManager.MarkFontChanged();
		}
		if (materialChanged)
		{
			renderManager.MarkMaterialsChanged();
		}
		// The flags are cleared only after being passed on, so a change made before the next cycle
		// is marked again.
		fontChanged = false;
		materialChanged = false;
		// Bounded text starts at the top left of bounds centered on the slot: BoundsSize (2, 1)
		// gives an offset of (-1, 0.5).
		offset = Bounded.Value ? new float2(BoundsSize.Value.x * -0.5f, BoundsSize.Value.y * 0.5f) : float2.Zero;
	}

	protected override async Task UpdateMeshDataAsync(MeshX meshx)
	{
		renderManager.Preprocess();
		// A callback from pinning marks the component dirty through RunSynchronously, so another
		// update cycle rebuilds the mesh.
		await renderManager.PinGlyphs(delegate
		{
			RunSynchronously(MarkChangeDirty);
		}).ConfigureAwait(continueOnCapturedContext: false);
		renderManager.RunLayout();
		meshx.Clear();
		submeshKeys.Clear();
		// The mesh was cleared first, so a new key's submesh gets index submeshKeys.Count - 1 and
		// later glyphs with the same key reuse it; keys A, B, A give submeshes 0, 1, 0.
		renderManager.FillMeshData(meshx, offset, delegate(object key)
		{
			int index = submeshKeys.IndexOf(key);
			if (index < 0)
			{
				submeshKeys.Add(key);
				return meshx.AddSubmesh<TriangleSubmesh>();
			}
			return (TriangleSubmesh)meshx.GetSubmesh(index);
		});
		uploadHint[MeshUploadHint.Flag.Geometry] = true;
	}

	/// <summary>
	/// Each submesh is drawn with the font material of its glyph atlas, made from the material.
	/// </summary>
	protected override void OnAssetIntegrated()
	{
		base.OnAssetIntegrated();
		MeshRenderer renderer = _renderer.Target;
		if (renderer == null)
		{
			return;
		}
		FontDataManager fonts = World.GetLocalRegisteredComponent<FontDataManager>(FONT_DATA_MANAGER_KEY);
		MaterialProvider template = Material.Target as MaterialProvider;
		for (int i = 0; i < submeshKeys.Count; i++)
		{
			// Atlas keys get the font material made from the template; other keys, or a Material
			// that isn't a MaterialProvider, use Material.Target as it is.
			IAssetProvider<Material> material = submeshKeys[i] is GlyphAtlasManager atlas && template != null ? fonts.GetMaterial(template, atlas) : Material.Target;
			if (i < renderer.Materials.Count)
			{
				renderer.Materials[i] = material;
			}
			else
			{
				renderer.Materials.Add().Target = material;
			}
		}
		// Surplus slots from a previous mesh are removed, but one slot always remains even when
		// there are no submeshes.
		while (renderer.Materials.Count > MathX.Max(1, submeshKeys.Count))
		{
			renderer.Materials.RemoveAt(renderer.Materials.Count - 1);
		}
	}

	protected override void ClearMeshData()
	{
		renderManager.ClearMeshData();
	}

	protected override void OnDispose()
	{
		renderManager.Dispose();
		base.OnDispose();
	}
}
