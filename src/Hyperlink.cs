/*
 * Opens a confirmation dialog in the userspace world for an http or https URL. It is triggered by
 * the start of a remote touch, a button press, or a direct call to Open. Open filters the URL and
 * records it in _lastOpened, so that repeat triggers within five seconds are ignored while
 * OpenOnce is set. It then schedules the dialog's creation on the userspace world.
 * AttachForWikiPage builds a link from the platform wiki base, an optional WikiPrefixAttribute and
 * the type's bare name.
 */
using System;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility")]
public class Hyperlink : Component, ITouchable, IButtonPressReceiver
{
	public readonly Sync<Uri> URL;

	public readonly Sync<bool> OpenOnce;

	public readonly Sync<string> Reason;

	/// <summary>
	/// Last URL accepted by Open. A timer clears it five seconds later, and it is only compared
	/// against URL while OpenOnce is true.
	/// </summary>
	private Uri _lastOpened;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Duplicate suppression is on by default for every new instance.
		OpenOnce.Value = true;
	}

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => false;

	public bool CanTouchInteract(TouchSource source)
	{
		return true;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		// Only the beginning of a remote touch opens the link; later touch states and other touch
		// types are ignored.
		if (eventInfo.touch != EventState.Begin || eventInfo.type != TouchType.Remote)
		{
			return;
		}
		Open();
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		Open();
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}

	[SyncMethod(typeof(Func<bool>), new string[] { })]
	public bool Open()
	{
		Uri value = URL.Value;
		if (value == null)
		{
			return false;
		}
		if (value.Scheme != "http" && value.Scheme != "https")
		{
			return false;
		}
		// With OpenOnce set, a second call with an equal Uri before the five-second reset returns
		// false and shows no dialog.
		if (OpenOnce.Value && value == _lastOpened)
		{
			return false;
		}
		_lastOpened = value;
		// The lambda captures the local value, so the dialog uses the URL read at call time even
		// if URL changes before it runs.
		Userspace.UserspaceWorld.RunSynchronously(delegate
		{
			Slot slot = Userspace.UserspaceWorld.AddSlot("Hyperlink");
			SlotPositioning.PositionInFrontOfUser(slot, float3.Backward, null, 0.7f);
			slot.AttachComponent<HyperlinkOpenDialog>().Setup(value, Reason.Value);
		});
		// Re-enables opening the same URL after five seconds, whatever OpenOnce is.
		RunInSeconds(5f, delegate
		{
			_lastOpened = null;
		});
		return true;
	}

	public static Hyperlink AttachForWikiPage(Slot slot, Type type)
	{
		// A type without the attribute gets an empty prefix. For example, prefix "Comp/" and bare
		// name "Foo" yield Wiki + "/Comp/Foo".
		string prefix = type.GetCustomAttribute<WikiPrefixAttribute>(inherit: true)?.Prefix ?? "";
		Uri url = new Uri(slot.Engine.PlatformProfile.Wiki + "/" + prefix + type.GetBareName());
		Hyperlink component = slot.AttachComponent<Hyperlink>();
		component.URL.Value = url;
		return component;
	}
}
