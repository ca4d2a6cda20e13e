/*
 * Builds legacy UI in code. Each call adds one element in its own child slot of Root, registers
 * that slot with the builder's AxisAligner, and configures the element's component from the
 * builder's current Style and size settings. Sizes are ratios of ElementBaseSize, so changing the
 * base size rescales every element made afterwards. Style, FontMaterial and the radio group are
 * read when an element is created, so set them before the elements that should use them.
 * NestedBuilder starts a child builder inside a new element slot.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;
using System;

namespace FenrefenEngine;

public partial class LegacyUIbuilder
{
	/// <summary>
	/// Set only by CreatePanel; it lets SetupStyle pass its style on to the panel.
	/// </summary>
	private bool _createdPanel;

	public float ElementHeightRatio = 1f;

	public float ElementWidthRatio = 6f;

	public float ElementThicknessRatio = 0.1f;

	public TextUnlitMaterial FontMaterial;

	/// <summary>
	/// Base unit for element sizes: with the default 0.05 and the default ratios, elements are 0.05
	/// high, 0.3 wide and 0.005 thick.
	/// </summary>
	public float ElementBaseSize;

	public LegacyRadioGroup CurrentRadioGroup;

	public Slot Root { get; private set; }

	public AxisAligner Aligner { get; private set; }

	public LegacyPanel Panel { get; private set; }

	public LegacyUIStyle Style { get; set; }

	public float ElementHeight
	{
		get
		{
			return ElementHeightRatio * ElementBaseSize;
		}
		// The setter stores a ratio, so the height follows later changes to ElementBaseSize; a
		// base size of 0 makes the ratio infinite or NaN.
		set
		{
			ElementHeightRatio = value / ElementBaseSize;
		}
	}

	public float ElementWidth
	{
		get
		{
			return ElementWidthRatio * ElementBaseSize;
		}
		set
		{
			ElementWidthRatio = value / ElementBaseSize;
		}
	}

	public float ElementThickness
	{
		get
		{
			return ElementThicknessRatio * ElementBaseSize;
		}
		set
		{
			ElementThicknessRatio = value / ElementBaseSize;
		}
	}

	public float Separation => Aligner.Separation.Value;

	/// <summary>
	/// Builds inside the panel's ContentSlot rather than in root itself, and marks the builder so
	/// SetupStyle also styles the panel.
	/// </summary>
	public static LegacyUIbuilder CreatePanel(Slot root, float separation = 0.01f, float elementBaseSize = 0.05f)
	{
		LegacyPanel component = root.AttachComponent<LegacyPanel>();
		LegacyUIbuilder legacyUIbuilder = Create(component.ContentSlot, separation, elementBaseSize, component);
		legacyUIbuilder._createdPanel = true;
		return legacyUIbuilder;
	}

	/// <summary>
	/// A panel passed here is recorded but not marked as created, so SetupStyle leaves its style
	/// alone.
	/// </summary>
	public static LegacyUIbuilder Create(Slot root, float separation = 0.01f, float elementBaseSize = 0.05f, LegacyPanel panel = null)
	{
		return new LegacyUIbuilder(root, separation, elementBaseSize, panel);
	}

	private LegacyUIbuilder(Slot root, float separation = 0.01f, float elementBaseSize = 0.05f, LegacyPanel panel = null)
	{
		Root = root;
		ElementBaseSize = elementBaseSize;
		Panel = panel;
		// Each builder attaches its own AxisAligner to its root and starts in vertical layout.
		Aligner = root.AttachComponent<AxisAligner>();
		Aligner.Separation.Value = separation;
		SetupAlignerVertical();
	}

	public void SetupAlignerVertical(bool alignLeft = true)
	{
		// Elements stack along negative Y; alignLeft changes only the element X alignment.
		Aligner.Direction.Value = AxisAligner.AxisDir.Yneg;
		Aligner.ElementAxisXAlign.Value = (alignLeft ? AxisAligner.Align.Pos : AxisAligner.Align.Neg);
		Aligner.ElementAxisYAlign.Value = AxisAligner.Align.Neg;
		Aligner.ElementAxisZAlign.Value = AxisAligner.Align.Mid;
		Aligner.GlobalAxisXAlign.Value = AxisAligner.Align.Mid;
		Aligner.GlobalAxisYAlign.Value = AxisAligner.Align.Neg;
		Aligner.GlobalAxisZAlign.Value = AxisAligner.Align.Mid;
	}

	public void SetupAlignerHorizontal()
	{
		Aligner.Direction.Value = AxisAligner.AxisDir.Xpos;
		Aligner.ElementAxisXAlign.Value = AxisAligner.Align.Mid;
		Aligner.ElementAxisYAlign.Value = AxisAligner.Align.Mid;
		Aligner.ElementAxisZAlign.Value = AxisAligner.Align.Mid;
		Aligner.GlobalAxisXAlign.Value = AxisAligner.Align.Mid;
		Aligner.GlobalAxisYAlign.Value = AxisAligner.Align.Mid;
		Aligner.GlobalAxisZAlign.Value = AxisAligner.Align.Mid;
	}

	public LegacyUIStyle SetupStyle(colorX color)
	{
		// Attaches a new style component on every call; elements made earlier keep whatever style
		// the builder had when they were created.
		Style = Root.AttachComponent<LegacyUIStyle>();
		Style.Color.Value = color;
		if (_createdPanel && Panel != null)
		{
			Panel.Style = Style;
		}
		return Style;
	}

	private Slot AddElement(string name = "Element")
	{
		// Every element gets its own slot under Root, registered with the aligner as soon as it is
		// created.
		Slot slot = Root.AddSlot(name);
		Aligner.AddTarget(slot);
		return slot;
	}

	public LegacyUIbuilder NestedBuilder()
	{
		// The child builder shares separation, base size and panel, but starts with default
		// ratios, no Style, no FontMaterial, no radio group and _createdPanel false.
		return new LegacyUIbuilder(AddElement("Builder"), Separation, ElementBaseSize, Panel);
	}

	public LegacyCheckbox Checkbox(string label, bool isChecked = false, bool alignLeft = true)
	{
		TextRenderer text;
		return Checkbox(label, out text, isChecked, alignLeft);
	}

	public LegacyCheckbox Checkbox(string label, out TextRenderer text, bool isChecked = false, bool alignLeft = true)
	{
		Slot element = AddElement("Checkbox");
		// The checkbox and its label are siblings under one element slot, so the aligner places
		// them as one unit.
		Slot checkboxSlot = element.AddSlot("Checkbox");
		Slot labelSlot = element.AddSlot("Label");
		LegacyCheckbox legacyCheckbox = checkboxSlot.AttachComponent<LegacyCheckbox>();
		legacyCheckbox.Size = ElementHeight;
		legacyCheckbox.Style = Style;
		legacyCheckbox.IsChecked = isChecked;
		SetupElementLabel(label, labelSlot, legacyCheckbox, alignLeft, out text);
		return legacyCheckbox;
	}

	public LegacyButton Button(string label)
	{
		LegacyButton legacyButton = AddElement("Button").AttachComponent<LegacyButton>();
		legacyButton.Style = Style;
		legacyButton.Height = ElementHeight;
		legacyButton.Width = ElementWidth;
		legacyButton.Thickness = ElementThickness;
		legacyButton.LabelText = label;
		return legacyButton;
	}

	public LegacyLabel Label(string label, Alignment alignment = Alignment.MiddleCenter)
	{
		Slot slot = AddElement("Label");
		TextRenderer targetRenderer = slot.AttachComponent<TextRenderer>();
		LegacyLabel legacyLabel = slot.AttachComponent<LegacyLabel>();
		legacyLabel.TextRenderer.Target = targetRenderer;
		// Without a style the label's base color is black.
		legacyLabel.BaseColor.Value = ((Style != null) ? Style.Color.Value : colorX.Black);
		targetRenderer.Bounded.Value = true;
		targetRenderer.AutoSize = true;
		targetRenderer.BoundsSize.Value = new float2(ElementWidth, ElementHeight);
		targetRenderer.Align = alignment;
		targetRenderer.Text.Value = label;
		return legacyLabel;
	}

	public LegacyTextField PasswordField(string hint)
	{
		LegacyTextField legacyTextField = TextField(hint);
		legacyTextField.MaskPattern = "*";
		return legacyTextField;
	}

	public LegacyTextField TextField(string hint, string defaultText = null)
	{
		LegacyTextField legacyTextField = AddElement("TextField").AttachComponent<LegacyTextField>();
		legacyTextField.Style = Style;
		legacyTextField.TotalWidth = ElementWidth;
		legacyTextField.Height = ElementHeight;
		legacyTextField.Thickness = ElementThickness;
		legacyTextField.Text = defaultText;
		legacyTextField.HintText = hint;
		return legacyTextField;
	}

	public LegacyNumericUpDown NumericUpDown(float value = 0f, float min = 0f, float max = 1f, int decimalPoints = 2, float increment = 0.1f)
	{
		LegacyNumericUpDown legacyNumericUpDown = AddElement("NumericUpDown").AttachComponent<LegacyNumericUpDown>();
		legacyNumericUpDown.Style = Style;
		legacyNumericUpDown.TotalWidth = ElementWidth;
		legacyNumericUpDown.Height = ElementHeight;
		legacyNumericUpDown.Thickness = ElementThickness;
		legacyNumericUpDown.MinValue = min;
		legacyNumericUpDown.MaxValue = max;
		legacyNumericUpDown.DecimalPoints = decimalPoints;
		legacyNumericUpDown.IncrementValue = increment;
		legacyNumericUpDown.Value = value;
		return legacyNumericUpDown;
	}

	public LegacySlider Slider(float value = 0f, float min = 0f, float max = 1f, bool integerOnly = false, float increment = 0.1f, bool undo = true)
	{
		LegacySlider legacySlider = AddElement("Slider").AttachComponent<LegacySlider>();
		legacySlider.Style = Style;
		legacySlider.TotalWidth = ElementWidth;
		legacySlider.Height = ElementHeight;
		legacySlider.Thickness = ElementThickness;
		legacySlider.Min = min;
		legacySlider.Max = max;
		legacySlider.IntegerOnly = integerOnly;
		legacySlider.Value = value;
		legacySlider.Increment = increment;
		legacySlider.CreateUndoStep.Value = undo;
		return legacySlider;
	}

	/// <summary>
	/// Only one group may be open at a time; the group component goes on Root itself, not on an
	/// element slot.
	/// </summary>
	public LegacyRadioGroup BeginRadioGroup()
	{
		if (CurrentRadioGroup != null)
		{
			throw new Exception("RadioGroup is already active, please end it before starting a new one!");
		}
		CurrentRadioGroup = Root.AttachComponent<LegacyRadioGroup>();
		return CurrentRadioGroup;
	}

	/// <summary>
	/// Only drops the reference; the attached group component stays on Root.
	/// </summary>
	public void EndRadioGroup()
	{
		if (CurrentRadioGroup == null)
		{
			throw new Exception("No RadioGroup is active");
		}
		CurrentRadioGroup = null;
	}

	/// <summary>
	/// Discards the label renderer that the out overload returns.
	/// </summary>
	public LegacyRadio Radio(string label, bool isSelected = false, bool alignLeft = true)
	{
		TextRenderer text;
		return Radio(label, out text, isSelected, alignLeft);
	}

	public AttachedTouchAreaMesh<MESH, MATERIAL> TouchAreaMesh<MESH, MATERIAL>() where MESH : ProceduralMesh, new() where MATERIAL : MaterialProvider, new()
	{
		Slot element = AddElement("TouchArea");
		AttachedModel<MESH, MATERIAL> model = SlotMeshes.AttachMesh<MESH, MATERIAL>(element);
		BoxCollider collider = element.AttachComponent<BoxCollider>();
		BoundingBoxDriver boundsDriver = element.AttachComponent<BoundingBoxDriver>();
		TouchEventRelay touchRelay = element.AttachComponent<TouchEventRelay>();
		// The BoundingBoxDriver feeds the mesh renderer's bounds into the collider's offset and
		// size, so the touch area matches the generated mesh.
		boundsDriver.BoundedSource.Target = model.renderer;
		boundsDriver.Center.Target = collider.Offset;
		boundsDriver.Size.Target = collider.Size;
		return new AttachedTouchAreaMesh<MESH, MATERIAL>(model, touchRelay);
	}

	private void SetupElementLabel(string label, Slot labelSlot, ILegacyUIElement element, bool alignLeft, out TextRenderer labelText)
	{
		labelText = labelSlot.AttachComponent<TextRenderer>();
		LegacyLabel legacyLabel = labelSlot.AttachComponent<LegacyLabel>();
		legacyLabel.TextRenderer.Target = labelText;
		// The label takes its color from the element it labels.
		legacyLabel.BaseColorElement.Target = element;
		if (FontMaterial != null)
		{
			legacyLabel.TextRenderer.Target.Material.Target = FontMaterial;
		}
		labelText.Text.Value = label;
		labelText.Bounded.Value = true;
		labelText.AutoSize = true;
		// Label bounds leave ElementHeight of the width for the control; with the defaults that is
		// 0.3 - 0.05 = 0.25 wide and 0.05 high.
		labelText.BoundsSize.Value = new float2(ElementWidth - ElementHeight, ElementHeight);
		labelText.Align = (alignLeft ? Alignment.MiddleLeft : Alignment.MiddleRight);
		// The label's center sits half its width plus ElementHeight from the element origin,
		// mirrored for right alignment: with the defaults 0.125 + 0.05 = 0.175, or -0.175.
		labelSlot.LocalPosition = new float3((labelText.BoundsSize.Value.x / 2f + ElementHeight) * (alignLeft ? 1 : (-1)), 0f, 0f);
	}

	/// <summary>
	/// Bundles the attached model and the touch relay that TouchAreaMesh returns.
	/// </summary>
	public struct AttachedTouchAreaMesh<MESH, MATERIAL> where MESH : Component, IAssetProvider<Mesh>, new() where MATERIAL : Component, IAssetProvider<Material>, new()
	{
		public readonly AttachedModel<MESH, MATERIAL> model;

		public readonly TouchEventRelay touchRelay;

		public AttachedTouchAreaMesh(AttachedModel<MESH, MATERIAL> model, TouchEventRelay touchRelay)
		{
			this.model = model;
			this.touchRelay = touchRelay;
		}
	}
}
