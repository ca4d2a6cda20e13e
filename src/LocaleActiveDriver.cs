/*
 * Drives a boolean field true when the user's primary interface locale matches LocaleCode. A
 * settings callback caches the locale code and flags a change, OnChanges recomputes the target,
 * and the subscription is dropped on dispose.
 */
using System;
using Elements.Assets;

namespace FenrefenEngine;

[Category("Localization")]
public class LocaleActiveDriver : Component
{
	public readonly FieldDrive<bool> Target;
	public readonly Sync<string> LocaleCode;
	public readonly Sync<bool> MatchMainLanguage;
	string _currentLocaleCode;

	protected override void OnAwake()
	{
		base.OnAwake();
		Settings.RegisterValueChanges<LocaleSettings>(OnLocaleChanged);
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		Settings.UnregisterValueChanges<LocaleSettings>(OnLocaleChanged);
	}
	
	protected override void OnChanges()
	{
		base.OnChanges();
		UpdateTarget();
	}
	
	void OnLocaleChanged(LocaleSettings settings)
	{
		_currentLocaleCode = settings.PrimaryInterfaceLocaleCode.Value;
		MarkChangeDirty();
	}
	
	void UpdateTarget()
	{
		if (!Target.IsLinkValid)
		{
			return;
		}
		
		
		// Both codes empty counts as a match, while exactly one empty counts as a mismatch.
		if (string.IsNullOrEmpty(_currentLocaleCode) && string.IsNullOrEmpty(LocaleCode.Value))
		{
			Target.Target.Value = true;
			return; 
		}
		
		if (string.IsNullOrEmpty(_currentLocaleCode) || string.IsNullOrEmpty(LocaleCode.Value))
		{
			Target.Target.Value = false;
			return;
		}
		
		bool isMatch;
		// The comparison ignores case, so "en-US" matches "EN-us". With MatchMainLanguage set,
		// LocaleCode is compared against the GetMainLanguage result of the current code instead.
		if (MatchMainLanguage.Value)
		{
			isMatch = string.Equals(Elements.Assets.LocaleResource.GetMainLanguage(_currentLocaleCode), LocaleCode.Value, StringComparison.OrdinalIgnoreCase);
		}
		else
		{
			isMatch = string.Equals(_currentLocaleCode, LocaleCode.Value, StringComparison.OrdinalIgnoreCase);
		}
		
		Target.Target.Value = isMatch; 
	}
}
