/*
 * Holds the settings for one block of text and turns them into a glyph mesh in steps. PrepareCycle
 * clears the per-cycle flags and the property setters raise them. Preprocess rebuilds and shapes
 * the StringRenderTree when the string, the rich-text flag, the font version or the mask changes.
 * PinGlyphs asks each font to pin the tree's glyphs and collects their atlases, RunLayout lays the
 * tree out with optional auto-size, and FillMeshData writes the mesh from those atlases. These
 * steps share dirty flags and pooled lists, so they depend on that order within a cycle.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine
{
	public class TextRenderManager : IDisposable
	{
		/// <summary>
		/// Pairs one font asset with the pooled list of glyph atlases that its pin filled. The list
		/// is borrowed from Pool and goes back through ReturnToPool.
		/// </summary>
		private readonly struct FontAtlases
		{
			public readonly List<GlyphAtlasManager> atlases;

			public readonly FontAssetData fontAsset;

			public FontAtlases(in FontAssetData fontAsset, List<GlyphAtlasManager> atlases)
			{
				this.fontAsset = fontAsset;
				this.atlases = atlases;
			}
		}

		/// <summary>
		/// Never null: the String setter turns null into an empty string.
		/// </summary>
		private string _string = "";

		private StringRenderTree _renderTree;

		private IReadOnlyList<FontAssetSet> _fontAssetSet;

		private bool _rtf;

		private string _maskPattern;

		private float _size;

		private float _autoSizeMin;

		private float _autoSizeMax = float.PositiveInfinity;

		private float _lineHeight;

		private TextHorizontalAlignment _horizontalAlign;

		private TextVerticalAlignment _verticalAlign;

		private AlignmentMode _alignmentMode;

		private bool _horizontalAutoSize;

		private bool _verticalAutoSize;

		private bool _bounded;

		private float2 _boundsSize;

		private Alignment _boundsAlignment;

		private colorX _color;

		private int _selectionStart;

		private int _caretPosition;

		private colorX _selectionColor;

		private colorX _caretColor;

		private bool _stringChanged;

		private bool _layoutChanged;

		private bool _maskPatternChanged;

		private bool _fontChanged;

		private bool _materialsChanged;

		/// <summary>
		/// Bumped by MarkFontChanged. Preprocess sees a font change while this differs from
		/// _lastFontVersion, which catches up only after every font set has converted.
		/// </summary>
		private int _fontVersion;

		private int _lastFontVersion;

		private bool _textShaped;

		private int _lastSubmeshCount;

		/// <summary>
		/// Nullable so that the first Preprocess always counts as a string change, because null
		/// never equals a bool.
		/// </summary>
		private bool? _lastRtf;

		/// <summary>
		/// Snapshot of FontAssetSet taken only on a font change. Assigning FontAssetSet alone does
		/// not rebuild fonts until MarkFontChanged is called, although a null or empty set still
		/// clears the tree in Preprocess.
		/// </summary>
		private IReadOnlyList<FontAssetSet> _currentFontAssetSet;

		private List<Elements.Assets.FontSet> _currentFontSet;

		/// <summary>
		/// Outer index matches _currentFontAssetSet and _currentFontSet, and inner index matches
		/// that set's Fonts, so FillMeshData can walk all three in step.
		/// </summary>
		private List<List<FontAtlases>> _currentAtlases;

		private bool _currentUsingAuxiliarySubmesh;

		public string String
		{
			get
			{
				return _string;
			}
			set
			{
				// When the setting is on, each case-insensitive "not cute" loses its first four
				// characters, so "Not cute" becomes "cute". The loop searches again after each
				// removal.
				if (MysterySettings.ShowTheTruth && value != null)
				{
					int index;
					while ((index = value.IndexOf("not cute", StringComparison.InvariantCultureIgnoreCase)) >= 0)
					{
						value = value.Remove(index, 4);
					}
				}
				if (value == null)
				{
					_string = "";
				}
				else
				{
					_string = value;
				}
			}
		}

		public bool ParseRichText
		{
			get
			{
				return _rtf;
			}
			set
			{
				_rtf = value;
			}
		}

		public string MaskPattern
		{
			get
			{
				return _maskPattern;
			}
			set
			{
				// Only a real change raises the flag, because Preprocess drops the tree and its
				// pins whenever the flag is set.
				if (value != _maskPattern)
				{
					_maskPattern = value;
					_maskPatternChanged = true;
				}
			}
		}

		public float Size
		{
			get
			{
				return _size;
			}
			set
			{
				UpdateLayoutProperty(ref _size, in value);
			}
		}

		public float LineHeight
		{
			get
			{
				return _lineHeight;
			}
			set
			{
				UpdateLayoutProperty(ref _lineHeight, in value);
			}
		}

		public TextHorizontalAlignment HorizontalAlign
		{
			get
			{
				return _horizontalAlign;
			}
			set
			{
				UpdateLayoutProperty(ref _horizontalAlign, value);
			}
		}

		public TextVerticalAlignment VerticalAlign
		{
			get
			{
				return _verticalAlign;
			}
			set
			{
				UpdateLayoutProperty(ref _verticalAlign, value);
			}
		}

		public AlignmentMode AlignmentMode
		{
			get
			{
				return _alignmentMode;
			}
			set
			{
				UpdateLayoutProperty(ref _alignmentMode, value);
			}
		}

		public bool HorizontalAutoSize
		{
			get
			{
				return _horizontalAutoSize;
			}
			set
			{
				UpdateLayoutProperty(ref _horizontalAutoSize, value);
			}
		}

		public bool VerticalAutoSize
		{
			get
			{
				return _verticalAutoSize;
			}
			set
			{
				UpdateLayoutProperty(ref _verticalAutoSize, value);
			}
		}

		public float AutoSizeMin
		{
			get
			{
				return _autoSizeMin;
			}
			set
			{
				UpdateLayoutProperty(ref _autoSizeMin, in value);
			}
		}

		public float AutoSizeMax
		{
			get
			{
				return _autoSizeMax;
			}
			set
			{
				UpdateLayoutProperty(ref _autoSizeMax, in value);
			}
		}

		public bool Bounded
		{
			get
			{
				return _bounded;
			}
			set
			{
				UpdateLayoutProperty(ref _bounded, value);
			}
		}

		public float2 BoundsSize
		{
			get
			{
				return _boundsSize;
			}
			set
			{
				UpdateLayoutProperty(ref _boundsSize, in value);
			}
		}

		public Alignment BoundsAlignment
		{
			get
			{
				return _boundsAlignment;
			}
			set
			{
				UpdateLayoutProperty(ref _boundsAlignment, value);
			}
		}

		public colorX Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
			}
		}

		public IReadOnlyList<FontAssetSet> FontAssetSet
		{
			set
			{
				_fontAssetSet = value;
			}
			get
			{
				return _fontAssetSet;
			}
		}

		public int SelectionStart
		{
			get
			{
				return _selectionStart;
			}
			set
			{
				_selectionStart = value;
			}
		}

		public int CaretPosition
		{
			get
			{
				return _caretPosition;
			}
			set
			{
				_caretPosition = value;
			}
		}

		public colorX SelectionColor
		{
			get
			{
				return _selectionColor;
			}
			set
			{
				_selectionColor = value;
			}
		}

		public colorX CaretColor
		{
			get
			{
				return _caretColor;
			}
			set
			{
				_caretColor = value;
			}
		}

		public StringRenderTree CurrentRenderTree => _renderTree;

		public bool IsEmpty => _renderTree == null;

		public bool LayoutChanged => _layoutChanged;

		public bool MaterialsChanged => _materialsChanged;

		public bool UsesAuxiliaryMesh => _currentUsingAuxiliarySubmesh;

		public float ComputeLongestLine()
		{
			return _renderTree?.ComputeMaxLineWidth() ?? 0f;
		}

		public float ComputeLongestWord()
		{
			return _renderTree?.ComputeMaxWordWidth() ?? 0f;
		}

		/// <summary>
		/// Always measures with AlignmentMode.LineHeight, whatever _alignmentMode holds.
		/// </summary>
		public float ComputeTotalHeight()
		{
			return _renderTree?.ComputeTotalLineHeight(AlignmentMode.LineHeight) ?? 0f;
		}

		/// <summary>
		/// With either auto-size on, the size is capped by AutoSizeMax: size 40 with max 24 gives
		/// 24. The default max of infinity leaves the size unchanged.
		/// </summary>
		public float MaximumSize
		{
			get
			{
				if (_horizontalAutoSize || _verticalAutoSize)
				{
					return MathX.Min(_autoSizeMax, _size);
				}
				return _size;
			}
		}

		public void MarkFontChanged()
		{
			_fontVersion++;
		}

		public void MarkMaterialsChanged()
		{
			_materialsChanged = true;
		}

		/// <summary>
		/// Clears the flags that the setters and the previous cycle raised, so it must run before
		/// this cycle's properties are assigned or their changes are lost.
		/// </summary>
		public void PrepareCycle()
		{
			_layoutChanged = false;
			_maskPatternChanged = false;
			_materialsChanged = false;
		}

		public void Preprocess()
		{
			_fontChanged = _fontVersion != _lastFontVersion;
			// A null tree makes the left side null, which never equals _string, so a cleared tree
			// is always rebuilt on the next call.
			_stringChanged = _renderTree?.String != _string || _rtf != _lastRtf;
			_lastRtf = _rtf;
			_layoutChanged |= _stringChanged;
			_layoutChanged |= _fontChanged;
			_layoutChanged |= _maskPatternChanged;
			// Pins are keyed by the tree, so they are removed before the tree reference is
			// dropped.
			if (_stringChanged || _fontChanged || _maskPatternChanged)
			{
				ClearPins();
				_renderTree = null;
			}
			// Empty text still keeps a tree while the caret position is zero or more, which lets a
			// caret render in an empty field.
			if (_fontAssetSet == null || _fontAssetSet.Count == 0 || (string.IsNullOrEmpty(_string) && _caretPosition < 0))
			{
				ClearPins();
				_renderTree = null;
				return;
			}
			if (_fontChanged)
			{
				_currentFontAssetSet = _fontAssetSet;
				if (_currentFontSet == null)
				{
					_currentFontSet = new List<Elements.Assets.FontSet>();
				}
				else
				{
					_currentFontSet.Clear();
				}
				foreach (FontAssetSet item in _currentFontAssetSet)
				{
					Elements.Assets.FontSet fontSet = item.ToFontSet();
					// Returning here leaves _lastFontVersion behind, so the next Preprocess sees
					// the font change again and retries the conversion.
					if (fontSet == null)
					{
						_renderTree = null;
						return;
					}
					_currentFontSet.Add(fontSet);
				}
				_lastFontVersion = _fontVersion;
			}
			if (_currentFontSet == null || _currentFontSet.Count == 0)
			{
				_renderTree = null;
				return;
			}
			if (_stringChanged || _fontChanged || _maskPatternChanged)
			{
				// The callback runs on the root container. With a non-blank mask, only its first
				// character is used: "*x" substitutes '*'. The substitution node is added under
				// the root and returned as the new root, so content goes beneath it.
				_renderTree = new StringRenderTree(_string, _currentFontSet, delegate(StringContainerNode root)
				{
					if (!string.IsNullOrWhiteSpace(_maskPattern))
					{
						char pattern = _maskPattern[0];
						CharSubstitutionNode charSubstitutionNode = new CharSubstitutionNode(pattern, 0, root);
						root.Nodes.Add(charSubstitutionNode);
						root = charSubstitutionNode;
					}
					return root;
				}, _rtf);
			}
			// Color is pushed on every call and needs no reshape, unlike the layout values below.
			_renderTree.Color = _color;
			if (_layoutChanged)
			{
				_renderTree.Size = MaximumSize;
				_renderTree.HorizontalAlignment = _horizontalAlign;
				_renderTree.VerticalAlignment = _verticalAlign;
				_renderTree.AlignmentMode = _alignmentMode;
				_renderTree.LineHeight = _lineHeight;
				_renderTree.BoundsSize = _boundsSize;
				_renderTree.Bounded = _bounded;
				_renderTree.BoundsAlignment = _boundsAlignment;
				// Marks the tree as shaped so that RunLayout in the same cycle skips shaping it a
				// second time.
				_renderTree.ShapeText(computeAutosize: true);
				_textShaped = true;
			}
		}

		/// <summary>
		/// Does nothing unless Preprocess left a tree. When the tree was rebuilt, it swaps in fresh
		/// pooled atlas lists and starts one pin per font, then awaits each pin in turn.
		/// ConfigureAwait(false) lets the continuations run off the caller's context.
		/// </summary>
		public async ValueTask PinGlyphs(Action invalidateCallback)
		{
			if (IsEmpty)
			{
				return;
			}
			List<ValueTask<bool>> pinTasks = Pool.BorrowList<ValueTask<bool>>();
			if (_stringChanged || _fontChanged || _maskPatternChanged)
			{
				// The previous atlases are kept until the new structure has been compared with
				// them, and only then returned to the pool.
				List<List<FontAtlases>> currentAtlases = _currentAtlases;
				_currentAtlases = Pool.BorrowList<List<FontAtlases>>();
				for (int i = 0; i < _currentFontAssetSet.Count; i++)
				{
					FontAssetSet fontAssetSet = _currentFontAssetSet[i];
					List<FontAtlases> list = Pool.BorrowList<FontAtlases>();
					_currentAtlases.Add(list);
					foreach (FontAssetData fontAssetData in fontAssetSet.Fonts)
					{
						List<GlyphAtlasManager> glyphAtlases = Pool.BorrowList<GlyphAtlasManager>();
						list.Add(new FontAtlases(in fontAssetData, glyphAtlases));
						// Each pin fills glyphAtlases with the atlases holding this tree's glyphs. Its
						// bool result is ORed into _materialsChanged once it completes.
						ValueTask<bool> item = fontAssetData.font.PinGlyphs(_renderTree, invalidateCallback, glyphAtlases);
						pinTasks.Add(item);
					}
				}
				// Any difference in structure or atlas identity between the old and new lists
				// marks the materials as changed.
				_materialsChanged |= !Equals(_currentAtlases, currentAtlases);
				if (currentAtlases != null)
				{
					ReturnToPool(ref currentAtlases);
				}
			}
			foreach (ValueTask<bool> pinTask in pinTasks)
			{
				bool materialsChanged = _materialsChanged;
				_materialsChanged = materialsChanged | await pinTask.ConfigureAwait(continueOnCapturedContext: false);
			}
			Pool.Return(ref pinTasks);
		}

		public void RunLayout()
		{
			RunLayout(out var _);
		}

		/// <summary>
		/// Runs only when the layout is dirty and a tree exists. autoSized reports what
		/// AutoSizeLayout returned, and stays false when vertical auto-size was not attempted.
		/// </summary>
		public void RunLayout(out bool autoSized)
		{
			autoSized = false;
			if (!_layoutChanged || IsEmpty)
			{
				return;
			}
			_renderTree.HorizontalAlignment = _horizontalAlign;
			_renderTree.VerticalAlignment = _verticalAlign;
			_renderTree.BoundsSize = _boundsSize;
			_renderTree.Bounded = _bounded;
			_renderTree.BoundsAlignment = _boundsAlignment;
			// Auto-sizing changes the tree's Size and BoundsSize, so both are saved here and
			// restored below. The next layout therefore starts from the configured values, not the
			// shrunken ones.
			float size = _renderTree.Size;
			float2 boundsSize = _renderTree.BoundsSize;
			// Shapes here only when Preprocess did not already shape in this cycle.
			if (!_textShaped)
			{
				_renderTree.ShapeText(computeAutosize: true);
			}
			// Auto-size runs only when bounded and when the matching bounds dimension is positive,
			// so a zero width skips the horizontal fit.
			if (_horizontalAutoSize && _bounded && _boundsSize.x > 0f)
			{
				_renderTree.HorizontalAutoSize();
			}
			if (_verticalAutoSize && _bounded && _boundsSize.y > 0f)
			{
				autoSized = _renderTree.AutoSizeLayout(_autoSizeMin, _autoSizeMax);
			}
			else
			{
				_renderTree.Layout();
			}
			_renderTree.Size = size;
			_renderTree.BoundsSize = boundsSize;
			_renderTree.AutoSizeRatio = 1f;
			// Cleared so that a later RunLayout without a new Preprocess reshapes first.
			_textShaped = false;
		}

		/// <summary>
		/// Builds a map from each font set to the atlases its fonts pinned and passes it with the
		/// selection and caret visuals to the mesh generator. Afterwards it marks materials changed
		/// on a font change, on an auxiliary-submesh toggle or on a new submesh count, then returns
		/// the pooled lists.
		/// </summary>
		public void FillMeshData(MeshX meshx, float2 offset, AtlasSubmeshMapper submeshMapper)
		{
			if (IsEmpty)
			{
				return;
			}
			// Dictionary.Add throws if the same FontSet instance appears for two entries.
			Dictionary<Elements.Assets.FontSet, List<AtlasData>> dictionary = Pool.BorrowDictionary<Elements.Assets.FontSet, List<AtlasData>>();
			for (int i = 0; i < _currentFontAssetSet.Count; i++)
			{
				Elements.Assets.FontSet fontSet = _currentFontSet[i];
				List<FontAtlases> list = _currentAtlases[i];
				List<AtlasData> fontSetAtlases = Pool.BorrowList<AtlasData>();
				for (int j = 0; j < list.Count; j++)
				{
					FontAtlases fontAtlases = list[j];
					foreach (GlyphAtlasManager atlas in fontAtlases.atlases)
					{
						fontSetAtlases.Add(new AtlasData(atlas.Atlas, atlas));
					}
				}
				dictionary.Add(fontSet, fontSetAtlases);
			}
			TextEditingVisuals textEditing = default(TextEditingVisuals);
			textEditing.selectionStart = _selectionStart;
			textEditing.selectionColor = _selectionColor;
			textEditing.caretPosition = _caretPosition;
			textEditing.caretColor = _caretColor;
			// The old auxiliary-submesh state is saved before Generate overwrites the field
			// through its out parameter, so the two can be compared afterwards.
			bool currentUsingAuxiliarySubmesh = _currentUsingAuxiliarySubmesh;
			GlyphAtlasMeshGenerator.Generate(_renderTree, in offset, meshx, submeshMapper, dictionary, in textEditing, out _currentUsingAuxiliarySubmesh);
			_materialsChanged |= _fontChanged;
			_materialsChanged |= currentUsingAuxiliarySubmesh != _currentUsingAuxiliarySubmesh;
			_materialsChanged |= _lastSubmeshCount != meshx.SubmeshCount;
			_lastSubmeshCount = meshx.SubmeshCount;
			foreach (KeyValuePair<Elements.Assets.FontSet, List<AtlasData>> item in dictionary)
			{
				List<AtlasData> atlasList = item.Value;
				Pool.Return(ref atlasList);
			}
			Pool.Return(ref dictionary);
		}

		/// <summary>
		/// Calls the callback once for each atlas of each font, passing that font's provider. An
		/// atlas shared by several fonts is reported once for each font.
		/// </summary>
		public void ForeachGlyphAtlas(FontMaterialMapper callback)
		{
			if (_currentAtlases == null)
			{
				return;
			}
			foreach (List<FontAtlases> currentAtlas in _currentAtlases)
			{
				foreach (FontAtlases item in currentAtlas)
				{
					foreach (GlyphAtlasManager atlas in item.atlases)
					{
						callback(item.fontAsset.provider, atlas);
					}
				}
			}
		}

		/// <summary>
		/// Pins are removed before the tree is dropped, and the atlas lists go back to the pool.
		/// </summary>
		public void ClearMeshData()
		{
			ClearPins();
			_renderTree = null;
			ClearCurrentAtlases();
		}

		public void Dispose()
		{
			ClearPins();
		}

		/// <summary>
		/// Removes this tree's pin from every font of the current snapshot. It does nothing without
		/// both a tree and a snapshot.
		/// </summary>
		private void ClearPins()
		{
			if (_renderTree != null && _currentFontAssetSet != null)
			{
				foreach (FontAssetSet item in _currentFontAssetSet)
				{
					foreach (FontAssetData font in item.Fonts)
					{
						font.font.RemovePin(_renderTree);
					}
				}
			}
		}

		private void ClearCurrentAtlases()
		{
			if (_currentAtlases != null)
			{
				ReturnToPool(ref _currentAtlases);
			}
		}

		/// <summary>
		/// Once the layout is dirty, later assignments skip the comparison and always store the
		/// value.
		/// </summary>
		private void UpdateLayoutProperty<T>(ref T property, T value)
		{
			if (_layoutChanged || !EqualityComparer<T>.Default.Equals(property, value))
			{
				property = value;
				_layoutChanged = true;
			}
		}

		/// <summary>
		/// Floats within 1e-6 count as unchanged, so tiny jitter in the value does not force a
		/// relayout.
		/// </summary>
		private void UpdateLayoutProperty(ref float property, in float value)
		{
			if (_layoutChanged || !MathX.Approximately(property, value, 1e-06f))
			{
				property = value;
				_layoutChanged = true;
			}
		}

		/// <summary>
		/// Uses a looser 1e-4 tolerance for bounds.
		/// </summary>
		private void UpdateLayoutProperty(ref float2 property, in float2 value)
		{
			if (_layoutChanged || !property.Approximately(value, 0.0001f))
			{
				property = value;
				_layoutChanged = true;
			}
		}

		/// <summary>
		/// Compares the nested lists position by position, testing each atlas manager with != and
		/// ignoring fontAsset. Two nulls are equal, and a single null differs.
		/// </summary>
		private static bool Equals(List<List<FontAtlases>> a, List<List<FontAtlases>> b)
		{
			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			if (a.Count != b.Count)
			{
				return false;
			}
			for (int i = 0; i < a.Count; i++)
			{
				List<FontAtlases> list = a[i];
				List<FontAtlases> otherList = b[i];
				if (list.Count != otherList.Count)
				{
					return false;
				}
				for (int j = 0; j < list.Count; j++)
				{
					FontAtlases fontAtlases = list[j];
					FontAtlases otherFontAtlases = otherList[j];
					if (fontAtlases.atlases.Count != otherFontAtlases.atlases.Count)
					{
						return false;
					}
					for (int k = 0; k < fontAtlases.atlases.Count; k++)
					{
						if (fontAtlases.atlases[k] != otherFontAtlases.atlases[k])
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the innermost atlas lists first, then each per-set list, then the outer list.
		/// </summary>
		private static void ReturnToPool(ref List<List<FontAtlases>> atlases)
		{
			foreach (List<FontAtlases> atlas in atlases)
			{
				foreach (FontAtlases item in atlas)
				{
					List<GlyphAtlasManager> glyphAtlases = item.atlases;
					Pool.Return(ref glyphAtlases);
				}
				List<FontAtlases> list = atlas;
				Pool.Return(ref list);
			}
			Pool.Return(ref atlases);
		}

		public override string ToString()
		{
			return $"RenderManager. String: {String}, Size: {Size}, LineHeight: {LineHeight}, Horizontal: {HorizontalAlign}, Vertical: {VerticalAlign}, HorizontalAutosize: {HorizontalAutoSize}, VerticalAutoSize: {VerticalAutoSize}, AutoSizeMin: {AutoSizeMin}, AutoSizeMax: {AutoSizeMax}, Bounded: {Bounded}, BoundsSize: {BoundsSize}, Color: {Color}";
		}
	}
}
