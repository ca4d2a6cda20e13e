/*
 * A UI graphic component that keeps synced text settings and hands them to a TextRenderManager
 * each canvas cycle, then reports its size to the layout system. PrepareCompute copies every
 * synced field into the render manager and forwards pending font and material changes.
 * PreLayoutCompute then queues Preprocess on the engine's work processor and waits on a
 * TaskCompletionSource that Preprocess completes. Preprocess also starts glyph pinning, and
 * PreGraphicsCompute returns that task. Width and height metrics are computed lazily and cached,
 * and the caches are cleared whenever the render manager reports a layout change.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Awwdio;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;
using Elements.Assets;

namespace FenrefenEngine.UIX;

[OldTypeName("FenrefenEngine.UI.Text", null)]
[Category(new string[] { "UIX/Graphics" })]
public partial class Text : Graphic, ILayoutElement, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IText
{
	// Canvas update cycle index recorded when a preprocess starts; it appears only in diagnostic
	// messages.
	private volatile int _lastCanvasUpdateCycle;

	// Non-null while a preprocess is pending; PreLayoutCompute refuses to start another while it
	// is set, and Preprocess clears it before completing it.
	private volatile TaskCompletionSource<bool>? _preprocessTask;

	// Glyph pinning task from the latest Preprocess, returned by PreGraphicsCompute so graphics
	// compute waits for pinning.
	private ValueTask _pinTask;

	private TextRenderManager _renderManager = new TextRenderManager();

	// Set by change events and consumed by PrepareCompute, which forwards each flag to the render
	// manager once and then clears both.
	private bool _fontDirty = true;

	private bool _materialsDirty = true;

	private UI_MaterialMapper? _uiMaterialMapper = MapMaterial;

	// Delegates created once in OnAwake and passed on every cycle.
	private Action? _onPinInvalidate;

	private Action? _preprocess;

	private IAssetProvider<Material>? _material;

	// Cached preferred width; null means EnsureValidMetrics must recompute it on the next
	// horizontal pass.
	private float? _longestLine;

	private float _longestWord;

	// Width last passed to RunLayout; null forces the next UpdateLayout to lay out again.
	private float? _lastLaidOutWidth;

	// Height used for the last auto-sized layout; null when the last layout was not auto-sized.
	private float? _lastLaidOutHeight;

	private float _totalHeight;

	// Canvas captured in PrepareCompute and never cleared, so once set it also decides how
	// disposal runs.
	private Canvas? _currentRunningUpdate;

	public readonly AssetRef<FontSet> Font;

	public readonly Sync<string> Content;

	public readonly Sync<bool> ParseRichText;

	public readonly Sync<string> NullContent;

	[Range(0.1f, 128f, "0.00")]
	public readonly Sync<float> Size;

	public readonly Sync<TextHorizontalAlignment> HorizontalAlign;

	public readonly Sync<TextVerticalAlignment> VerticalAlign;

	public readonly Sync<AlignmentMode> AlignmentMode;

	public readonly Sync<colorX> Color;

	public readonly SyncAssetList<Material> Materials;

	[Range(0.25f, 2f, "0.00")]
	public readonly Sync<float> LineHeight;

	public readonly Sync<string> MaskPattern;

	public readonly Sync<bool> HorizontalAutoSize;

	[OldName("AutoSize")]
	public readonly Sync<bool> VerticalAutoSize;

	public readonly Sync<float> AutoSizeMin;

	public readonly Sync<float> AutoSizeMax;

	public readonly Sync<int> CaretPosition;

	public readonly Sync<int> SelectionStart;

	public readonly Sync<colorX> CaretColor;

	public readonly Sync<colorX> SelectionColor;

	public readonly Sync<bool> InteractionTarget;

	[OldName("FontMaterial")]
	[NonPersistent]
	protected readonly SyncRef<FontMaterial> _legacyFontMaterial;

	[OldName("Align")]
	[NonPersistent]
	protected readonly Sync<Elements.Core.Alignment> _legacyAlign;

	public override int Version => 1;

	public AssetRef<Material> Material
	{
		get
		{
			// Reading Material on an empty list adds a first element, so the getter changes the
			// list.
			if (Materials.Count == 0)
			{
				return Materials.Add();
			}
			return Materials.GetElement(0);
		}
	}

	public bool AutoSize
	{
		set
		{
			HorizontalAutoSize.Value = value;
			VerticalAutoSize.Value = value;
		}
	}

	public Elements.Core.Alignment Align
	{
		set
		{
			HorizontalAlign.Value = Elements.Assets.TextRenderHelper.GetHorizontalText(value);
			VerticalAlign.Value = Elements.Assets.TextRenderHelper.GetVerticalText(value);
		}
	}

	public LocaleString LocaleContent
	{
		set
		{
			LocaleHelper.AssignLocaleString(Content, value);
		}
	}

	string IText.Text
	{
		get
		{
			return Content;
		}
		set
		{
			Content.Value = value;
		}
	}

	colorX IText.Color
	{
		get
		{
			return Color;
		}
		set
		{
			Color.Value = value;
		}
	}

	string IText.MaskPattern
	{
		get
		{
			return MaskPattern;
		}
		set
		{
			MaskPattern.Value = value;
		}
	}

	IAssetProvider<FontSet> IText.Font
	{
		get
		{
			return Font.Target;
		}
		set
		{
			Font.Target = value;
		}
	}

	int IText.CaretPosition
	{
		get
		{
			return CaretPosition;
		}
		set
		{
			CaretPosition.Value = value;
		}
	}

	int IText.SelectionStart
	{
		get
		{
			return SelectionStart;
		}
		set
		{
			SelectionStart.Value = value;
		}
	}

	colorX IText.CaretColor
	{
		get
		{
			return CaretColor;
		}
		set
		{
			CaretColor.Value = value;
		}
	}

	colorX IText.SelectionColor
	{
		get
		{
			return SelectionColor;
		}
		set
		{
			SelectionColor.Value = value;
		}
	}

	void IText.UndoableSet(string text, string description)
	{
		Content.UndoableSet(text, false).Description = description;
	}

	public TextVerticalAlignment ComputeVerticalAlign
	{
		get
		{
			// The render manager is set to null on dispose, so the getter falls back to Top.
			return _renderManager?.VerticalAlign ?? TextVerticalAlignment.Top;
		}
		set
		{
			if (_renderManager != null && _renderManager.VerticalAlign != value)
			{
				_renderManager.VerticalAlign = value;
			}
		}
	}

	public TextHorizontalAlignment ComputeHorizontalAlign
	{
		get
		{
			return _renderManager?.HorizontalAlign ?? TextHorizontalAlignment.Left;
		}
		set
		{
			if (_renderManager != null && _renderManager.HorizontalAlign != value)
			{
				// Changing horizontal alignment invalidates the cached width and longest line,
				// forcing both to be recomputed.
				_lastLaidOutWidth = null;
				_longestLine = null;
				_renderManager.HorizontalAlign = value;
			}
		}
	}

	public float? MinWidth => 0f;

	public float? PreferredWidth => _longestLine;

	public float? FlexibleWidth => 0f;

	public float? MinHeight
	{
		get
		{
			// Without vertical auto-size the text needs its full height; with it the text can
			// shrink, so the minimum height is zero.
			if (!_renderManager.VerticalAutoSize)
			{
				return _totalHeight;
			}
			return 0f;
		}
	}

	public float? PreferredHeight => _totalHeight;

	public float? FlexibleHeight => 0f;

	public float? Area => null;

	public int Priority => 0;

	public LayoutMetric ChangedMetrics { get; private set; }

	public void ClearChangedMetrics()
	{
		ChangedMetrics = LayoutMetric.None;
	}

	public void EnsureValidMetrics(LayoutDirection direction)
	{
		switch (direction)
		{
		case LayoutDirection.Horizontal:
			// Horizontal metrics are computed only when the cache is empty; vertical metrics
			// always go through UpdateLayout, which skips the work itself when nothing changed.
			if (!_longestLine.HasValue)
			{
				CheckRenderManager();
				_longestWord = _renderManager.ComputeLongestWord();
				_longestLine = _renderManager.ComputeLongestLine();
			}
			break;
		case LayoutDirection.Vertical:
			UpdateLayout(autoSize: false);
			break;
		}
	}

	public LayoutMetric FilterChangedMetrics(LayoutMetric metrics)
	{
		return LayoutMetric.None;
	}

	public void LayoutRectWidthChanged()
	{
		// A new width reflows the text, so both height metrics may change; a height change feeds
		// nothing back.
		RectTransform.MetricsChanged(LayoutMetric.MinHeight | LayoutMetric.PreferredHeight, this);
	}

	public void LayoutRectHeightChanged()
	{
	}

	public override bool RequiresPreGraphicsCompute => true;

	public override bool RequiresPreLayoutCompute => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		_onPinInvalidate = OnPinInvalidate;
		_preprocess = Preprocess;
		ParseRichText.Value = true;
		Materials.Changed += Materials_Changed;
		Font.Changed += Font_Changed;
		Font.ListenToAssetUpdates = true;
		Size.Value = 64f;
		Color.Value = colorX.Black;
		LineHeight.Value = 0.8f;
		_renderManager.Bounded = true;
		_renderManager.BoundsAlignment = Elements.Core.Alignment.TopLeft;
		// A caret position of -1 means no caret, which also lets PrepareCompute substitute
		// NullContent for null text.
		CaretPosition.Value = -1;
		SelectionStart.Value = -1;
		AutoSizeMin.Value = 8f;
		AutoSizeMax.Value = 64f;
		InteractionTarget.Value = true;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		Font.Target = TextRenderHelper.GetDefaultFont(base.World);
		// Assigning through Material creates the first material slot if the list is empty.
		Material.Target = GetDefaultMaterial();
	}

	private void Font_Changed(IChangeable obj)
	{
		_fontDirty = true;
	}

	private void Materials_Changed(IChangeable obj)
	{
		_materialsDirty = true;
	}

	public override void PrepareCompute()
	{
		_currentRunningUpdate = RectTransform.Canvas;
		_material = this.Material.Target;
		_renderManager.PrepareCycle();
		_renderManager.FontAssetSet = this.Font.Asset?.Sets;
		string text = Content.Value;
		// While a caret is shown, null content stays null instead of showing NullContent. For
		// example, with Content null and caret -1, NullContent is displayed.
		if (CaretPosition < 0)
		{
			text = text ?? NullContent.Value;
		}
		_renderManager.String = text;
		// Rich text parsing is forced on whenever Content is null, so NullContent markup is parsed
		// even if ParseRichText is false.
		_renderManager.ParseRichText = ParseRichText || Content.Value == null;
		_renderManager.Size = Size;
		_renderManager.LineHeight = LineHeight;
		_renderManager.Color = Color;
		_renderManager.HorizontalAlign = HorizontalAlign;
		_renderManager.VerticalAlign = VerticalAlign;
		_renderManager.AlignmentMode = AlignmentMode;
		_renderManager.VerticalAutoSize = VerticalAutoSize;
		_renderManager.HorizontalAutoSize = HorizontalAutoSize;
		_renderManager.AutoSizeMin = AutoSizeMin;
		_renderManager.AutoSizeMax = AutoSizeMax;
		_renderManager.MaskPattern = MaskPattern;
		_renderManager.CaretPosition = CaretPosition;
		_renderManager.CaretColor = CaretColor;
		_renderManager.SelectionStart = SelectionStart;
		_renderManager.SelectionColor = SelectionColor;
		if (_fontDirty)
		{
			_renderManager.MarkFontChanged();
		}
		if (_materialsDirty)
		{
			_renderManager.MarkMaterialsChanged();
		}
		_fontDirty = false;
		_materialsDirty = false;
	}

	private void CheckRenderManager()
	{
		if (_renderManager == null)
		{
			throw new ArgumentNullException("_renderManager", $"On Text: {ReferenceID}, Rect: {RectTransform?.ReferenceID}, IsDisposed: {base.IsDisposed}, Hierarchy: {RectTransform?.ParentHierarchyToString()}, Running Update: {_currentRunningUpdate}");
		}
	}

	private void UpdateLayout(bool autoSize)
	{
		CheckRenderManager();
		Rect localComputeRect = RectTransform.LocalComputeRect;
		float width = localComputeRect.width;
		float height = localComputeRect.height;
		// Auto-sizing is honored only when vertical auto-size is enabled.
		autoSize &= _renderManager.VerticalAutoSize;
		bool sameWidth = Approximately(_lastLaidOutWidth, width);
		// If the width is unchanged, the last layout was not height-bound, and its height fits the
		// rect, shrinking is unnecessary. For example, width 200 as before, total height 50, rect
		// height 80, no last height: auto-size is dropped and no relayout runs.
		if (autoSize && sameWidth && _totalHeight <= height && !_lastLaidOutHeight.HasValue)
		{
			autoSize = false;
		}
		// A relayout runs only when the width changed, or when auto-sizing against a height other
		// than the one last used.
		if (!sameWidth || (autoSize && !Approximately(_lastLaidOutHeight, height)))
		{
			// The height bound is zero unless auto-sizing against the rect height.
			_renderManager.BoundsSize = new float2(width, autoSize ? height : 0f);
			bool skipTotalHeight = default(bool);
			_renderManager.RunLayout(out skipTotalHeight);
			// RunLayout can ask to keep the previous total height.
			if (!skipTotalHeight)
			{
				_totalHeight = _renderManager.ComputeTotalHeight();
			}
			_lastLaidOutWidth = width;
			// The height is recorded only for auto-sized layouts, so the shrink check above can
			// tell whether the last layout was bound by height.
			if (autoSize)
			{
				_lastLaidOutHeight = height;
			}
			else
			{
				_lastLaidOutHeight = null;
			}
		}
	}

	public override bool IsPointInside(in float2 point)
	{
		// The point is ignored; the whole rect is a hit whenever InteractionTarget is on.
		if (!InteractionTarget.Value)
		{
			return false;
		}
		return true;
	}

	public override async ValueTask PreLayoutCompute()
	{
		// Only one preprocess may be in flight; overlapping calls log and throw.
		if (_preprocessTask != null)
		{
			string text = $"Preprocess task already running! Cannot run another. String: {_renderManager?.String}. Last Update Cycle: {_lastCanvasUpdateCycle}, current: {_currentRunningUpdate.DebugCanvasIdentity}, On {GetHashCode()} {this.ParentHierarchyToString()}";
			UniLog.Error(text);
			throw new InvalidOperationException(text);
		}
		_preprocessTask = new TaskCompletionSource<bool>();
		_lastCanvasUpdateCycle = _currentRunningUpdate.UpdateCycleIndex;
		// The barrier publishes the new completion source before Preprocess reads it on another
		// worker.
		Thread.MemoryBarrier();
		// The task is taken locally because Preprocess sets the field to null before completing
		// it.
		Task<bool> preprocessTask = _preprocessTask.Task;
		_currentRunningUpdate.CachedWorld.Engine.WorkProcessor.Enqueue(_preprocess, WorkType.Asynchronous);
		await preprocessTask.ConfigureAwait(continueOnCapturedContext: false);
		CheckRenderManager();
		// Once preprocessing has finished, a layout change is reported for all four size metrics.
		if (_renderManager.LayoutChanged)
		{
			RectTransform.MetricsChanged(LayoutMetric.MinWidth | LayoutMetric.PreferredWidth | LayoutMetric.MinHeight | LayoutMetric.PreferredHeight, this);
		}
	}

	public override ValueTask PreGraphicsCompute()
	{
		return _pinTask;
	}

	private void Preprocess()
	{
		try
		{
			_renderManager.Preprocess();
			_pinTask = _renderManager.PinGlyphs(_onPinInvalidate);
			// A layout change clears the cached width and longest line, so UpdateLayout and
			// EnsureValidMetrics recompute them.
			if (_renderManager.LayoutChanged)
			{
				_lastLaidOutWidth = null;
				_longestLine = null;
			}
			Thread.MemoryBarrier();
			TaskCompletionSource<bool> preprocessTask = _preprocessTask;
			// The field is cleared before SetResult, so a continuation that reaches
			// PreLayoutCompute again does not see a pending preprocess.
			_preprocessTask = null;
			Thread.MemoryBarrier();
			preprocessTask.SetResult(result: true);
		}
		catch (Exception ex)
		{
			UniLog.Log($"Exception in Preprocess for text. String: {_renderManager?.String}\nPreprocessTask: {_preprocessTask}\nLastUpdateCycle: {_lastCanvasUpdateCycle}, current: {_currentRunningUpdate?.DebugCanvasIdentity}\n{this.ParentHierarchyToString()}\n{ex}");
			TaskCompletionSource<bool>? failedTask = _preprocessTask;
			_preprocessTask = null;
			Thread.MemoryBarrier();
			// Failing the task makes the awaiting PreLayoutCompute rethrow the exception; the
			// field is cleared so a later cycle can start again.
			failedTask?.TrySetException(ex);
		}
	}

	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}

	private void OnPinInvalidate()
	{
		MarkChangeDirty();
	}

	protected override void OnDispose()
	{
		// Before any canvas has run PrepareCompute, disposal happens at once; afterwards it is
		// handed to that canvas as a removal.
		if (_currentRunningUpdate == null)
		{
			ProcessDispose();
		}
		else
		{
			_currentRunningUpdate.RegisterRemoval(ProcessDispose);
		}
		base.OnDispose();
	}

	private void ProcessDispose()
	{
		_renderManager?.Dispose();
		_renderManager = null;
		_uiMaterialMapper = null;
	}

	private static bool Approximately(float? value, float reference)
	{
		// Null never matches, so an empty cached width always forces a relayout; otherwise values
		// within 1e-6 count as equal.
		if (!value.HasValue)
		{
			return false;
		}
		return MathX.Approximately(value.Value, reference, 1e-06f);
	}

	private static MaterialMap MapMaterial(GraphicsChunk.RenderData renderData, IAssetProvider<Material> baseMaterial, object? key, bool usingDefaultMaterial)
	{
		// A null base yields a default map; a key that is not a GlyphAtlasManager keeps the base
		// material; otherwise the world's font data manager supplies a material for that atlas.
		if (baseMaterial == null)
		{
			return default(MaterialMap);
		}
		if (!(key is GlyphAtlasManager glyphAtlasManager))
		{
			return new MaterialMap(baseMaterial);
		}
		return new MaterialMap(baseMaterial.World.GetLocalRegisteredComponent<FontDataManager>("__FONT_DATA_MANAGER").GetMaterial(baseMaterial as MaterialProvider, glyphAtlasManager));
	}

	public UI_TextUnlitMaterial GetDefaultMaterial()
	{
		// One front-sided shared material per world, created on first request under a fixed key.
		return base.World.GetSharedComponentOrCreate("UI_Text_DefaultMaterial", delegate(UI_TextUnlitMaterial mat)
		{
			mat.Sidedness.Value = Sidedness.Front;
		}, 2);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Only data saved at type version 0 is upgraded, after loading finishes. The upgrade
		// enables horizontal auto-size, splits the legacy Align, and upgrades the legacy font
		// material or falls back to the default one.
		if (control.GetTypeVersion(GetType()) != 0)
		{
			return;
		}
		control.OnLoaded(this, delegate
		{
			HorizontalAutoSize.Value = true;
			Align = _legacyAlign.Value;
			TextUnlitMaterial textUnlitMaterial = _legacyFontMaterial.Target?.UpgradeMaterial();
			if (textUnlitMaterial == null)
			{
				textUnlitMaterial = GetDefaultMaterial();
			}
			Font.Target = TextRenderHelper.GetDefaultFont(base.World);
			Material.Target = textUnlitMaterial;
			LineHeight.Value = 0.8f;
		});
	}

	public override string ToString()
	{
		return $"UIX.Text. String: \"{_renderManager.String}\", Bounds: {_renderManager.BoundsSize}\n\n{base.ToString()}";
	}
}
