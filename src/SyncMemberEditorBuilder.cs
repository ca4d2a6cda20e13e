/*
 * Builds inspector rows for sync members through a UIBuilder. Build reads an optional section
 * header from the reflected field, then picks a per-kind builder from the member's runtime kind.
 * Most builders open a panel and call GenerateMemberField, which makes the type button, the
 * clickable label and the drag-and-drop receivers, and returns a slot whose anchor starts at
 * labelSize. Value fields then get a fresh UIBuilder rooted at that slot, and BuildMemberEditors
 * walks the value's struct fields by dotted path, choosing one editor per leaf type. Each builder
 * keeps its PushStyle/PopStyle and nest/NestOut calls paired, so the caller's builder ends where
 * it began.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using Elements.Assets;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public static class SyncMemberEditorBuilder
{
    /// <summary>
    /// Fraction of the row width given to the label; Build's default labelSize uses the same value.
    /// </summary>
    public const float DEFAULT_LABEL_SIZE = 0.3f;

    /// <summary>
    /// Extra buttion width in pixels
    /// </summary>
    public const int EXTRA_BUTTON_WIDTH = 32;

    // Inner padding of buttons / textes
    public const int TYPE_VISUAL_PADDING = 2;

    // Buttons width
    public const int TYPE_VISUAL_WIDTH = TEXT_PADDING + 10;

    // Padding to the right of the text inside inputs / buttons
    public const int TEXT_PADDING = 4;

    /// <summary>
    /// Makes the "Field" slot for one member row. The row holds an optional 32 px type button at
    /// the left edge, an optional right-aligned label, and the receivers that let values or
    /// references be dropped onto the row. The returned slot's left anchor is moved to labelSize,
    /// so editors placed in it fill only the area right of the label.
    /// </summary>
    private static Slot GenerateMemberField(ISyncMember member, string name, UIBuilder ui, float labelSize)
    {
        Slot slot = ui.Empty("Field");

        Type memberType;
        // ISyncRef is tested first, so a member that is both a ref and a field is coloured by its
        // TargetType. Any other member falls back to its own runtime type.
        if (member is ISyncRef syncRef)
            memberType = syncRef.TargetType;
        else if (member is IField field)
            memberType = field.ValueType;
        else
            memberType = member.GetType();

        var typeColor = memberType.GetTypeColor();
        // The type colour is brightened by 1.5 to tint the button and label.
        colorX componentColor = typeColor.MulRGB(1.5f);

        IAssetProvider<Sprite> typeSprite = DatatypeColorHelper.GetTypeConnectorSprite(memberType, member.World);

        Button typeButton = null;

        // SyncObjects get no type button and no member-actions component. Their label also starts
        // at the left edge instead of after the button.
        bool isObj = member is SyncObject;
        if (!isObj)
        {
            // Anchors 0..0 horizontally and 0..1 vertically pin the button to the left edge at
            // full height. OffsetMax then gives it exactly EXTRA_BUTTON_WIDTH pixels of width.
            typeButton = ui.Button(typeSprite, in componentColor, "☰", V: 0.5f);
            typeButton.RectTransform.AnchorMin.Value = new float2(0f, 0f);
            typeButton.RectTransform.AnchorMax.Value = new float2(0f, 1f);
            typeButton.RectTransform.OffsetMax.Value = new float2(EXTRA_BUTTON_WIDTH, 0f);

            InspectorMemberActions actions = typeButton.Slot.AttachComponent<InspectorMemberActions>();
            actions.Member.Target = member;
        }

        Text memberName = null;
        if (!string.IsNullOrEmpty(name))
        {
            memberName = ui.Text(name + ":", bestFit: true, Alignment.MiddleRight, parseRTF: false);
            if (!isObj)
            {
                // Starts the label 34 px in (button width plus 2), so it doesn't overlap the type
                // button.
                memberName.RectTransform.OffsetMin.Value = new float2(EXTRA_BUTTON_WIDTH + 2, 0f);
            }
            // Ends the label 0.02 short of labelSize, leaving a gap before the editor. With 0.3
            // the label stops at 0.28 of the width and the field starts at 0.3.
            memberName.RectTransform.AnchorMax.Value = new float2(labelSize - 0.02f, 1f);
            // The Button exists only to drive the label colour on hover and press; no press
            // handler is set here.
            Button button = memberName.Slot.AttachComponent<Button>();

            InteractionElement.ColorDriver memberNameColorDriver = button.ColorDrivers.Add();
            memberNameColorDriver.ColorDrive.Target = memberName.Color;
            // Normal colour is the text colour moved 10% toward the brightened type colour.
            memberNameColorDriver.NormalColor.Value = MathX.LerpUnclamped(RadiantUI_Constants.TEXT_COLOR, componentColor, 0.1f);
            memberNameColorDriver.HighlightColor.Value = RadiantUI_Constants.LABEL_COLOR;
            memberNameColorDriver.PressColor.Value = RadiantUI_Constants.HEADING_COLOR;

            // In case we attach something to the label.
            var label = memberName.Slot.AttachComponent<ReferenceProxySource>();
            label.Reference.Target = member;
        }

        // Delegates get no receivers on either the button or the label.
        if (member is not ISyncDelegate)
        {
            switch (member)
            {
                // Refs get a reference receiver on both the type button and the label, when each
                // exists, so a reference can be dropped on either one.
                case ISyncRef memberRef:
                    // Do not add this driver for text since text is just raw text :)
                    if (typeButton != null)
                        AttachReceivers(typeButton.Slot, memberRef);
                    if (memberName != null)
                        AttachReceivers(memberName.Slot, memberRef);
                    break;
                case IField memberField:
                    // Value field proxy for generic assignment of fields, whether it's a button or newly built field
                    if (typeButton != null)
                    {
                        // The proxy's generic type is built at runtime from the field's value
                        // type, so one code path serves every field type. Only the type button
                        // carries it, not the label.
                        var ivfps = (IValueFieldProxySource)typeButton.Slot.AttachComponent(typeof(ValueFieldProxySource<>).MakeGenericType(memberField.ValueType));
                        ivfps.Field = memberField;
                        AttachReceivers(typeButton.Slot, memberField);
                    }

                    if (memberName != null)
                        AttachReceivers(memberName.Slot, memberField);
                    break;
            }
        }

        // To make layouts nicer
        slot.GetComponent<RectTransform>().AnchorMin.Value = new float2(labelSize, 0f);

        // Callers attach editor components to this slot or root a new UIBuilder at it.
        return slot;
    }

    /// <summary>
    /// Opens a horizontal row with a fixed 16 px indent column and a flexible vertical column for
    /// content. The builder is left nested two levels deep, and only NestOutOfIndentedSection
    /// closes both.
    /// </summary>
    private static void NestToIndentedSection(UIBuilder ui)
    {
        ui.PushStyle();
        ui.Style.MinHeight = -1f;
        ui.Style.MinWidth = -1f;
        ui.Style.FlexibleWidth = -1f;
        ui.HorizontalLayout();
        // Height follows the minimum size of the content, so the indented block grows with its
        // children.
        ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);

        const int indentWidth = 16;
        const int lineWidth = 2;

        ui.Style.MinWidth = indentWidth;
        ui.Panel();
        ui.Image(colorX.Black);
        // Insets the black image 6 px on each side (8 - 2). In the 16 px column this leaves a 4 px
        // vertical line in the middle.
        ui.CurrentRect.OffsetMin.Value = new float2(indentWidth * .5f - lineWidth, 0f);
        ui.CurrentRect.OffsetMax.Value = new float2(-(indentWidth * .5f - lineWidth), 0f);
        ui.NestOut();

        ui.Style.MinWidth = -1f;
        // A much larger flexible width than the indent column means the content column takes
        // nearly all spare width.
        ui.Style.FlexibleWidth = 1000f;
        ui.VerticalLayout(4f);
        ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
        // PopStyle restores the style values but not the nesting, so the two open layouts stay
        // current for the caller.
        ui.PopStyle();
    }

    /// <summary>
    /// Closes the vertical content column and then the horizontal row that NestToIndentedSection
    /// opened. It must be called once for each call to that method.
    /// </summary>
    private static void NestOutOfIndentedSection(UIBuilder ui)
    {
        ui.NestOut();
        ui.NestOut();
    }

    /// <summary>
    /// Entry point for one member. fieldInfo may be null, and then no header or attribute-driven
    /// options apply. labelSize is a 0..1 fraction of the row width.
    /// </summary>
    public static void Build(ISyncMember member, string name, FieldInfo fieldInfo, UIBuilder ui, float labelSize = 0.3f)
    {
        SectionAttribute sectionHeader = fieldInfo?.GetCustomAttribute<SectionAttribute>();

        // A SectionAttribute adds a 24 px cyan heading and a 2 px cyan line above the member.
        if (sectionHeader != null)
        {
            ui.Style.MinHeight = 24f;
            ui.Text(sectionHeader.Label, true, null).Color.Value = RadiantUI_Constants.Hero.CYAN;
            ui.Style.MinHeight = 2f;
            ui.Image(RadiantUI_Constants.MidLight.CYAN);
        }


        // The first matching case wins, so a SyncObject is never treated as a field, list or other
        // kind. A member matching no case produces no UI.
        switch (member)
        {
            case SyncObject syncObject:
                BuildSyncObject(syncObject, name, fieldInfo, ui, labelSize);
                break;
            case IField field:
                BuildField(field, name, fieldInfo, ui, labelSize);
                break;
            case SyncPlayback playback:
                BuildPlayback(playback, name, fieldInfo, ui, labelSize);
                break;
            case ISyncList list:
                BuildList(list, name, fieldInfo, ui);
                break;
            case ISyncBag bag:
                BuildBag(bag, name, fieldInfo, ui);
                break;
            case ISyncArray array:
                BuildArray(array, name, fieldInfo, ui, labelSize);
                break;
            case ISyncDictionary dictionary:
                BuildDictionary(dictionary, name, fieldInfo, ui, labelSize);
                break;
            // Empty elements get only a 24 px row with the button and label, and no editor.
            case EmptySyncElement empty:
                ui.PushStyle();
                ui.Style.MinHeight = 24f;
                ui.Panel();
                GenerateMemberField(empty, name, ui, labelSize);
                ui.NestOut();
                ui.PopStyle();
                break;
        }
    }

    /// <summary>
    /// Builds a nested object as an optional header row followed by its own inspector inside an
    /// indented block.
    /// </summary>
    private static void BuildSyncObject(SyncObject syncObject, string name, FieldInfo fieldInfo, UIBuilder ui, float labelSize)
    {
        // Visually surrounds subitems in an indented border.

        // Do not generate the text here, if we didn't generate a field in generateMemberField.
        if (!string.IsNullOrEmpty(name))
        {
            ui.PushStyle();
            ui.Style.MinHeight = 24f;
            ui.Panel();
            // The header row passes the name through; GenerateMemberField skips the type button
            // for SyncObjects.
            GenerateMemberField(syncObject, name, ui, labelSize);
            ui.NestOut();
            ui.PopStyle();
        }

        // Looks nicer here:
        NestToIndentedSection(ui);
        // Visuals stuff completed.

        // The actual sync stuff.
        if (syncObject is ICustomInspector customInspector)
        {
            ui.PushStyle();
            ui.Style.MinHeight = 24f;
            // A custom inspector builds its own rows into the indented column with a 24 px default
            // height.
            customInspector.BuildInspectorUI(ui);
            ui.PopStyle();
        }
        else
        {
            // Otherwise the generic inspector lays out the object's members into the indented
            // column.
            WorkerInspector.BuildInspectorUI(syncObject, ui);
        }

        // Must pair with the NestToIndentedSection call above, or later siblings would be built
        // inside the indent.
        NestOutOfIndentedSection(ui);
    }

    /// <summary>
    /// Builds a label showing the method signature, for example "Foo(float a, string b)" with type
    /// names from GetNiceName. It attaches a delegate proxy so the method can be grabbed from the
    /// label.
    /// </summary>
    internal static void BuildSyncMethod(Delegate syncMethod, Type methodType, MethodInfo methodInfo, UIBuilder ui)
    {
        ui.PushStyle();
        ui.Style.MinHeight = 24f;
        string paramStr = string.Join(", ", methodInfo.GetParameters().Select(p => $"{p.ParameterType.GetNiceName()} {p.Name}"));
        var button = ui.Text($"{methodInfo.Name}({paramStr})", true, Alignment.MiddleLeft);
        InteractionElement.ColorDriver colorDrive = button.Slot.AttachComponent<Button>().ColorDrivers.Add();
        colorDrive.ColorDrive.Target = button.Color;
        RadiantUI_Constants.SetupLabelDriverColors(colorDrive);
        // methodType is the delegate type the proxy is closed over, and syncMethod is cast to it
        // via the interface setter.
        var proxySource = typeof(DelegateProxySource<>).MakeGenericType(methodType);
        var idps = (IDelegateProxySource)button.Slot.AttachComponent(proxySource);
        idps.Delegate = syncMethod;
        ui.PopStyle();
    }

    /// <summary>
    /// Sizes the panel for the value type, builds the label row, then picks an editor by the
    /// field's runtime kind.
    /// </summary>
    private static void BuildField(IField field, string name, FieldInfo fieldInfo, UIBuilder ui, float labelSize)
    {
        ui.PushStyle();
        ui.Style.MinHeight = 24f;

        var isMatrix = field.ValueType.IsMatrixType();
        var isSH = field.ValueType.IsSphericalHarmonicsType();

        if (isMatrix)
        {
            var dims = field.ValueType.GetMatrixDimensions();
            // One 24 px row per matrix row plus 4 px spacing between rows. For example, 3 rows
            // give 3*24 + 2*4 = 80.
            ui.Style.MinHeight = (dims.y * 24) + (((dims.y - 1) * 4));
        }
        else if (isSH)
        {
            var type = field.ValueType.GetGenericArguments()[0];
            var height = 24f;
            // Color height is 48
            if (type == typeof(colorX)) height = 48;
            var coeffCount = field.ValueType.GetSphericalHarmonicsCoefficientCount();
            // One row per coefficient, 48 px each for colorX and 24 px otherwise, plus 4 px gaps.
            // For example, 4 float coefficients give 4*24 + 3*4 = 108.
            ui.Style.MinHeight = (coeffCount * height) + (((coeffCount - 1) * 4));
        }

        // The panel is created while the taller MinHeight is active, so it keeps that height.
        RectTransform panel = ui.Panel();
        LayoutElement layoutElement = panel.Slot.GetComponent<LayoutElement>();

        // Reset in case worked on above
        ui.Style.MinHeight = 24f;
        Slot root = GenerateMemberField(field, name, ui, labelSize);

        // ISyncDelegate is matched before ISyncRef. Plain value fields fall to the default branch,
        // which tries matrix, then spherical harmonics, then the generic field editor.
        switch (field)
        {
            case AssetRef<ITexture2D> textureRef:
                // Texture refs raise the row to 96 px to fit the preview.
                layoutElement.MinHeight.Value = 96f;
                TextureRefEditor tre = root.AttachComponent<TextureRefEditor>();
                // The normal-map flag is true only when the reflected field carries
                // NormalMapAttribute; a null fieldInfo gives false.
                tre.Setup(textureRef, fieldInfo?.CustomAttributes?.Any(a => a.AttributeType == typeof(NormalMapAttribute)) ?? false);
                break;
            case ISyncDelegate d:
                root.AttachComponent<DelegateEditor>().Setup(d);
                break;
            case ISyncRef fieldRef:
                root.AttachComponent<RefEditor>().Setup(fieldRef);
                break;
            default:
                if (isMatrix)
                {
                    BuildMatrix(field, fieldInfo, root);
                    break;
                }
                if (isSH)
                {
                    BuildSH(field, fieldInfo, root);
                    break;
                }

                BuildField(field, fieldInfo, root, layoutElement);
                break;
        }

        ui.NestOut();
        ui.PopStyle();
    }

    /// <summary>
    /// The panel is opened before PushStyle, and both are undone at the end.
    /// </summary>
    private static void BuildPlayback(SyncPlayback playback, string name, FieldInfo fieldInfo, UIBuilder ui, float labelSize)
    {
        ui.Panel();
        ui.PushStyle();
        ui.Style.MinHeight = 24f;
        Slot root = GenerateMemberField(playback, name, ui, labelSize);
        SyncPlaybackEditor syncPlaybackEditor = root.AttachComponent<SyncPlaybackEditor>();
        // The playback editor receives its own builder rooted at the field slot rather than the
        // caller's builder.
        UIBuilder uiBuilder = new UIBuilder(root);
        RadiantUI_Constants.SetupEditorStyle(uiBuilder);
        syncPlaybackEditor.Setup(playback, uiBuilder);
        ui.NestOut();
        ui.PopStyle();
    }

    /// <summary>
    /// Builds an outer vertical layout holding a header label, an inner vertical layout that the
    /// list editor fills, and an Add button below it.
    /// </summary>
    private static void BuildList(ISyncList list, string name, FieldInfo fieldInfo, UIBuilder ui)
    {
        ui.PushStyle();
        ui.Style.MinHeight = -1f;
        ui.VerticalLayout();

        ui.Style.MinHeight = 24f;
        var text = ui.Text(name + " (list):");

        var typeColor = list.GetType().GetTypeColor();
        var componentColor = typeColor.MulRGB(1.5f);

        var memberNameColorDriver = text.Slot.AttachComponent<Button>().ColorDrivers.Add();
        memberNameColorDriver.ColorDrive.Target = text.Color;
        memberNameColorDriver.NormalColor.Value = MathX.LerpUnclamped(RadiantUI_Constants.TEXT_COLOR, componentColor, 0.1f);
        memberNameColorDriver.HighlightColor.Value = RadiantUI_Constants.LABEL_COLOR;
        memberNameColorDriver.PressColor.Value = RadiantUI_Constants.HEADING_COLOR;

        // In case we attach something to the label.
        var label = text.Slot.AttachComponent<ReferenceProxySource>();
        label.Reference.Target = list;

        ui.Style.MinHeight = -1f;
        ui.VerticalLayout();

        // A CustomListEditorAttribute can swap the editor component. The type must be assignable
        // to ListEditor, or the cast on the next line throws.
        Type editorType = fieldInfo?.GetCustomAttribute<CustomListEditorAttribute>()?.ListEditorComponent ?? typeof(ListEditor);
        // The editor is attached to the builder's root right after the inner layout is opened.
        ListEditor editor = (ListEditor)ui.Root.AttachComponent(editorType);

        // Leaves the inner layout so the Add button lands below the items in the outer layout.
        ui.NestOut();

        ui.Style.MinHeight = 24f;
        Button addButton = ui.Button("Add");

        ui.NestOut();

        // Setup runs only after the Add button exists, because the editor is handed that button.
        editor.Setup(list, addButton);

        ui.PopStyle();
    }

    private static void BuildArray(ISyncArray array, string name, FieldInfo fieldInfo, UIBuilder ui, float labelSize)
    {
        // List and Array are different because list has its own visuals, as array are hidden in list, but not dictionary.

        RectTransform panel = ui.Panel();
        LayoutElement layoutElement = panel.Slot.GetComponent<LayoutElement>();

        // MinHeight is set directly on the caller's style here, with no PushStyle.
        ui.Style.MinHeight = 24f;
        Slot root = GenerateMemberField(array, name, ui, labelSize);

        // The notice text is built on a RectTransform attached to the field slot, so it sits in
        // the editor area right of the label.
        ui.ForceNext = root.AttachComponent<RectTransform>();
        ui.Text("(arrays currently not supported)");
        ui.NestOut();
    }

    private static void BuildDictionary(ISyncDictionary dictionary, string name, FieldInfo fieldInfo, UIBuilder ui, float labelSize)
    {
        RectTransform panel = ui.Panel();
        LayoutElement layoutElement = panel.Slot.GetComponent<LayoutElement>();

        ui.Style.MinHeight = 24f;
        Slot root = GenerateMemberField(dictionary, name, ui, labelSize);

        // Same placement as arrays: the notice goes into the field slot, right of the label.
        ui.ForceNext = root.AttachComponent<RectTransform>();
        ui.Text("(dictionaries currently not supported)");
        ui.NestOut();
    }

    /// <summary>
    /// Mirrors BuildList, except the header gets no colour driver or reference proxy, and the
    /// editor type is always BagEditor.
    /// </summary>
    private static void BuildBag(ISyncBag bag, string name, FieldInfo fieldInfo, UIBuilder ui)
    {
        // Same as list except no rearrange and the exposing field name above similar to Value<>'s name.
        // Looks like an array.

        ui.PushStyle();
        ui.Style.MinHeight = -1f;
        ui.VerticalLayout(4f);

        ui.Style.MinHeight = 24f;
        ui.Text(name + " (bag):", true, null, false);

        ui.Style.MinHeight = -1f;
        ui.VerticalLayout(4f);

        Type editorType = typeof(BagEditor);

        BagEditor editor = (BagEditor)ui.Root.AttachComponent(editorType);

        ui.NestOut();

        ui.Style.MinHeight = 24f;
        Button addButton = ui.Button("Add");

        ui.NestOut();

        // Setup runs only after the Add button exists, because the editor is handed that button.
        editor.Setup(bag, addButton);

        ui.PopStyle();
    }

    /// <summary>
    /// Lays out one editor per matrix element in a grid of matrixDims.y rows by matrixDims.x
    /// columns, without element labels.
    /// </summary>
    public static void BuildMatrix(IField field, FieldInfo fieldInfo, Slot root)
    {
        UIBuilder ui = new UIBuilder(root);
        RadiantUI_Constants.SetupEditorStyle(ui, false);
        ui.Style.RequireLockInToPress = true;
        ui.Style.MinHeight = 24f;

        var matrixDims = field.ValueType.GetMatrixDimensions();
        var fields = field.ValueType.GetFields(
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        ui.VerticalLayout(4f);
        // Each matrix row gets its own horizontal layout, which is closed before the next row
        // starts.
        for (int row = 0; row < matrixDims.y; row++)
        {
            ui.HorizontalLayout(4f);

            for (int col = 0; col < matrixDims.x; col++)
            {
                // Index the flat array of matrix fields as a 2D grid
                int j = row * matrixDims.x + col;
                // Treats the value type's fields as row-major. In a 3x3 matrix, row 1 column 2
                // uses field 1*3 + 2 = 5.
                FieldInfo fieldInf = fields[j];
                BuildMemberEditors(field, fieldInf.FieldType, fieldInf.Name, ui, fieldInf, null, generateName: false);
            }
            ui.NestOut();
        }

        ui.NestOut();
    }

    /// <summary>
    /// One labelled row per coefficient, using the first coeffCount public instance fields of the
    /// value type.
    /// </summary>
    public static void BuildSH(IField field, FieldInfo fieldInfo, Slot root)
    {
        UIBuilder ui = new UIBuilder(root);
        RadiantUI_Constants.SetupEditorStyle(ui, false);
        ui.Style.RequireLockInToPress = true;
        ui.Style.MinHeight = 24f;

        var fields = field.ValueType.GetFields(BindingFlags.Instance | BindingFlags.Public);
        int coeffCount = field.ValueType.GetSphericalHarmonicsCoefficientCount();

        ui.VerticalLayout(4f);
        for (int i = 0; i < coeffCount; i++)
        {
            ui.HorizontalLayout(4f);
            FieldInfo fieldInf = fields[i];
            BuildMemberEditors(field, fieldInf.FieldType, fieldInf.Name, ui, fieldInf, null, generateName: true);
            ui.NestOut();
        }

        ui.NestOut();
    }


    /// <summary>
    /// Generic value editor. The empty path means the field's whole value is the starting point for
    /// the recursive walk.
    /// </summary>
    public static void BuildField(IField field, FieldInfo fieldInfo, Slot root, LayoutElement layoutElement)
    {
        UIBuilder ui = new UIBuilder(root);
        RadiantUI_Constants.SetupEditorStyle(ui, false);
        ui.Style.RequireLockInToPress = true;

        // Horizontal makes it easier to change the layout (swizzle e.g.)
        ui.HorizontalLayout(4f);
        BuildMemberEditors(field, field.ValueType, "", ui, fieldInfo, layoutElement);
        ui.NestOut();
    }

    /// <summary>
    /// Shows only the last dotted segment of path. For example, "position.x" shows "x" and "m00"
    /// shows "m00". An empty path adds nothing.
    /// </summary>
    private static void GenerateMemberName(string path, UIBuilder ui)
    {
        if (!string.IsNullOrEmpty(path))
        {
            var dotIndex = path.LastIndexOf(".");
            string rightString;
            if (dotIndex < 0)
            {
                rightString = path;
            }
            else 
            {
                rightString = path.Substring(dotIndex + 1);
            } 
            ui.Text(rightString, true, Alignment.MiddleLeft, false);
        }
    }

    /// <summary>
    /// Recursively adds editors for one value. path is the dotted route from the field's value to
    /// the member being edited, where "" means the value itself, and editors receive it to read and
    /// write that member. Leaf types get a single editor; other structs recurse into their fields.
    /// </summary>
    private static void BuildMemberEditors(IField field, Type type, string path, UIBuilder ui, FieldInfo fieldInfo, LayoutElement layoutElement, bool generateName = true)
    {
        if (type.IsPrimitive || type == typeof(string) || type == typeof(Uri) || type == typeof(Type) || type == typeof(decimal))
        {
            if (generateName)
            {
                GenerateMemberName(path, ui);
            }

            RangeAttribute attr = fieldInfo?.GetCustomAttribute<RangeAttribute>();
            if (type == typeof(bool))
            {
                ui.BooleanMemberEditor(field, path);
            }
            else if (attr != null)
            {
                // Slider ranges on non-floating types use format "0", so integer sliders show
                // whole numbers instead of the attribute's format.
                string format = attr.TextFormat;
                if (type != typeof(float) && type != typeof(double) && type != typeof(decimal) && type != typeof(Half))
                    format = "0";
                ui.SliderMemberEditor(attr.Min, attr.Max, field, path, format);
            }
            else
            {
                string format = fieldInfo?.GetCustomAttribute<FormatAttribute>()?.FormatString;
                var noParse = fieldInfo?.GetCustomAttribute<NoContinuousParsingAttribute>();

                // URI doesn't parse well. port chars are not accepted for example.
                if (type == typeof(Uri))
                    noParse = new();
                // The text editor temporarily gets a large flexible width and is reset to -1
                // afterwards.
                ui.Style.FlexibleWidth = 10f;
                ui.PrimitiveMemberEditor(field, path, noParse == null, format);
                ui.Style.FlexibleWidth = -1f;
            }
        }
        else if (type == typeof(color))
        {
            if (generateName)
            {
                GenerateMemberName(path, ui);
            }
            ui.ColorMemberEditor(field, path);
        }
        else if (type == typeof(colorX))
        {
            if (layoutElement != null)
            {
                // colorX editors need 48 px, so the enclosing row is raised when a layout element
                // was passed in.
                layoutElement.MinHeight.Value = 48;
            }
            if (generateName)
            {
                GenerateMemberName(path, ui);
            }
            ui.ColorXMemberEditor(field, path);
        }
        else if (type == typeof(floatQ) || type == typeof(doubleQ))
        {
            if (generateName)
            {
                GenerateMemberName(path, ui);
            }
            ui.QuaternionMemberEditor(field, path, continuousChanges: false);
        }
        else if (type == typeof(bool2) || type == typeof(bool3) || type == typeof(bool4))
        {
            // Poor way to generate disconnected dependent editors
            // We want all floats on one line w/o sub layouts (costly).
            var dims = type.GetVectorDimensions();
            // One label and toggle per component. With path "" the sub-paths are "x", "y" and so
            // on; with path "flags" they are "flags.x" and so on. These labels ignore
            // generateName.
            for (int i = 0; i < dims; i++)
            {
                string c = ("xyzw")[i].ToString();
                GenerateMemberName(c, ui);
                ui.BooleanMemberEditor(field, string.IsNullOrEmpty(path) ? c : path + "." + c);
            }
        }
        else if (type.IsEnum)
        {
            if (generateName)
            {
                GenerateMemberName(path, ui);
            }
            ui.EnumMemberEditor(field, path);
        }
        else if (type.IsNullable())
        {
            // Builds the null toggle with a 24 px minimum size, then recurses into the nullable's
            // private "value" field for the inner editor.
            ui.PushStyle();
            ui.Style.MinWidth = 24f;
            ui.Style.MinHeight = 24f;
            var nullableEditor = ui.NullableMemberEditor(field, path);
            ui.PopStyle();
            nullableEditor.NullableBaseType.Value = Nullable.GetUnderlyingType(type);

            var fieldInf = type.GetField("value", BindingFlags.Instance | BindingFlags.NonPublic);
            BuildMemberEditors(field, fieldInf.FieldType, path + ".value", ui, fieldInf, layoutElement);
        }
        else
        {
            // Complex type - show sub-members
            foreach (FieldInfo subField in type.GetFields(
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                string subpath;
                if (string.IsNullOrEmpty(path))
                {
                    subpath = subField.Name;
                }
                else
                {
                    subpath = path + "." + subField.Name;
                }
                BuildMemberEditors(field, subField.FieldType, subpath, ui, subField, layoutElement);
            }
        }
    }


    /// <summary>
    /// The receiver's generic type is built from the ref's target type, so only matching references
    /// can be dropped on it.
    /// </summary>
    private static void AttachReceivers(Slot slot, ISyncRef fieldRef)
    {
        var srdr = (IReferenceDriveReceiver)slot.AttachComponent(typeof(ReferenceDriveReceiver<>).MakeGenericType(fieldRef.TargetType));
        srdr.TryAssignReference(fieldRef);
    }

    /// <summary>
    /// Adds three receivers, each closed over the field's value type, covering drives, plain values
    /// and slot drops. Each receiver gets the field through its own TryAssignField.
    /// </summary>
    private static void AttachReceivers(Slot slot, IField fieldMember)
    {
        var fdr = (IFieldDriveReceiver)slot.AttachComponent(typeof(FieldDriveReceiver<>).MakeGenericType(fieldMember.ValueType));
        fdr.TryAssignField(fieldMember);
        var ivr = (IValueReceiver)slot.AttachComponent(typeof(ValueReceiver<>).MakeGenericType(fieldMember.ValueType));
        ivr.TryAssignField(fieldMember);
        var ifsr = (IFieldSlotReceiver)slot.AttachComponent(typeof(FieldSlotReceiver<>).MakeGenericType(fieldMember.ValueType));
        ifsr.TryAssignField(fieldMember);
    }
}
