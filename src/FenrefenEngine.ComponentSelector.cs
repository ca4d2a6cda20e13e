/*
 * Builds a panel for browsing the component library and reports the chosen concrete type through
 * the ComponentSelected delegate. SetupUI creates the panel and scroll area, stores its content
 * root in _uiRoot, then calls BuildUI, which clears that root and rebuilds it for one view: a
 * category, a named group inside a category, or the argument editor for a generic type definition.
 * Buttons carry encoded strings ("path?group", "path:group", an encoded type name), which the
 * handlers parse before calling BuildUI again or invoking ComponentSelected. In the generic view,
 * OnCommonUpdate reads the argument fields on every update to label the create button. SetupUI
 * must run before BuildUI, because BuildUI writes under _uiRoot.Target.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;
namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class ComponentSelector : Component, IDeveloperInterface, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public SyncDelegate<ComponentSelectionHandler> ComponentSelected;

	public SyncDelegate<Predicate<Type>> ComponentFilter;

	public SyncDelegate<GenericArgumentPrefiller> GenericArgumentPrefiller;

	protected SyncRef<Slot> _uiRoot;

	protected Sync<string> _rootPath;

	protected SyncType _genericType;

	protected FieldDrive<string> _customGenericTypeLabel;

	protected FieldDrive<colorX> _customGenericTypeColor;

	protected SyncRefList<TextField> _customGenericArguments;

	// A new 640 by 1200 size is returned on each read; SetupDefault uses it for the panel.
	public static float2 DEFAULT_SIZE
	{
		get
		{
			return new float2(640f, 1200f);
		}
	}

	public void SetupDefault()
	{
		SetupUI(Elements.Core.LocaleHelper.AsLocaleKey("ComponentSelector.Title", null, true, null), ComponentSelector.DEFAULT_SIZE);
	}

	public void SetupUI(LocaleString title, float2 size)
	{
		UIBuilder ui = RadiantUI_Panel.SetupPanel(Slot, title, size, true, true);
		RadiantUI_Constants.SetupEditorStyle(ui, true);
		ui.Style.TextAlignment = Alignment.MiddleLeft;
		ui.Style.ForceExpandHeight = false;
		ui.ScrollArea(default(Alignment?));
		ui.VerticalLayout(8f, 8f, default(Alignment?), default(bool?), default(bool?));
		ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
		// BuildUI destroys and rebuilds the children of this slot, so it must be stored before the
		// first BuildUI call. A null path then shows the top of the library.
		_uiRoot.Target = ui.Root;
		BuildUI(null, false, null, false);
	}

	// Returns null unless _genericType is generic, every argument field holds text that
	// ParseNiceType resolves, MakeGenericType accepts the arguments, and the constructed type's
	// public static IsValidGenericType property, where one exists, is true. An ArgumentException
	// from a constraint the arguments break also ends in null.
	private Type GetCustomGenericType()
	{
		if (_genericType.Value == null || !_genericType.Value.IsGenericType)
		{
			return null;
		}
		// BuildUI adds one field per generic parameter, in parameter order, so index i here fills
		// parameter i.
		Type[] arguments = new Type[_customGenericArguments.Count];
		for (int i = 0; i < _customGenericArguments.Count; i++)
		{
			// A list entry can be null, which gives a null name and so a null result, the same as
			// a blank field.
			string typeName = _customGenericArguments[i]?.TargetString;
			if (string.IsNullOrWhiteSpace(typeName))
			{
				return null;
			}
			Type type = World.Types.ParseNiceType(typeName, true);
			if (type == null)
			{
				return null;
			}
			arguments[i] = type;
		}
		try
		{
			Type constructedType = _genericType.Value.MakeGenericType(arguments);
			PropertyInfo property = constructedType.GetProperty("IsValidGenericType", BindingFlags.Static | BindingFlags.Public);
			// The property value is cast straight to bool, so only a bool property fits this
			// check.
			if (property != null && !(bool)property.GetValue(null))
			{
				return null;
			}
			return constructedType;
		}
		catch (ArgumentException)
		{
			return null;
		}
	}

	// Acts only once both drives are linked, which BuildUI does in the generic view. The create
	// button then shows red with the localized invalid-type text in italics, or cyan with the
	// type's name written with <, > and +.
	protected override void OnCommonUpdate()
	{
		if (_customGenericTypeLabel.Target != null && _customGenericTypeColor.Target != null)
		{
			Type customGenericType = GetCustomGenericType();
			// The extension check runs on top of GetCustomGenericType; OnCreateCustomType repeats
			// the same pair of checks, so a press does nothing while this label reads invalid.
			if (customGenericType != null && !customGenericType.IsValidGenericType(true))
			{
				customGenericType = null;
			}
			if (customGenericType == null)
			{
				_customGenericTypeColor.Target.Value = RadiantUI_Constants.Sub.RED;
				_customGenericTypeLabel.Target.Value = "<i>" + LocaleHelper.GetLocalized(this, "ComponentSelector.InvalidType", (string)null, (Dictionary<string, object>)null) + "</i>";
			}
			else
			{
				_customGenericTypeColor.Target.Value = RadiantUI_Constants.Sub.CYAN;
				_customGenericTypeLabel.Target.Value = customGenericType.GetNiceName("<", ">", "+");
			}
		}
	}

	public void BuildUI(string path, bool genericType = false, string group = null, bool doNotGenerateBack = false)
	{
		// A leading slash is removed: "/Assets" becomes "Assets". This lets callers build paths as
		// parent + "/" + name, even when the parent is empty.
		if (path != null && path.StartsWith("/"))
		{
			path = path.Substring(1);
		}
		// With doNotGenerateBack set, the view it opens is stored as the root. Reopening that same
		// path later without a group also hides Back, so the user cannot navigate above the
		// starting view.
		if (doNotGenerateBack)
		{
			_rootPath.Value = path;
		}
		else if (_rootPath.Value == path && group == null)
		{
			doNotGenerateBack = true;
		}
		// Old buttons, argument fields and the generic type are cleared before rebuilding. Fields
		// from an earlier view are then never read by GetCustomGenericType.
		_uiRoot.Target.DestroyChildren(false, true, false, null);
		_customGenericArguments.Clear();
		_genericType.Value = null;
		UIBuilder ui = new UIBuilder(_uiRoot.Target, null);
		RadiantUI_Constants.SetupEditorStyle(ui, true);
		ui.Style.TextAlignment = Alignment.MiddleLeft;
		ui.Style.ButtonTextAlignment = Alignment.MiddleLeft;
		ui.Style.MinHeight = 32f;
		if (genericType)
		{
			// In this branch the path is a category path joined to an assembly-qualified type
			// name, as built for generic buttons further down. The directory part becomes the Back
			// target, with backslashes turned into slashes to match the other paths. The file-name
			// part is resolved with Type.GetType.
			string backPath = PathUtility.GetDirectoryName(path).Replace('\\', '/');
			Type type = Type.GetType(PathUtility.GetFileName(path));
			_genericType.Value = type;
			if (!doNotGenerateBack)
			{
				if (group != null)
				{
					// Appending "?group" makes Back return to the group listing;
					// OnOpenCategoryPressed splits it off again.
					backPath = backPath + "?" + group;
				}
				ui.Button(Elements.Core.LocaleHelper.AsLocaleKey("ComponentSelector.Back", null, true, null), RadiantUI_Constants.BUTTON_COLOR, OnOpenCategoryPressed, backPath, 0.35f);
			}
			ui.Text(Elements.Core.LocaleHelper.AsLocaleKey("ComponentSelector.CustomGenericArguments", null, true, null), true, default(Alignment?), true, null);
			// A generic type definition's arguments are its type parameters. Each gets one text
			// field labelled with the parameter name, for example "T".
			Type[] genericArguments = type.GetGenericArguments();
			foreach (Type argumentType in genericArguments)
			{
				TextField element = ui.HorizontalElementWithLabel<TextField>(argumentType.Name, 0.05f, () => ui.TextField("", false, null, false, default(LocaleString)), 0.01f);
				if (GenericArgumentPrefiller.Target != null)
				{
					// The prefiller receives the definition and the parameter, and its result
					// becomes the field's starting text.
					element.TargetString = GenericArgumentPrefiller.Target(type, argumentType);
				}
				_customGenericArguments.Add(element);
			}
			Button button = ui.Button("", RadiantUI_Constants.BUTTON_COLOR, OnCreateCustomType, 0.35f);
			// Linking these drives to the create button's label and color switches on the
			// validation in OnCommonUpdate.
			_customGenericTypeLabel.Target = button.Label.Content;
			_customGenericTypeColor.Target = button.BaseColor;
			ui.Text(Elements.Core.LocaleHelper.AsLocaleKey("ComponentSelector.CommonGenericTypes", null, true, null), true, default(Alignment?), true, null);
			// Types offered as ready-made choices: the type from the attribute is listed first if
			// supported, then each common type that passes both checks.
			DefaultGenericInstanceAttribute customAttribute = type.GetCustomAttribute<DefaultGenericInstanceAttribute>();
			if (customAttribute != null && World.Types.IsSupported(customAttribute.Type))
			{
				makeButton(customAttribute.Type);
			}
			Type[] commonGenericTypes = WorkerInitializer.GetCommonGenericTypes(type);
			foreach (Type commonType in commonGenericTypes)
			{
				// The validity check can throw. The type is then logged and skipped, so one bad
				// type does not stop the rest of the list.
				try
				{
					if (!commonType.IsValidGenericType(true) || !World.Types.IsSupported(commonType))
					{
						continue;
					}
				}
				catch (Exception arg)
				{
					UniLog.Warning("Exception checking validity of a generic type: " + $"{commonType}" + "for " + $"{type}" + "\n" + $"{arg}");
					continue;
				}
				makeButton(commonType);
			}
		}
		else
		{
			CategoryNode<Type> categoryNode;
			// A null, empty or "/" path means the library root. An unknown path falls back to the
			// root and resets path to "", so the paths built below stay root-relative.
			if (string.IsNullOrEmpty(path) || path == "/")
			{
				categoryNode = WorkerInitializer.ComponentLibrary;
			}
			else
			{
				categoryNode = WorkerInitializer.ComponentLibrary.GetSubcategory(path);
				if (categoryNode == null)
				{
					categoryNode = WorkerInitializer.ComponentLibrary;
					path = "";
				}
			}
			if (categoryNode != WorkerInitializer.ComponentLibrary && !doNotGenerateBack)
			{
				// Without a group, Back goes to the parent category. Inside a group listing it
				// goes to the current path, which is the category that holds the group.
				ui.Button(Elements.Core.LocaleHelper.AsLocaleKey("ComponentSelector.Back", null, true, null), RadiantUI_Constants.BUTTON_COLOR, OnOpenCategoryPressed, (group == null) ? categoryNode.Parent.GetPath() : path, 0.35f);
			}
			KeyCounter<string> keyCounter = null;
			HashSet<string> hashSet = null;
			// Only the ungrouped view shows subcategory buttons and counts group members. The
			// counts cover every supported type, whether or not ComponentFilter accepts it.
			if (group == null)
			{
				foreach (CategoryNode<Type> subcategory in categoryNode.Subcategories)
				{
					if (!subcategory.IsEmpty)
					{
						// At the root, path may be null, so "Assets" yields "/Assets"; BuildUI
						// strips the leading slash on arrival.
						ui.Button(subcategory.Name + " >", RadiantUI_Constants.Sub.YELLOW, OnOpenCategoryPressed, path + "/" + subcategory.Name, 0.35f).Label.ParseRichText.Value = false;
					}
				}
				keyCounter = new KeyCounter<string>();
				hashSet = new HashSet<string>();
				foreach (Type elementType in categoryNode.Elements)
				{
					if (World.Types.IsSupported(elementType))
					{
						GroupingAttribute grouping = elementType.GetCustomAttribute<GroupingAttribute>();
						if (grouping != null)
						{
							keyCounter.Increment(grouping.GroupName);
						}
					}
				}
			}
			List<Button> buttons = Pool.BorrowList<Button>();
			foreach (Type elementType in categoryNode.Elements)
			{
				if (World.Types.IsSupported(elementType) && (ComponentFilter.Target == null || ComponentFilter.Target(elementType)))
				{
					GroupingAttribute grouping = elementType.GetCustomAttribute<GroupingAttribute>();
					// A group listing shows only types whose GroupName equals the requested group.
					if (group != null && grouping?.GroupName != group)
					{
						continue;
					}
					Button elementButton;
					// A group with more than one member collapses into one purple button; hashSet
					// skips its later members. The label is the last dot-separated part: "A.B.C"
					// shows as "C". The argument "path:A.B.C" is split by OpenGroupPressed.
					if (group == null && grouping != null && keyCounter[grouping.GroupName] > 1)
					{
						if (!hashSet.Add(grouping.GroupName))
						{
							continue;
						}
						string groupName = (grouping.GroupName.Split('.') as IEnumerable<string>)?.Last();
						elementButton = ui.Button(groupName, RadiantUI_Constants.Sub.PURPLE, OpenGroupPressed, path + ":" + grouping.GroupName, 0.35f);
						buttons.Add(elementButton);
					}
					else if (elementType.IsGenericTypeDefinition)
					{
						// Generic definitions open the argument editor; the "?group" suffix keeps
						// the group so that editor's Back returns to the same group listing.
						string value = Path.Combine(path, elementType.AssemblyQualifiedName);
						if (group != null)
						{
							value += "?" + group;
						}
						elementButton = ui.Button(elementType.GetNiceName("<", ">", "+"), RadiantUI_Constants.Sub.GREEN, OpenGenericTypesPressed, value, 0.35f);
						buttons.Add(elementButton);
					}
					else
					{
						// Concrete types carry their encoded name, which OnAddComponentPressed
						// decodes.
						elementButton = ui.Button(elementType.GetNiceName("<", ">", "+"), RadiantUI_Constants.Sub.CYAN, OnAddComponentPressed, World.Types.EncodeType(elementType), 0.35f);
					}
					// Rich text is turned off so names such as List<T> show their angle brackets
					// instead of being read as tags.
					elementButton.Label.ParseRichText.Value = false;
					buttons.Add(elementButton);
				}
			}
			// Labels are sorted with string CompareTo. Each button then gets an order offset of 10
			// + j, so the sibling order follows the sort.
			buttons.Sort((Button a, Button b) => a.LabelText.CompareTo(b.LabelText));
			for (int j = 0; j < buttons.Count; j++)
			{
				buttons[j].Slot.OrderOffset = 10 + j;
			}
		}
		// Both branches end with Cancel. Its offset of 1000000 is far above the 10 + j offsets
		// given to the sorted buttons.
		ui.Button(Elements.Core.LocaleHelper.AsLocaleKey("General.Cancel", null, true, null), RadiantUI_Constants.Sub.RED, OnCancelPressed, 0.35f).Slot.OrderOffset = 1000000L;
		void makeButton(Type type)
		{
			// Shared by the default-instance and common-type lists. It makes a cyan add button
			// like the one for concrete types.
			ui.Button(type.GetNiceName("<", ">", "+"), RadiantUI_Constants.Sub.CYAN, OnAddComponentPressed, World.Types.EncodeType(type), 0.35f).Label.ParseRichText.Value = false;
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnCancelPressed(IButton button, ButtonEventData eventData)
	{
		// Destroys the selector's whole slot, including the panel that SetupUI built.
		Slot.Destroy();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnOpenCategoryPressed(IButton button, ButtonEventData eventData, string path)
	{
		// The string is split at the first "?": "Assets/Foo?Grp" gives path "Assets/Foo" and group
		// "Grp". Without a "?", group stays null.
		int separatorIndex = path.IndexOf("?");
		string group = null;
		if (separatorIndex >= 0)
		{
			group = path.Substring(separatorIndex + 1);
			path = path.Substring(0, separatorIndex);
		}
		BuildUI(path, false, group, false);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OpenGenericTypesPressed(IButton button, ButtonEventData eventData, string pathType)
	{
		int separatorIndex = pathType.IndexOf("?");
		string group = null;
		if (separatorIndex >= 0)
		{
			group = pathType.Substring(separatorIndex + 1);
			pathType = pathType.Substring(0, separatorIndex);
		}
		BuildUI(pathType, true, group, false);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OpenGroupPressed(IButton button, ButtonEventData eventData, string pathWithGroup)
	{
		string[] parts = pathWithGroup.Split(':');
		// The group button builds "path:GroupName", so parts[0] is the category and parts[1] is
		// the group.
		BuildUI(parts[0], false, parts[1], false);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnAddComponentPressed(IButton button, ButtonEventData eventData, string typename)
	{
		Type type = World.Types.DecodeType(typename);
		// Generic definitions cannot be instantiated, so only closed or non-generic types reach
		// the handler, together with this selector.
		if (type != null && !type.IsGenericTypeDefinition)
		{
			this.ComponentSelected.Target?.Invoke(this, type);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnCreateCustomType(IButton button, ButtonEventData eventData)
	{
		Type customGenericType = GetCustomGenericType();
		if (customGenericType != null && !customGenericType.IsValidGenericType(true))
		{
			customGenericType = null;
		}
		if (customGenericType != null)
		{
			this.ComponentSelected.Target?.Invoke(this, customGenericType);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		ComponentSelected = new SyncDelegate<ComponentSelectionHandler>();
		ComponentFilter = new SyncDelegate<Predicate<Type>>();
		GenericArgumentPrefiller = new SyncDelegate<GenericArgumentPrefiller>();
		_uiRoot = new SyncRef<Slot>();
		_rootPath = new Sync<string>();
		_genericType = new SyncType();
		_customGenericTypeLabel = new FieldDrive<string>();
		_customGenericTypeColor = new FieldDrive<colorX>();
		_customGenericArguments = new SyncRefList<TextField>();
	}

	// Indexes 0 to 2 are the base members; 3 to 11 follow the field order in
	// InitializeSyncMembers. Any index outside 0 to 11 throws.
	public override ISyncMember GetSyncMember(int index)
	{
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		case 3:
			return ComponentSelected;
		case 4:
			return ComponentFilter;
		case 5:
			return GenericArgumentPrefiller;
		case 6:
			return _uiRoot;
		case 7:
			return _rootPath;
		case 8:
			return _genericType;
		case 9:
			return _customGenericTypeLabel;
		case 10:
			return _customGenericTypeColor;
		case 11:
			return _customGenericArguments;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static ComponentSelector __New()
	{
		return new ComponentSelector();
	}
}
