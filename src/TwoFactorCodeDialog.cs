using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Asks for the code of the account's second factor, in the modal overlay it is attached to. Its
/// Task gives the code entered once Confirm is pressed, or null when the dialog is cancelled or
/// closed another way; the overlay closes either way.
/// </summary>
[Category(new string[] { "UI/Dialogs" })]
public class TwoFactorCodeDialog : Component
{
	protected readonly SyncRef<TextField> _code;

	private readonly TaskCompletionSource<string> _result = new TaskCompletionSource<string>();

	public Task<string> Task => _result.Task;

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = new UIBuilder(Slot);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		List<RectTransform> rows = ui.SplitVertically(1f, 1f, 1f);
		foreach (RectTransform row in rows)
		{
			row.AddFixedPadding(8f);
		}
		ui.ForceNext = rows[0];
		ui.Text("Login.TwoFactorCode".AsLocaleKey());
		ui.ForceNext = rows[1];
		_code.Target = ui.TextField();
		ui.NestInto(rows[2]);
		ui.HorizontalLayout(8f);
		ui.Button("General.Confirm".AsLocaleKey(), Confirm);
		ui.Button("General.Cancel".AsLocaleKey(), Cancel);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Confirm(IButton button, ButtonEventData eventData)
	{
		_result.TrySetResult(_code.Target?.TargetString);
		Slot.CloseModalOverlay();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Cancel(IButton button, ButtonEventData eventData)
	{
		_result.TrySetResult(null);
		Slot.CloseModalOverlay();
	}

	protected override void OnDispose()
	{
		_result.TrySetResult(null);
		base.OnDispose();
	}
}
