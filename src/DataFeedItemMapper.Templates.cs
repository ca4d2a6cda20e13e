/*
 * Builds a default set of UI templates for feed items and maps each item type to its template. One
 * UIBuilder makes every template under an inactive Templates slot, and the helpers keep its
 * nesting balanced. BuildRow leaves the builder two levels deep in a row's right part and EndRow
 * climbs back, so each template ends where the next one begins.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public partial class DataFeedItemMapper
{
	public const float TEMPLATE_HEIGHT = 32f;

	/// <summary>
	/// Builds the default templates under this slot (inactive, so they only show once copied) and
	/// maps the item types to them: groups, actions, toggles, fields of the plain value types and
	/// sliders, with a named row for every other item last.
	/// </summary>
	public void SetupTemplate()
	{
		Slot templates = Slot.AddSlot("Templates");
		templates.ActiveSelf = false;
		UIBuilder ui = new UIBuilder(templates);
		RadiantUI_Constants.SetupBaseStyle(ui);
		ui.Style.MinHeight = TEMPLATE_HEIGHT;

		AddMapping(typeof(DataFeedGroup), BuildGroup(ui));
		AddMapping(typeof(DataFeedAction), BuildAction(ui));
		AddMapping(typeof(DataFeedToggle), BuildToggle(ui));
		AddValueField<string>(ui);
		AddValueField<int>(ui);
		AddValueField<float>(ui);
		AddValueField<double>(ui);
		AddMapping(typeof(DataFeedSlider<float>), BuildSlider(ui));
		AddMapping(typeof(DataFeedItem), BuildRow<FeedItemInterface>(ui, "Item"));
	}

	private void AddMapping(Type itemType, FeedItemInterface template)
	{
		// Each call appends a new mapping, so adding the same type twice gives two entries.
		ItemMapping mapping = Mappings.Add();
		mapping.MatchingType.Value = itemType;
		mapping.Template.Target = template;
	}

	/// <summary>
	/// A row with the item's name on the left; the builder is left nested in the row's right part.
	/// </summary>
	private static I BuildRow<I>(UIBuilder ui, string name) where I : FeedItemInterface, new()
	{
		// Next adds the row and Nest enters it, so the component and the split attach to the row
		// itself.
		ui.Next(name);
		ui.Nest();
		I item = ui.Root.AttachComponent<I>();
		// The row is split at half its width into a label part and a content part.
		ui.SplitHorizontally(0.5f, out RectTransform label, out RectTransform content, 0.02f);
		ui.NestInto(label);
		// The text starts empty, and the item's ItemName points at its content.
		item.ItemName.Target = ui.Text("", bestFit: true, Alignment.MiddleLeft).Content;
		ui.NestOut();
		ui.NestInto(content);
		return item;
	}

	/// <summary>
	/// Leaves the content part and then the row, undoing BuildRow's NestInto and Nest.
	/// </summary>
	private static void EndRow(UIBuilder ui)
	{
		ui.NestOut();
		ui.NestOut();
	}

	private static FeedItemInterface BuildGroup(UIBuilder ui)
	{
		ui.Next("Group");
		ui.Nest();
		FeedGroupInterface group = ui.Root.AttachComponent<FeedGroupInterface>();
		ui.VerticalLayout(4f);
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		// The name sits above ChildContainer, the layout that holds the group's children.
		group.ItemName.Target = ui.Text("", bestFit: true, Alignment.MiddleLeft).Content;
		group.ChildContainer.Target = ui.VerticalLayout(4f).Slot;
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		// These three steps out undo the Nest and both vertical layouts, returning to the
		// Templates level.
		ui.NestOut();
		ui.NestOut();
		ui.NestOut();
		return group;
	}

	private static FeedItemInterface BuildAction(UIBuilder ui)
	{
		ui.Next("Action");
		ui.Nest();
		FeedActionInterface action = ui.Root.AttachComponent<FeedActionInterface>();
		// The button's label carries the name, and its press goes to the action target through
		// ButtonActionTrigger.
		Button button = ui.Button("");
		action.ItemName.Target = button.Label.Content;
		action.Action.Target = button.Slot.AttachComponent<ButtonActionTrigger>().OnPressed;
		ui.NestOut();
		return action;
	}

	private static FeedItemInterface BuildToggle(UIBuilder ui)
	{
		FeedToggleInterface toggle = BuildRow<FeedToggleInterface>(ui, "Toggle");
		toggle.Value.Target = ui.Checkbox().State;
		EndRow(ui);
		return toggle;
	}

	private void AddValueField<T>(UIBuilder ui)
	{
		FeedValueFieldInterface<T> field = BuildRow<FeedValueFieldInterface<T>>(ui, "ValueField<" + typeof(T).Name + ">");
		// A ValueField on the row holds the value. The interface's Value points at it, and the
		// editor below edits it.
		ValueField<T> value = ui.Root.AttachComponent<ValueField<T>>();
		field.Value.Target = value.Value;
		ui.PrimitiveMemberEditor(value.Value);
		EndRow(ui);
		// String, int, float and double each get their own row and a mapping to DataFeedValueField
		// of that type.
		AddMapping(typeof(DataFeedValueField<T>), field);
	}

	private static FeedItemInterface BuildSlider(UIBuilder ui)
	{
		FeedSliderInterface<float> slider = BuildRow<FeedSliderInterface<float>>(ui, "Slider");
		// The slider's height equals the template height.
		slider.Value.Target = ui.Slider(TEMPLATE_HEIGHT).Value;
		EndRow(ui);
		return slider;
	}
}
