/*
 * Holds one selectable option: a label, a value, an optional icon, and an optional enabled color.
 */
using FenrefenEngine.UIX;
using Elements.Core;
using System;

namespace FenrefenEngine;

public struct ValueSetOption<T> {
	public LocaleString label;
	public T value;
	public Uri icon;
	public colorX? enabledColor;

	public ValueSetOption(in LocaleString label, T value, Uri icon = null, colorX? enabledColor = null) {
		this.label = label;
		this.value = value;
		this.icon = icon;
		this.enabledColor = enabledColor;
	}
}
