using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The dash's contacts screen: the signed-in user's contacts, one button each, the pressed one
/// selected.
/// </summary>
[Category(new string[] { "Userspace" })]
[GloballyRegistered]
public class ContactsDialog : Component
{
	/// <summary>
	/// Set while a voice message is recorded, so the user's voice is kept out of the world.
	/// </summary>
	public static bool RecordingVoiceMessage { get; private set; }

	protected readonly SyncRef<Slot> _listRoot;

	public Contact SelectedContact { get; private set; }

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = new UIBuilder(Slot);
		RadiantUI_Constants.SetupBaseStyle(ui);
		ui.ScrollArea();
		_listRoot.Target = ui.VerticalLayout(4f).Slot;
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
	}

	/// <summary>
	/// Selects the signed-in user's contact with the user id (none when it is not a contact).
	/// </summary>
	public void SelectContact(string userId)
	{
		SelectedContact = Cloud?.Contacts.GetContact(userId);
	}

	protected override void OnStart()
	{
		base.OnStart();
		if (Cloud != null)
		{
			Cloud.Contacts.ContactAdded += OnContactsChanged;
			Cloud.Contacts.ContactStatusChanged += OnContactsChanged;
		}
		BuildList();
	}

	protected override void OnDispose()
	{
		if (Cloud != null)
		{
			Cloud.Contacts.ContactAdded -= OnContactsChanged;
			Cloud.Contacts.ContactStatusChanged -= OnContactsChanged;
		}
		base.OnDispose();
	}

	private void OnContactsChanged(ContactData data)
	{
		RunSynchronously(BuildList);
	}

	private void BuildList()
	{
		Slot root = _listRoot.Target;
		if (root == null || Cloud == null)
		{
			return;
		}
		root.DestroyChildren();
		List<Contact> contacts = new List<Contact>();
		Cloud.Contacts.FindContact(delegate(Contact c)
		{
			contacts.Add(c);
			return false;
		});
		UIBuilder ui = new UIBuilder(root);
		RadiantUI_Constants.SetupBaseStyle(ui);
		ui.Style.MinHeight = 32f;
		foreach (Contact contact in contacts)
		{
			Contact c = contact;
			ui.Button(contact.ContactUsername ?? contact.ContactUserId, (IButton b, ButtonEventData e) => SelectedContact = c);
		}
		if (SelectedContact != null && !contacts.Exists(c => c.ContactUserId == SelectedContact.ContactUserId))
		{
			SelectedContact = null;
		}
	}
}
