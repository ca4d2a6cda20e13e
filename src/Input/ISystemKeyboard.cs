/*
 * Disposable interface that shows a keyboard with starting text, a keyboard type and optional
 * settings, and hides it again.
 */
using System;
using FenrefenEngine;

namespace FenrefenEngine.Input
{
	public interface ISystemKeyboard : IDisposable
	{
		void ShowKeyboard(string text, KeyboardType keyboardType, bool autocorrection = true, bool multiline = false, bool secure = false, string textPlaceholder = "", int characterLimit = -1);

		void HideKeyboard();
	}
}
