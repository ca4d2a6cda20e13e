/*
 * Tests the UIX canvas by building small canvases with UIBuilder in a fresh test world and
 * checking the results. The canvas lays out in the background, so each test runs world updates
 * through RunUntil until committed rects appear. It then checks computed rects and graphics, or
 * feeds touch and edit events straight into the canvas and watches the components' state. Touch
 * tests always wait for the layout before sending events, so the elements sit where the hard-coded
 * canvas points expect them.
 */
using System;
using System.Threading;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using Xunit;

namespace FenrefenEngine.Tests;

public class UIXTests
{
	/// <summary>
	/// A 200 x 100 canvas with a vertical layout (padding 10, top aligned) holding a text and a
	/// button of 30 units each.
	/// </summary>
	private static (World world, Canvas canvas, Text text, Button button) BuildPanel()
	{
		World world = TestEngine.NewWorld();
		Slot root = world.AddSlot("UI");
		UIBuilder ui = new UIBuilder(root, 200f, 100f, 1f);
		ui.VerticalLayout(0f, 10f, Alignment.TopLeft, forceExpandWidth: true, forceExpandHeight: false);
		// The style values set here apply to the Text and Button created after them, so both rows
		// are 30 high.
		ui.Style.MinHeight = 30f;
		ui.Style.PreferredHeight = 30f;
		Text text = ui.Text("Label", bestFit: false);
		Button button = ui.Button("Press");
		return (world, ui.Canvas, text, button);
	}

	/// <summary>
	/// Runs world updates until the condition holds; the canvas computes in the background and
	/// submits on a later update.
	/// </summary>
	private static void RunUntil(World world, Func<bool> condition)
	{
		// The loop stops at 400 updates of about 2 ms sleep each. The final assert turns a layout
		// that never commits into a test failure rather than a hang.
		for (int i = 0; i < 400 && !condition(); i++)
		{
			world.Update();
			// The sleep gives the background layout computation time to finish before the next
			// update submits it.
			Thread.Sleep(2);
		}
		Assert.True(condition());
	}

	/// <summary>
	/// Builds a remote touch aimed along float3.Forward, passing the same point for both position
	/// arguments.
	/// </summary>
	private static TouchEventInfo Touch(TouchSource source, EventState hover, EventState touch, in float3 point)
	{
		float3 direction = float3.Forward;
		return new TouchEventInfo(hover, touch, in point, in point, in direction, TouchType.Remote, source);
	}

	[Fact]
	public void LayoutJob_CanvasComputesRectsAndGraphics()
	{
		var (world, canvas, text, button) = BuildPanel();
		RunUntil(world, () => button.RectTransform.LocalCommitedRect.height > 0f);
		// Rects are y-up, measured from the canvas bottom. The text spans y 60 to 90, its top 10
		// below the 100 high canvas because of the padding. The button spans 30 to 60, right under
		// the text because the spacing is 0. Both are 180 wide, which is 200 less the padding on
		// each side, since forceExpandWidth stretches them.
		Assert.Equal(new Rect(10f, 60f, 180f, 30f), text.RectTransform.LocalComputeRect);
		Assert.Equal(new Rect(10f, 30f, 180f, 30f), button.RectTransform.LocalComputeRect);
		// The root rect always covers the whole 200 x 100 canvas.
		Assert.Equal(new Rect(0f, 0f, 200f, 100f), canvas.RootRect.LocalComputeRect);
		// The button's background image is drawn into the canvas mesh.
		Assert.True(canvas.LastRendererCount > 0);
	}

	[Fact]
	public void PressJob_TouchOnButtonRaisesItsEvents()
	{
		var (world, canvas, _, button) = BuildPanel();
		RunUntil(world, () => button.RectTransform.LocalCommitedRect.height > 0f);
		int pressed = 0;
		int released = 0;
		button.LocalPressed += (IButton b, ButtonEventData e) => pressed++;
		button.LocalReleased += (IButton b, ButtonEventData e) => released++;
		TouchSource source = world.AddSlot("Pointer").AttachComponent<RelayTouchSource>();
		// The button's centre is (100, 45) in the root's space, which the root's chunk moves by
		// (-100, -50) on the canvas.
		float3 point = new float3(0f, -5f, 0f);
		// Begin for both hover and touch presses the button; the true result means the canvas
		// handled the event.
		Assert.True(canvas.ProcessTouchEvent(Touch(source, EventState.Begin, EventState.Begin, in point)));
		Assert.Equal(1, pressed);
		Assert.True(button.IsPressed.Value);
		// Ending the touch while still hovering releases the button without leaving it.
		canvas.ProcessTouchEvent(Touch(source, EventState.Stay, EventState.End, in point));
		Assert.Equal(1, released);
		Assert.False(button.IsPressed.Value);
		// Only the hover End clears IsHovering, after press and release have already run.
		canvas.ProcessTouchEvent(Touch(source, EventState.End, EventState.None, in point));
		Assert.False(button.IsHovering.Value);
	}

	[Fact]
	public void TouchOutsideEveryElementIsNotHandled()
	{
		var (world, canvas, _, button) = BuildPanel();
		RunUntil(world, () => button.RectTransform.LocalCommitedRect.height > 0f);
		int pressed = 0;
		button.LocalPressed += (IButton b, ButtonEventData e) => pressed++;
		TouchSource source = world.AddSlot("Pointer").AttachComponent<RelayTouchSource>();
		// With the root's (-100, -50) chunk offset, this point is (100, 90) in root space. That is
		// the text's top edge, where the padding band begins, and the canvas reports it as
		// unhandled.
		float3 point = new float3(0f, 40f, 0f);
		Assert.False(canvas.ProcessTouchEvent(Touch(source, EventState.Begin, EventState.Begin, in point)));
		Assert.Equal(0, pressed);
	}

	[Fact]
	public void TextFieldJob_EditTypesAtCaretAndFinishesOnReturn()
	{
		World world = TestEngine.NewWorld();
		UIBuilder ui = new UIBuilder(world.AddSlot("UI"), 200f, 100f, 1f);
		TextField field = ui.TextField("ab");
		TextEditor editor = field.Editor.Target;
		editor.Focus(world.LocalUser);
		Assert.True(editor.IsEditing);
		// Focusing puts the caret after the last character, index 2 of "ab".
		Assert.Equal(2, field.Text.CaretPosition.Value);
		// "\b" acts as a backspace here: c is typed and then removed, and d follows, giving "abd".
		editor.Type("c\bd");
		Assert.Equal("abd", field.TargetString);
		editor.SelectAll();
		// Typing with everything selected replaces the selection.
		editor.Type("x");
		Assert.Equal("x", field.TargetString);
		editor.Defocus(world.LocalUser);
		Assert.False(editor.IsEditing);
		// After defocus, the caret position is -1, the value used when no caret is shown.
		Assert.Equal(-1, field.Text.CaretPosition.Value);
	}

	[Fact]
	public void LayoutElementOfHigherPriorityDecidesTheMetric()
	{
		World world = TestEngine.NewWorld();
		UIBuilder ui = new UIBuilder(world.AddSlot("UI"), 200f, 100f, 1f);
		// forceExpandHeight makes both images 100 high. With forceExpandWidth false, each image
		// keeps the width its layout metrics decide.
		ui.HorizontalLayout(0f, 0f, Alignment.TopLeft, forceExpandWidth: false, forceExpandHeight: true);
		ui.Style.MinWidth = 50f;
		ui.Style.PreferredWidth = 50f;
		Image first = ui.Image(colorX.White);
		// Setting -1 clears the min and preferred width for the second image, so only its flexible
		// width of 1 counts.
		ui.Style.MinWidth = -1f;
		ui.Style.PreferredWidth = -1f;
		ui.Style.FlexibleWidth = 1f;
		Image second = ui.Image(colorX.White);
		// The helper component mirrors the target's compute rect into a field that the test can
		// poll.
		RectTransformComputedProperties computed = second.Slot.AttachComponent<RectTransformComputedProperties>();
		computed.Rect.Target = second.RectTransform;
		RunUntil(world, () => computed.LocalComputeRect.Value.width > 0f);
		Assert.Equal(50f, first.RectTransform.LocalComputeRect.width);
		// The flexible element takes what is left; the debug component shows its rect.
		Assert.Equal(new Rect(50f, 0f, 150f, 100f), computed.LocalComputeRect.Value);
	}

	[Fact]
	public void HorizontalLayoutSpacingChangeResizesItInItsParent()
	{
		World world = TestEngine.NewWorld();
		UIBuilder ui = new UIBuilder(world.AddSlot("UI"), 200f, 100f, 1f);
		ui.HorizontalLayout(0f, 0f, Alignment.TopLeft, forceExpandWidth: false, forceExpandHeight: true);
		// The inner layout is created before the width style is set, so only the two images get
		// the 50 width.
		HorizontalLayout inner = ui.HorizontalLayout(0f, 0f, Alignment.TopLeft, forceExpandWidth: false, forceExpandHeight: true);
		ui.Style.MinWidth = 50f;
		ui.Style.PreferredWidth = 50f;
		ui.Image(colorX.White);
		ui.Image(colorX.White);
		// The outer layout does not force width, so the inner layout takes its preferred width: 50
		// + 50 = 100.
		RunUntil(world, () => inner.RectTransform.LocalComputeRect.width == 100f);
		inner.Spacing.Value = 20f;
		// One gap of 20 between the two images makes 120, and the parent resizes the inner layout
		// to match.
		RunUntil(world, () => inner.RectTransform.LocalComputeRect.width == 120f);
	}

	[Fact]
	public void PressJob_TouchOnCheckboxAndRadioChangesTheirValues()
	{
		World world = TestEngine.NewWorld();
		UIBuilder ui = new UIBuilder(world.AddSlot("UI"), 200f, 100f, 1f);
		ui.VerticalLayout(0f, 10f, Alignment.TopLeft, forceExpandWidth: true, forceExpandHeight: false);
		ui.Style.MinHeight = 30f;
		ui.Style.PreferredHeight = 30f;
		Checkbox checkbox = ui.Checkbox("Check");
		// The radio writes its value into this field's Value when selected.
		ValueField<int> choice = world.AddSlot("Choice").AttachComponent<ValueField<int>>();
		ValueRadio<int> radio = ui.ValueRadio("Two", choice.Value, 2);
		RunUntil(world, () => radio.Slot.GetComponent<RectTransform>().LocalCommitedRect.height > 0f);
		TouchSource source = world.AddSlot("Pointer").AttachComponent<RelayTouchSource>();
		// The rows' centres are (100, 75) and (100, 45), (0, 25) and (0, -5) on the canvas.
		float3 onCheckbox = new float3(0f, 25f, 0f);
		float3 onRadio = new float3(0f, -5f, 0f);
		// A Begin/Begin event followed by End/End is one full tap: press, then release.
		ui.Canvas.ProcessTouchEvent(Touch(source, EventState.Begin, EventState.Begin, in onCheckbox));
		ui.Canvas.ProcessTouchEvent(Touch(source, EventState.End, EventState.End, in onCheckbox));
		Assert.True(checkbox.IsChecked);
		Assert.False(radio.IsSelected);
		ui.Canvas.ProcessTouchEvent(Touch(source, EventState.Begin, EventState.Begin, in onRadio));
		ui.Canvas.ProcessTouchEvent(Touch(source, EventState.End, EventState.End, in onRadio));
		Assert.Equal(2, choice.Value.Value);
		Assert.True(radio.IsSelected);
		// Selecting the radio leaves the checkbox checked.
		Assert.True(checkbox.IsChecked);
	}

	[Fact]
	public void ScrollJob_DragMovesTheContentOverItsExcess()
	{
		World world = TestEngine.NewWorld();
		UIBuilder ui = new UIBuilder(world.AddSlot("UI"), 200f, 100f, 1f);
		ScrollRect scroll = ui.ScrollArea();
		ui.VerticalLayout(0f, 0f, Alignment.TopLeft, forceExpandWidth: true, forceExpandHeight: false);
		// Fitting the height to the preferred size makes the content 10 x 30 = 300 high, taller
		// than the 100 viewport.
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		ui.Style.MinHeight = 30f;
		ui.Style.PreferredHeight = 30f;
		for (int i = 0; i < 10; i++)
		{
			ui.Image(colorX.White);
		}
		RunUntil(world, () => scroll.RectTransform.LocalCommitedRect.height > 0f);
		// 300 of content in a viewport of 100: 200 to scroll over, the top shown first.
		Assert.Equal(300f, scroll.RectTransform.LocalComputeRect.height);
		Assert.Equal(-200f, scroll.RectTransform.GraphicsChunk.ComittedOffset.y);
		TouchSource source = world.AddSlot("Pointer").AttachComponent<RelayTouchSource>();
		float3 start = float3.Zero;
		// Dragging 50 up out of 200 of excess gives a normalized y of 50 / 200 = 0.25. The
		// committed offset then moves from -200 to -150.
		float3 moved = new float3(0f, 50f, 0f);
		Assert.True(ui.Canvas.ProcessTouchEvent(Touch(source, EventState.Begin, EventState.Begin, in start)));
		ui.Canvas.ProcessTouchEvent(Touch(source, EventState.Stay, EventState.Stay, in moved));
		Assert.Equal(new float2(0f, 0.25f), scroll.NormalizedPosition.Value);
		RunUntil(world, () => scroll.RectTransform.GraphicsChunk.ComittedOffset.y == -150f);
	}

	[Fact]
	public void ArcLayoutSplitsTheRingIntoSegmentsCenteredOnTheirGaps()
	{
		World world = TestEngine.NewWorld();
		UIBuilder ui = new UIBuilder(world.AddSlot("UI"), 200f, 200f, 1f);
		// ProportionalSize is turned off, so every item gets the same arc.
		ui.Root.AttachComponent<ArcLayout>().ProportionalSize.Value = false;
		OutlinedArc[] arcs = new OutlinedArc[4];
		for (int i = 0; i < 4; i++)
		{
			arcs[i] = ui.Next("Arc").AttachComponent<OutlinedArc>();
		}
		RunUntil(world, () => arcs[3].RectTransform.LocalCommitedRect.width > 0f);
		// 360 degrees less a 2 degree gap per item: 88 each, starting half a gap in.
		float degree = MathF.PI / 180f;
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(88f * degree, arcs[i].ComputeArc, 4);
			// For example, i = 2 gives a start of 1 + 180 = 181 degrees, in radians, compared to 4
			// decimal places.
			Assert.Equal((1f + 90f * i) * degree, arcs[i].ComputeOffset, 4);
			// Each arc's rect is the whole 200 x 200 canvas; only its angles differ.
			Assert.Equal(new Rect(0f, 0f, 200f, 200f), arcs[i].RectTransform.LocalComputeRect);
		}
	}
}
