using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// Builds UI under a root slot. Each element is a new child slot of Root with a RectTransform
/// (and a LayoutElement from the Style); it becomes Current. Nest makes Current the new Root and
/// NestOut goes back. ForceNext hands an existing RectTransform to the next element instead of
/// a new slot.
/// </summary>
public class UIBuilder
{
	private readonly Stack<Slot> _roots = new Stack<Slot>();

	private readonly Stack<UIStyle> _styles = new Stack<UIStyle>();

	public Canvas? Canvas { get; private set; }

	public Slot Root { get; private set; }

	public Slot? Current { get; private set; }

	public RectTransform? CurrentRect => Current?.GetComponent<RectTransform>();

	/// <summary>
	/// The next element is built on this RectTransform's slot instead of a new child slot.
	/// </summary>
	public RectTransform? ForceNext { get; set; }

	public UIStyle Style { get; private set; } = new UIStyle();

	public World World => Root.World;

	/// <summary>
	/// A round sprite, for circular masks and icons.
	/// </summary>
	public IAssetProvider<Sprite> CircleSprite => World.GetSharedComponentOrCreate("UIX_CircleSprite", delegate(SpriteProvider p)
	{
		p.Texture.Target = p.Slot.AttachTexture(OfficialAssets.Common.Icons.Circle);
	}, 0);

	public UIBuilder(Slot root, Slot? forceNext = null)
	{
		Root = root;
		Canvas = root.GetComponentInParents<Canvas>();
		if (forceNext != null)
		{
			ForceNext = forceNext.GetComponentOrAttach<RectTransform>();
		}
	}

	public UIBuilder(Canvas canvas) : this(canvas.Slot)
	{
		Canvas = canvas;
	}

	public UIBuilder(RectTransform rect) : this(rect.Slot)
	{
	}

	/// <summary>
	/// Puts a canvas of the given size on the slot, scaled so that it spans size times scale in
	/// the slot's space, and builds under it.
	/// </summary>
	public UIBuilder(Slot root, float width, float height, float scale) : this(root)
	{
		Canvas = root.AttachComponent<Canvas>();
		Canvas.Size.Value = new float2(width, height);
		root.LocalScale = float3.One * scale;
	}

	public void PushStyle()
	{
		_styles.Push(Style);
		Style = Style.Clone();
	}

	public void PopStyle()
	{
		Style = _styles.Pop();
	}

	/// <summary>
	/// A new element slot under Root, or the ForceNext one, with a RectTransform and the layout
	/// element the Style asks for.
	/// </summary>
	public Slot Next(string name)
	{
		Slot slot;
		if (ForceNext != null)
		{
			slot = ForceNext.Slot;
			ForceNext = null;
		}
		else
		{
			slot = Root.AddSlot(name);
			slot.AttachComponent<RectTransform>();
			SetupLayoutElement(slot);
		}
		Current = slot;
		return slot;
	}

	private void SetupLayoutElement(Slot slot)
	{
		if (Style.SupressLayoutElement)
		{
			return;
		}
		if (!Style.UseZeroMetrics && Style.MinWidth < 0f && Style.MinHeight < 0f && Style.PreferredWidth < 0f && Style.PreferredHeight < 0f && Style.FlexibleWidth < 0f && Style.FlexibleHeight < 0f)
		{
			return;
		}
		LayoutElement layoutElement = slot.AttachComponent<LayoutElement>();
		layoutElement.MinWidth.Value = Style.MinWidth;
		layoutElement.MinHeight.Value = Style.MinHeight;
		layoutElement.PreferredWidth.Value = Style.PreferredWidth;
		layoutElement.PreferredHeight.Value = Style.PreferredHeight;
		layoutElement.FlexibleWidth.Value = Style.FlexibleWidth;
		layoutElement.FlexibleHeight.Value = Style.FlexibleHeight;
		layoutElement.UseZeroMetrics.Value = Style.UseZeroMetrics;
	}

	/// <summary>
	/// An element with nothing on it.
	/// </summary>
	public Slot Empty(string name = "Empty")
	{
		return Next(name);
	}

	public RectTransform Spacer(float size)
	{
		PushStyle();
		Style.MinWidth = size;
		Style.MinHeight = size;
		Style.PreferredWidth = size;
		Style.PreferredHeight = size;
		Style.FlexibleWidth = -1f;
		Style.FlexibleHeight = -1f;
		Slot slot = Next("Spacer");
		PopStyle();
		return slot.GetComponent<RectTransform>();
	}

	public void Nest()
	{
		NestInto(Current);
	}

	public void NestInto(Slot slot)
	{
		_roots.Push(Root);
		Root = slot;
		Current = slot;
	}

	public void NestInto(RectTransform rect)
	{
		NestInto(rect.Slot);
	}

	public void NestOut()
	{
		Current = Root;
		Root = _roots.Count > 0 ? _roots.Pop() : Root.Parent;
	}

	/// <summary>
	/// Goes back out until Root is the parent of the given element.
	/// </summary>
	public void NestOutFrom(Slot slot)
	{
		while (_roots.Count > 0 && Root != slot.Parent)
		{
			NestOut();
		}
	}

	public void NestOutFrom(RectTransform rect)
	{
		NestOutFrom(rect.Slot);
	}

	private T NestedElement<T>(string name) where T : Component, new()
	{
		Slot slot = Next(name);
		T component = slot.AttachComponent<T>();
		Nest();
		return component;
	}

	public VerticalLayout VerticalLayout(float spacing = 0f, float padding = 0f, Alignment? childAlignment = null, bool? forceExpandWidth = null, bool? forceExpandHeight = null)
	{
		VerticalLayout layout = NestedElement<VerticalLayout>("Vertical Layout");
		SetupLayout(layout, spacing, padding, padding, padding, padding, childAlignment, forceExpandWidth, forceExpandHeight);
		return layout;
	}

	public VerticalLayout VerticalLayout(float spacing, float paddingTop, float paddingRight, float paddingBottom, float paddingLeft, Alignment? childAlignment = null, bool? forceExpandWidth = null, bool? forceExpandHeight = null)
	{
		VerticalLayout layout = NestedElement<VerticalLayout>("Vertical Layout");
		SetupLayout(layout, spacing, paddingTop, paddingRight, paddingBottom, paddingLeft, childAlignment, forceExpandWidth, forceExpandHeight);
		return layout;
	}

	public HorizontalLayout HorizontalLayout(float spacing = 0f, float padding = 0f, Alignment? childAlignment = null, bool? forceExpandWidth = null, bool? forceExpandHeight = null)
	{
		HorizontalLayout layout = NestedElement<HorizontalLayout>("Horizontal Layout");
		SetupLayout(layout, spacing, padding, padding, padding, padding, childAlignment, forceExpandWidth, forceExpandHeight);
		return layout;
	}

	public HorizontalLayout HorizontalLayout(float spacing, float paddingTop, float paddingRight, float paddingBottom, float paddingLeft, Alignment? childAlignment = null, bool? forceExpandWidth = null, bool? forceExpandHeight = null)
	{
		HorizontalLayout layout = NestedElement<HorizontalLayout>("Horizontal Layout");
		SetupLayout(layout, spacing, paddingTop, paddingRight, paddingBottom, paddingLeft, childAlignment, forceExpandWidth, forceExpandHeight);
		return layout;
	}

	private void SetupLayout(DirectionalLayout layout, float spacing, float paddingTop, float paddingRight, float paddingBottom, float paddingLeft, Alignment? childAlignment, bool? forceExpandWidth, bool? forceExpandHeight)
	{
		layout.Spacing.Value = spacing;
		layout.PaddingTop.Value = paddingTop;
		layout.PaddingRight.Value = paddingRight;
		layout.PaddingBottom.Value = paddingBottom;
		layout.PaddingLeft.Value = paddingLeft;
		layout.ChildAlignment = childAlignment ?? Style.ChildAlignment;
		layout.ForceExpandWidth.Value = forceExpandWidth ?? Style.ForceExpandWidth;
		layout.ForceExpandHeight.Value = forceExpandHeight ?? Style.ForceExpandHeight;
	}

	public OverlappingLayout OverlappingLayout(float padding = 0f, Alignment? childAlignment = null)
	{
		OverlappingLayout layout = NestedElement<OverlappingLayout>("Overlapping Layout");
		layout.PaddingTop.Value = padding;
		layout.PaddingRight.Value = padding;
		layout.PaddingBottom.Value = padding;
		layout.PaddingLeft.Value = padding;
		if (childAlignment.HasValue)
		{
			layout.HorizontalAlign.Value = childAlignment.Value.GetHorizontalLayout();
			layout.VerticalAlign.Value = childAlignment.Value.GetVerticalLayout();
		}
		return layout;
	}

	/// <summary>
	/// Sizes Root to its content on each axis.
	/// </summary>
	public ContentSizeFitter FitContent(SizeFit horizontal, SizeFit vertical)
	{
		ContentSizeFitter fitter = Root.GetComponentOrAttach<ContentSizeFitter>();
		fitter.HorizontalFit.Value = horizontal;
		fitter.VerticalFit.Value = vertical;
		return fitter;
	}

	public ContentSizeFitter FitContent()
	{
		return FitContent(SizeFit.PreferredSize, SizeFit.PreferredSize);
	}

	/// <summary>
	/// An image element nested into, as a background for what follows.
	/// </summary>
	/// <summary>
	/// An empty element nested into, as a container for what follows.
	/// </summary>
	public RectTransform Panel()
	{
		Slot slot = Next("Panel");
		Nest();
		return slot.GetComponent<RectTransform>();
	}

	public Image Panel(in colorX tint, bool zwrite = false)
	{
		Image image = Image(in tint, zwrite);
		Nest();
		return image;
	}

	public Image Panel(colorX tint, IAssetProvider<Sprite> sprite, bool zwrite = false)
	{
		Image image = Image(sprite, tint, zwrite);
		Nest();
		return image;
	}

	public Image Image(in colorX tint, bool zwrite = false)
	{
		Image image = Next("Image").AttachComponent<Image>();
		image.Tint.Value = tint;
		if (zwrite)
		{
			image.Material.Target = World.GetDefaultUI_ZWrite();
		}
		return image;
	}

	public Image Image(colorX tint)
	{
		return Image(in tint);
	}

	public Image Image(IAssetProvider<Sprite> sprite, colorX? tint = null, bool zwrite = false)
	{
		Image image = Image(tint ?? colorX.White, zwrite);
		image.Sprite.Target = sprite;
		image.NineSliceSizing.Value = Style.NineSliceSizing;
		return image;
	}

	public Image Image(Uri url, colorX? tint = null, bool zwrite = false)
	{
		Image image = Image(tint ?? colorX.White, zwrite);
		image.Sprite.Target = Current.AttachSprite(url);
		return image;
	}

	public Image Image(Uri url, int maxSize)
	{
		Image image = Image(colorX.White);
		image.Sprite.Target = Current.AttachSprite(url, maxSize: maxSize);
		return image;
	}

	public Image Image(IAssetProvider<ITexture2D> texture, colorX? tint = null)
	{
		Image image = Image(tint ?? colorX.White);
		image.Sprite.Target = Current.AttachSprite(texture);
		return image;
	}

	public RawImage RawImage(IAssetProvider<ITexture2D> texture, colorX? tint = null)
	{
		RawImage image = Next("Raw Image").AttachComponent<RawImage>();
		image.Texture.Target = texture;
		image.Tint.Value = tint ?? colorX.White;
		return image;
	}

	public RectMesh<M> RectMesh<M>() where M : RectMeshSource, new()
	{
		return Next("RectMesh").AttachComponent<RectMesh<M>>();
	}

	/// <summary>
	/// Clips what follows to a graphic on Root: a plain image, or the given sprite.
	/// </summary>
	public Mask Mask(in colorX color, bool showMaskGraphic = false, bool zwrite = false)
	{
		Image image = Root.GetComponent<Image>() ?? Root.AttachComponent<Image>();
		image.Tint.Value = color;
		if (zwrite)
		{
			image.Material.Target = World.GetDefaultUI_ZWrite();
		}
		Mask mask = Root.GetComponentOrAttach<Mask>();
		mask.ShowMaskGraphic.Value = showMaskGraphic;
		return mask;
	}

	public Mask Mask()
	{
		return Mask(colorX.White, showMaskGraphic: false);
	}

	public Mask SpriteMask(IAssetProvider<Sprite> sprite, bool showMaskGraphic = false)
	{
		Mask mask = Mask(colorX.White, showMaskGraphic);
		Root.GetComponent<Image>().Sprite.Target = sprite;
		return mask;
	}

	/// <summary>
	/// A masked viewport with a "Content" slot that scrolls inside it. The next element is built
	/// on the content slot, so a layout and a size fitter go there.
	/// </summary>
	public ScrollRect ScrollArea(Alignment? alignment = null)
	{
		Slot viewport = Next("Scroll Area");
		Nest();
		Mask();
		ScrollRect scrollRect = ScrollRect.CreateScrollRect(viewport, out Slot content);
		scrollRect.Alignment = alignment ?? Alignment.TopLeft;
		ForceNext = content.GetComponentOrAttach<RectTransform>();
		return scrollRect;
	}

	public void SetPadding(float padding)
	{
		CurrentRect.AddFixedPadding(padding);
	}

	public void SetFixedHeight(float height)
	{
		RectTransform rect = CurrentRect;
		rect.AnchorMin.Value = new float2(0f, 0.5f);
		rect.AnchorMax.Value = new float2(1f, 0.5f);
		rect.OffsetMin.Value = new float2(0f, height * -0.5f);
		rect.OffsetMax.Value = new float2(0f, height * 0.5f);
	}

	public Text Text(in LocaleString text, bool bestFit = true, Alignment? alignment = null, bool parseRTF = true, string? nullContent = null)
	{
		Text component = Next("Text").AttachComponent<Text>();
		component.LocaleContent = text;
		component.ParseRichText.Value = parseRTF;
		component.NullContent.Value = nullContent;
		component.Align = alignment ?? Style.TextAlignment;
		component.Color.Value = Style.TextColor;
		component.LineHeight.Value = Style.TextLineHeight;
		component.AutoSizeMin.Value = Style.TextAutoSizeMin;
		component.AutoSizeMax.Value = Style.TextAutoSizeMax;
		component.AutoSize = bestFit;
		if (Style.Font != null)
		{
			component.Font.Target = Style.Font;
		}
		return component;
	}

	public Text Text(in LocaleString text, float size, bool bestFit = true, Alignment? alignment = null, bool parseRTF = true)
	{
		Text component = Text(in text, bestFit, alignment, parseRTF);
		component.Size.Value = size;
		return component;
	}

	/// <summary>
	/// A button with an empty label, for the caller to fill or drive.
	/// </summary>
	public Button Button()
	{
		return Button((LocaleString)"");
	}

	public Button Button(in LocaleString text)
	{
		return Button((IAssetProvider<Sprite>)null, Style.ButtonColor, in text);
	}

	public Button Button(in LocaleString text, in colorX tint)
	{
		return Button((IAssetProvider<Sprite>)null, in tint, in text);
	}

	public Button Button(in LocaleString text, ButtonEventHandler action, float doublePressDelay = 0f)
	{
		return Button(in text).SetupAction(action, doublePressDelay);
	}

	public Button Button(in LocaleString text, in colorX? tint, ButtonEventHandler action, float doublePressDelay = 0f)
	{
		return Button(in text, tint ?? Style.ButtonColor).SetupAction(action, doublePressDelay);
	}

	public Button Button<T>(in LocaleString text, ButtonEventHandler<T> action, T argument, float doublePressDelay = 0f)
	{
		return Button(in text, Style.ButtonColor, action, argument, doublePressDelay);
	}

	/// <summary>
	/// Arguments the data model can hold go through a synced relay; others through a local
	/// handler.
	/// </summary>
	public Button Button<T>(in LocaleString text, in colorX? tint, ButtonEventHandler<T> action, T argument, float doublePressDelay = 0f)
	{
		Button button = Button(in text, tint ?? Style.ButtonColor);
		if (Coder<T>.IsEnginePrimitive)
		{
			button.SetupAction(action, argument, doublePressDelay);
		}
		else
		{
			button.LocalPressed += delegate(IButton b, ButtonEventData eventData)
			{
				action(b, eventData, argument);
			};
		}
		return button;
	}

	public Button ButtonRef<T>(in LocaleString text, ButtonEventHandler<T> action, T argument, float doublePressDelay = 0f) where T : class, IWorldElement
	{
		return ButtonRef(in text, Style.ButtonColor, action, argument, doublePressDelay);
	}

	public Button ButtonRef<T>(in LocaleString text, colorX? tint, ButtonEventHandler<T> action, T argument, float doublePressDelay = 0f) where T : class, IWorldElement
	{
		Button button = Button(in text, tint ?? Style.ButtonColor);
		button.SetupRefAction(action, argument, doublePressDelay);
		return button;
	}

	public Button Button(Uri? icon, in LocaleString text)
	{
		return Button(icon, Style.ButtonColor, in text);
	}

	public Button Button(Uri? icon, ButtonEventHandler action)
	{
		return Button(icon, Style.ButtonColor, (LocaleString)(string)null).SetupAction(action);
	}

	public Button Button(Uri? icon, in LocaleString text, ButtonEventHandler action)
	{
		return Button(icon, in text).SetupAction(action);
	}

	public Button Button(Uri? icon, in colorX tint, ButtonEventHandler action)
	{
		return Button(icon, tint, (LocaleString)(string)null).SetupAction(action);
	}

	/// <summary>
	/// The sprite of an icon URL is kept on Root, where every button built there shares it.
	/// </summary>
	public Button Button(Uri? icon, in colorX tint, in LocaleString text, float V = 1f)
	{
		return Button(icon != null ? Root.AttachSprite(icon) : null, in tint, in text, V);
	}

	public Button Button(Uri? icon, in colorX tint, in LocaleString text, ButtonEventHandler action)
	{
		return Button(icon, in tint, in text).SetupAction(action);
	}

	public Button Button(IAssetProvider<Sprite>? icon, in LocaleString text)
	{
		return Button(icon, Style.ButtonColor, in text);
	}

	public Button Button(IAssetProvider<Sprite>? icon, in LocaleString text, ButtonEventHandler action)
	{
		return Button(icon, in text).SetupAction(action);
	}

	/// <summary>
	/// The button element: a background image on the Style's sprite, its tint driven by the
	/// button state, and a label; an icon, when given, takes a square on the left of the label
	/// (or the whole button without one), V times as wide as the Style's height. Padding comes
	/// from the Style.
	/// </summary>
	public Button Button(IAssetProvider<Sprite>? icon, in colorX tint, in LocaleString text, float V = 1f)
	{
		Slot slot = Next("Button");
		Image background = slot.AttachComponent<Image>();
		background.Sprite.Target = Style.ButtonSprite;
		background.NineSliceSizing.Value = Style.NineSliceSizing;
		if (Style.ButtonZWrite)
		{
			background.Material.Target = World.GetDefaultUI_ZWrite();
		}
		Button button = slot.AttachComponent<Button>();
		InteractionElement.ColorDriver colorDriver = button.ColorDrivers[0];
		colorDriver.SetColors(in tint);
		if (Style.DisabledColor.HasValue)
		{
			colorDriver.DisabledColor.Value = Style.DisabledColor.Value;
		}
		if (Style.DisabledAlpha.HasValue)
		{
			colorDriver.DisabledColor.Value = colorDriver.DisabledColor.Value.SetA(Style.DisabledAlpha.Value);
		}
		background.Tint.Value = tint;
		button.RequireLockInToPress.Value = Style.RequireLockInToPress;
		button.PassThroughHorizontalMovement.Value = Style.PassThroughHorizontalMovement;
		button.PassThroughVerticalMovement.Value = Style.PassThroughVerticalMovement;
		bool hasText = text.content != null;
		Nest();
		if (icon != null)
		{
			AddIcon(icon, hasText, V);
		}
		if (hasText)
		{
			PushStyle();
			Style.SupressLayoutElement = true;
			Text label = Text(in text, bestFit: true, Style.ButtonTextAlignment);
			PopStyle();
			RectTransform rect = label.RectTransform ?? label.Slot.GetComponent<RectTransform>();
			if (icon != null)
			{
				rect.AnchorMin.Value = new float2(0f, 0f);
				rect.OffsetMin.Value = new float2(Style.Height > 0f ? Style.Height * V : 0f, 0f);
			}
			rect.AddFixedPadding(Style.ButtonTextPadding);
		}
		NestOut();
		Current = slot;
		return button;
	}

	private void AddIcon(IAssetProvider<Sprite>? icon, bool hasText, float iconRatio)
	{
		PushStyle();
		Style.SupressLayoutElement = true;
		Image image = Image(icon, Style.ButtonSpriteColor);
		PopStyle();
		RectTransform rect = image.Slot.GetComponent<RectTransform>();
		if (hasText)
		{
			// A square at the left: as wide as the button is high, times the ratio.
			rect.AnchorMax.Value = new float2(0f, 1f);
			rect.OffsetMax.Value = new float2(Style.Height > 0f ? Style.Height * iconRatio : 0f, 0f);
		}
		rect.AddFixedPadding(Style.ButtonIconPadding);
	}

	/// <summary>
	/// A check box with a label on its right; a press flips State (or the target field).
	/// </summary>
	public Checkbox Checkbox(in LocaleString label, bool state = false, bool labelFirst = true, float padding = 4f)
	{
		Slot slot = Next("Checkbox");
		Checkbox checkbox = slot.AttachComponent<Checkbox>();
		checkbox.State.Value = state;
		Button button = slot.AttachComponent<Button>();
		Nest();
		PushStyle();
		Style.SupressLayoutElement = true;
		Image box = Image(Style.ButtonColor);
		box.Sprite.Target = Style.ButtonSprite;
		RectTransform boxRect = box.Slot.GetComponent<RectTransform>();
		InteractionElement.ColorDriver colorDriver = button.ColorDrivers.Add();
		colorDriver.ColorDrive.Target = box.Tint;
		colorDriver.SetColors(Style.ButtonColor);
		Nest();
		Image check = Image(Style.HighlightColor);
		(check.RectTransform ?? check.Slot.GetComponent<RectTransform>()).AddFixedPadding(padding);
		checkbox.CheckVisual.Target = check.Slot.ActiveSelf_Field;
		NestOut();
		bool hasLabel = label.content != null;
		if (hasLabel)
		{
			Text text = Text(in label, bestFit: true, Alignment.MiddleLeft);
			RectTransform textRect = text.Slot.GetComponent<RectTransform>();
			float boxSize = MathX.Max(Style.Height, 0f);
			if (labelFirst)
			{
				boxRect.AnchorMin.Value = new float2(1f, 0f);
				boxRect.OffsetMin.Value = new float2(0f - boxSize, 0f);
				textRect.OffsetMax.Value = new float2(0f - boxSize - padding, 0f);
			}
			else
			{
				boxRect.AnchorMax.Value = new float2(0f, 1f);
				boxRect.OffsetMax.Value = new float2(boxSize, 0f);
				textRect.OffsetMin.Value = new float2(boxSize + padding, 0f);
			}
		}
		PopStyle();
		NestOut();
		Current = slot;
		return checkbox;
	}

	public Checkbox Checkbox(bool state = false)
	{
		return Checkbox((LocaleString)(string)null, state);
	}

	public ValueRadio<T> ValueRadio<T>(in LocaleString label, IField<T> field, T value)
	{
		return ValueRadio(in label, field, value, out Text _);
	}

	/// <summary>
	/// An option button that sets the field to the value; its mark shows while the field holds
	/// it.
	/// </summary>
	public ValueRadio<T> ValueRadio<T>(in LocaleString label, IField<T> field, T value, out Text text)
	{
		Checkbox checkbox = Checkbox(in label, state: false, labelFirst: false);
		Slot slot = checkbox.Slot;
		ValueRadio<T> radio = slot.AttachComponent<ValueRadio<T>>();
		radio.OptionValue.Value = value;
		radio.TargetValue.Target = field;
		radio.CheckVisual.Target = checkbox.CheckVisual.Target;
		checkbox.Destroy();
		text = slot.GetComponentInChildren<Text>();
		return radio;
	}

	/// <summary>
	/// A text field: a framed area with the text and its editor.
	/// </summary>
	public TextField TextField(string? defaultText = null, bool undo = false, string? undoDescription = null, bool parseRTF = true, LocaleString nullContent = default(LocaleString))
	{
		Slot slot = Next("Text Field");
		Image background = slot.AttachComponent<Image>();
		background.Sprite.Target = Style.TextFieldSprite;
		background.NineSliceSizing.Value = Style.NineSliceSizing;
		TextField textField = slot.AttachComponent<TextField>();
		Button button = slot.AttachComponent<Button>();
		InteractionElement.ColorDriver colorDriver = button.ColorDrivers[0];
		colorDriver.SetColors(Style.ButtonColor);
		Nest();
		PushStyle();
		Style.SupressLayoutElement = true;
		Text text = Text((LocaleString)defaultText, bestFit: true, Alignment.MiddleLeft, parseRTF);
		PopStyle();
		text.Slot.GetComponent<RectTransform>().AddFixedPadding(Style.ButtonTextPadding + 4f);
		if (nullContent.content != null)
		{
			LocaleHelper.AssignLocaleString(text.NullContent, nullContent);
		}
		TextEditor editor = slot.AttachComponent<TextEditor>();
		editor.Text.Target = text;
		editor.Undo.Value = undo;
		editor.UndoDescription.Value = undoDescription;
		textField.Editor.Target = editor;
		NestOut();
		Current = slot;
		return textField;
	}

	public TextField PasswordField()
	{
		TextField textField = TextField(null, undo: false, null, parseRTF: false);
		textField.Text.MaskPattern.Value = "*";
		return textField;
	}

	public FloatTextEditorParser FloatField(float min = float.MinValue, float max = float.MaxValue, int decimalPlaces = 2, string? format = null, bool parseContinuously = false)
	{
		TextField textField = TextField(null, undo: false, null, parseRTF: false);
		FloatTextEditorParser parser = textField.Slot.AttachComponent<FloatTextEditorParser>();
		parser.Min.Value = min;
		parser.Max.Value = max;
		parser.DecimalPlaces.Value = decimalPlaces;
		parser.StringFormat.Value = format;
		parser.ParseContinuously.Value = parseContinuously;
		return parser;
	}

	/// <summary>
	/// A slider of the given height from min to max.
	/// </summary>
	public Slider<T> Slider<T>(float height, T value = default(T), T min = default(T), T max = default(T), bool integers = false)
	{
		PushStyle();
		if (height > 0f)
		{
			Style.MinHeight = height;
			Style.PreferredHeight = height;
		}
		Slot slot = Next("Slider");
		PopStyle();
		Image background = slot.AttachComponent<Image>();
		background.Sprite.Target = Style.ButtonSprite;
		background.Tint.Value = Style.ButtonColor;
		background.NineSliceSizing.Value = Style.NineSliceSizing;
		Slider<T> slider = slot.AttachComponent<Slider<T>>();
		slider.Min.Value = min;
		slider.Max.Value = max;
		slider.Value.Value = value;
		slider.Integers.Value = integers;
		Nest();
		PushStyle();
		Style.SupressLayoutElement = true;
		Image fill = Image(Style.SliderFillColor);
		fill.Sprite.Target = Style.ButtonSprite;
		fill.NineSliceSizing.Value = Style.NineSliceSizing;
		PopStyle();
		slider.FillRect.Target = fill.Slot.GetComponent<RectTransform>();
		NestOut();
		Current = slot;
		return slider;
	}

	public Slider<float> Slider(float height, float value = 0f, float min = 0f, float max = 1f, bool integers = false)
	{
		return Slider<float>(height, value, min, max, integers);
	}

	public Slider<float> Slider()
	{
		return Slider<float>(Style.Height, 0f, 0f, 1f);
	}

	/// <summary>
	/// Splits Current (or Root) side by side by the proportions, with an optional gap; returns
	/// one RectTransform per part.
	/// </summary>
	public List<RectTransform> SplitHorizontally(params float[] proportions)
	{
		return Split(proportions, horizontal: true);
	}

	public List<RectTransform> SplitVertically(params float[] proportions)
	{
		return Split(proportions, horizontal: false);
	}

	public void SplitHorizontally(float proportion, out RectTransform left, out RectTransform right, float gap = 0f)
	{
		List<RectTransform> list = SplitRatio(proportion, gap, horizontal: true);
		left = list[0];
		right = list[1];
	}

	public void SplitVertically(float proportion, out RectTransform top, out RectTransform bottom, float gap = 0f)
	{
		List<RectTransform> list = SplitRatio(proportion, gap, horizontal: false);
		top = list[0];
		bottom = list[1];
	}

	private List<RectTransform> SplitRatio(float proportion, float gap, bool horizontal)
	{
		float half = gap * 0.5f;
		return Split(new float[3] { proportion - half, gap, 1f - proportion - half }, horizontal, skipOdd: true);
	}

	/// <summary>
	/// Parts follow each other left to right or top to bottom in proportion to their share of
	/// the total. With skipOdd the odd parts are gaps and get no element.
	/// </summary>
	private List<RectTransform> Split(float[] proportions, bool horizontal, bool skipOdd = false)
	{
		float total = 0f;
		foreach (float p in proportions)
		{
			total += p;
		}
		List<RectTransform> list = new List<RectTransform>();
		float position = 0f;
		for (int i = 0; i < proportions.Length; i++)
		{
			float start = position / total;
			position += proportions[i];
			float end = position / total;
			if (skipOdd && i % 2 == 1)
			{
				continue;
			}
			Slot slot = Root.AddSlot("Split");
			RectTransform rect = slot.AttachComponent<RectTransform>();
			if (horizontal)
			{
				rect.AnchorMin.Value = new float2(start, 0f);
				rect.AnchorMax.Value = new float2(end, 1f);
			}
			else
			{
				rect.AnchorMin.Value = new float2(0f, 1f - end);
				rect.AnchorMax.Value = new float2(1f, 1f - start);
			}
			list.Add(rect);
		}
		return list;
	}

	/// <summary>
	/// A fixed-size band at the top (header) and the rest below it.
	/// </summary>
	public void HorizontalHeader(float size, out RectTransform header, out RectTransform content)
	{
		header = FixedBand("Header", size, horizontal: true, atStart: true);
		content = FixedBand("Content", size, horizontal: true, atStart: true, rest: true);
	}

	public void HorizontalFooter(float size, out RectTransform footer, out RectTransform content)
	{
		footer = FixedBand("Footer", size, horizontal: true, atStart: false);
		content = FixedBand("Content", size, horizontal: true, atStart: false, rest: true);
	}

	public void VerticalHeader(float size, out RectTransform header, out RectTransform content)
	{
		header = FixedBand("Header", size, horizontal: false, atStart: true);
		content = FixedBand("Content", size, horizontal: false, atStart: true, rest: true);
	}

	public void VerticalFooter(float size, out RectTransform footer, out RectTransform content)
	{
		footer = FixedBand("Footer", size, horizontal: false, atStart: false);
		content = FixedBand("Content", size, horizontal: false, atStart: false, rest: true);
	}

	/// <summary>
	/// A horizontal band runs across the width at the top (start) or bottom; a vertical one runs
	/// down the height at the left (start) or right. The rest is what the band leaves.
	/// </summary>
	private RectTransform FixedBand(string name, float size, bool horizontal, bool atStart, bool rest = false)
	{
		RectTransform rect = Root.AddSlot(name).AttachComponent<RectTransform>();
		if (horizontal)
		{
			if (rest)
			{
				SetOffset(atStart ? rect.OffsetMax : rect.OffsetMin, new float2(0f, atStart ? (0f - size) : size));
			}
			else if (atStart)
			{
				rect.AnchorMin.Value = new float2(0f, 1f);
				rect.OffsetMin.Value = new float2(0f, 0f - size);
			}
			else
			{
				rect.AnchorMax.Value = new float2(1f, 0f);
				rect.OffsetMax.Value = new float2(0f, size);
			}
		}
		else if (rest)
		{
			SetOffset(atStart ? rect.OffsetMin : rect.OffsetMax, new float2(atStart ? size : (0f - size), 0f));
		}
		else if (atStart)
		{
			rect.AnchorMax.Value = new float2(0f, 1f);
			rect.OffsetMax.Value = new float2(size, 0f);
		}
		else
		{
			rect.AnchorMin.Value = new float2(1f, 0f);
			rect.OffsetMin.Value = new float2(0f - size, 0f);
		}
		return rect;
	}

	private static void SetOffset(Sync<float2> offset, float2 value)
	{
		offset.Value = value;
	}

	/// <summary>
	/// A row with a label taking the given share of the width and the element the builder
	/// function makes in the rest.
	/// </summary>
	public T HorizontalElementWithLabel<T>(in LocaleString label, float separation, Func<T> elementBuilder, float gap = 0.01f) where T : Component
	{
		Slot slot = Next("Element");
		Nest();
		SplitHorizontally(separation, out RectTransform left, out RectTransform right, gap);
		ForceNext = left;
		Text(in label, bestFit: true, Alignment.MiddleLeft);
		ForceNext = right;
		T element = elementBuilder();
		NestOut();
		Current = slot;
		return element;
	}
}
