/*
 * Checks the legacy UI widgets and a few small components in plain test worlds. Each test attaches
 * a component and feeds it input by direct calls: typing through a text editor, touch events on a
 * relay, or writes to its fields. It then updates the world so the component can redraw. The Touch
 * helper builds the touch events that the numeric control's buttons receive; the other tests read
 * back text, positions or counts.
 */
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using Xunit;

namespace FenrefenEngine.Tests;

public class LegacyUITests
{
	/// <summary>
	/// Each call adds a new pointer slot with a relay touch source. It returns a remote touch at
	/// the origin pointing forward, with the given touch state; the hover state is always Stay.
	/// </summary>
	private static TouchEventInfo Touch(World world, EventState touch)
	{
		TouchSource source = world.AddSlot("Pointer").AttachComponent<RelayTouchSource>();
		float3 point = float3.Zero;
		float3 direction = float3.Forward;
		return new TouchEventInfo(EventState.Stay, touch, in point, in point, in direction, TouchType.Remote, source);
	}

	[Fact]
	public void TextFieldJob_TypingEditsTheTextAndTheHintShowsOnlyWhileEmpty()
	{
		World world = TestEngine.NewWorld();
		LegacyTextField field = world.AddSlot("Field").AttachComponent<LegacyTextField>();
		field.TotalWidth = 0.4f;
		field.HintText = "Name";
		world.Update();
		TextRenderer hint = field.Slot.GetComponentsInChildren<TextRenderer>((TextRenderer t) => t.Text.Value == "Name")[0];
		Assert.True(hint.EnabledField.Value);
		// The collider spans the field's TotalWidth.
		Assert.Equal(0.4f, field.Slot.GetComponent<BoxCollider>().Size.Value.x, 4);
		// The field's editor writes into its text renderer through IText.
		TextEditor editor = field.Slot.GetComponent<TextEditor>();
		editor.Focus(world.LocalUser);
		editor.Type("hi");
		editor.Defocus(world.LocalUser);
		Assert.Equal("hi", field.Text);
		world.Update();
		// The hint hides once the field holds text, after the next update.
		Assert.False(hint.EnabledField.Value);
	}

	[Fact]
	public void NumericUpDownJob_PlusStepsOncePerTouchAndStopsAtMax()
	{
		World world = TestEngine.NewWorld();
		LegacyNumericUpDown number = world.AddSlot("Number").AttachComponent<LegacyNumericUpDown>();
		number.MinValue = 0f;
		number.MaxValue = 1f;
		number.IncrementValue = 0.4f;
		number.Value = 0.5f;
		// The relay on the Right child acts as the plus button.
		TouchEventRelay plus = number.Slot.FindChild("Right").GetComponent<TouchEventRelay>();
		// Begin steps once: 0.5 + 0.4 = 0.9.
		plus.OnTouch(Touch(world, EventState.Begin));
		Assert.Equal(0.9f, number.Value, 4);
		// A held touch does not repeat the step.
		plus.OnTouch(Touch(world, EventState.Stay));
		Assert.Equal(0.9f, number.Value, 4);
		// A second Begin would give 1.3, which is clamped to MaxValue, 1.
		plus.OnTouch(Touch(world, EventState.Begin));
		Assert.Equal(1f, number.Value);
		world.Update();
		// The label shows the value with two decimals.
		Assert.Equal("1.00", number.Slot.FindChild("Text").GetComponent<TextRenderer>().Text.Value);
	}

	[Fact]
	public void ChoiceBarJob_ItemsSplitTheWidthAroundTheCenter()
	{
		World world = TestEngine.NewWorld();
		LegacyHorizontalChoiceBar bar = world.AddSlot("Bar").AttachComponent<LegacyHorizontalChoiceBar>();
		// With width 0.9, no spacing and three items, each item is 0.3 wide. The bar runs from
		// -0.45 to 0.45, so the centres fall at -0.3, 0 and 0.3.
		bar.Width.Value = 0.9f;
		bar.Spacing.Value = 0f;
		for (int i = 0; i < 3; i++)
		{
			bar.AddItem();
		}
		for (int i = 0; i < 4; i++)
		{
			world.Update();
		}
		Assert.Equal(-0.3f, bar.GetItem(0)._slot.Target.LocalPosition.x, 4);
		Assert.Equal(0f, bar.GetItem(1)._slot.Target.LocalPosition.x, 4);
		Assert.Equal(0.3f, bar.GetItem(2)._slot.Target.LocalPosition.x, 4);
	}

	[Fact]
	public void UpdatesResumesTheTaskThatManyUpdatesLater()
	{
		World world = TestEngine.NewWorld();
		int update = 0;
		int oneDone = -1;
		int fiveDone = -1;
		// Each task records the update counter at the moment it resumes, because the closure sees
		// the loop's current value.
		world.RootSlot.StartTask(async delegate
		{
			await new Updates(1);
			oneDone = update;
		});
		world.RootSlot.StartTask(async delegate
		{
			await new Updates(5);
			fiveDone = update;
		});
		for (update = 0; update < 10; update++)
		{
			world.Update();
		}
		Assert.True(oneDone >= 0);
		// Whichever update the one-step wait resumes on, the five-step wait resumes four updates
		// after it.
		Assert.Equal(4, fiveDone - oneDone);
	}

	[Fact]
	public void LightWizardScalesOnlyTheLightsUnderItsRoot()
	{
		World world = TestEngine.NewWorld();
		Slot root = world.AddSlot("Lights");
		Light a = root.AddSlot("A").AttachComponent<Light>();
		root.AddSlot("B").AttachComponent<Light>();
		Light other = world.AddSlot("Other").AttachComponent<Light>();
		WorldLightSourcesWizard wizard = world.AddSlot("Wizard").AttachComponent<WorldLightSourcesWizard>();
		wizard.Root.Target = root;
		wizard.IntensityMultiplier.Value = 2f;
		// ScaleLights returns how many lights it changed: A and B under the root, but not Other.
		Assert.Equal(2, wizard.ScaleLights());
		// Intensity starts at 1, as Other shows, and doubles.
		Assert.Equal(2f, a.Intensity.Value);
		Assert.Equal(1f, other.Intensity.Value);
	}

	[Fact]
	public void TwitchChatJob_WithNoInterfaceTheChannelFieldSaysSo()
	{
		World world = TestEngine.NewWorld();
		TwitchChatDialog chat = world.AddSlot("Chat").AttachComponent<TwitchChatDialog>();
		world.Update();
		world.Update();
		// An exception in its updates would deactivate the panel's slot.
		Assert.True(chat.Slot.IsActive);
		// Private members are reached through their sync member names.
		TextField channel = ((SyncRef<TextField>)chat.GetSyncMember("_channelName")).Target;
		// Without an interface, the channel field shows a notice, its editor is disabled and the
		// viewer count reads 0.
		Assert.Equal("<i>No Twitch interface...</i>", channel.TargetString);
		Assert.False(channel.Editor.Target.Enabled);
		Assert.Equal("0", ((SyncRef<Text>)chat.GetSyncMember("_viewerCount")).Target.Content.Value);
	}
}
