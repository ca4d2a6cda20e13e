/*
 * A dialog component that checks a typed directory name and passes it to a callback supplied by
 * the caller. Setup has to run first, because it stores the browser and the callback. Create
 * rejects a name that is blank, longer than 256 characters, or contains an invalid file-name or
 * path character; in each case it writes a localized red error to the text element. Otherwise it
 * calls the callback and either destroys its own slot on success or shows the callback's message.
 * Both buttons do nothing unless the browser allows the local user to interact.
 */
using Elements.Core;
using System;
using System.IO;

namespace FenrefenEngine;

[Category(new string[] { "UI/Dialogs" })]
public class BrowserCreateDirectoryDialog : Component
{
	// Returns true when the directory was created; message is read only on a false return, where
	// it is shown as the error.
	public delegate bool CreateHandler(string name, out string message);

	protected readonly SyncRef<BrowserDialog> _browser;

	protected readonly SyncDelegate<CreateHandler> _callback;

	protected readonly SyncRef<FenrefenEngine.UIX.Text> _text;

	protected readonly SyncRef<FenrefenEngine.UIX.TextField> _textField;

	public void Setup(BrowserDialog browser, CreateHandler callback)
	{
		_browser.Target = browser;
		_callback.Target = callback;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Create(IButton button, ButtonEventData eventData)
	{
		// Dialog buttons are ignored for users the browser does not allow to interact.
		if (!_browser.Target.CanInteract(base.LocalUser))
		{
			return;
		}
		string targetString = _textField.Target.TargetString;
		if (string.IsNullOrWhiteSpace(targetString))
		{
			_text.Target.Content.Value = LocaleHelper.GetLocalized(this, "CreateNew.Directory.Error.EmptyName".AsLocaleKey());
			_text.Target.Color.Value = colorX.Red;
			return;
		}
		// The limit is 256 characters, so a 257-character name is rejected here.
		if (targetString.Length > 256)
		{
			_text.Target.Content.Value = LocaleHelper.GetLocalized(this, "CreateNew.Directory.Error.LongName".AsLocaleKey());
			_text.Target.Color.Value = colorX.Red;
			return;
		}
		char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
		foreach (char value in invalidFileNameChars)
		{
			if (targetString.Contains(value))
			{
				_text.Target.Content.Value = LocaleHelper.GetLocalized(this, "CreateNew.Directory.Error.InvalidName".AsLocaleKey());
				_text.Target.Color.Value = colorX.Red;
				return;
			}
		}
		// Path characters are checked as well, and they produce the same InvalidName message as
		// file-name characters.
		char[] invalidPathChars = Path.GetInvalidPathChars();
		foreach (char invalidChar in invalidPathChars)
		{
			if (targetString.Contains(invalidChar))
			{
				_text.Target.Content.Value = LocaleHelper.GetLocalized(this, "CreateNew.Directory.Error.InvalidName".AsLocaleKey());
				_text.Target.Color.Value = colorX.Red;
				return;
			}
		}
		// The callback is reached only after every check above has passed.
		if (_callback.Target(targetString, out var message))
		{
			base.Slot.Destroy();
		}
		else
		{
			_text.Target.Content.Value = message;
			_text.Target.Color.Value = colorX.Red;
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Cancel(IButton button, ButtonEventData eventData)
	{
		if (_browser.Target.CanInteract(base.LocalUser))
		{
			base.Slot.Destroy();
		}
	}
}
