/*
 * Static helpers for dynamic variables: they parse "space/variable" paths, validate names, find
 * the space above a slot, write a variable by path and create variable components. FindSpace with
 * no name takes the nearest parent space that allows non-direct binding; otherwise it matches the
 * space by name.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

public static class DynamicVariableHelper
{
	public static DynamicVariableWriteResult WriteDynamicVariable<T>(this Slot slot, string path, T value)
	{
		ParsePath(path, out var spaceName, out var variableName);
		if (string.IsNullOrEmpty(variableName))
		{
			// Blank or invalid variable parts end up here, e.g. "Space/" yields an empty name.
			return DynamicVariableWriteResult.Failed;
		}
		DynamicVariableSpace dynamicVariableSpace = slot.FindSpace(spaceName);
		if (dynamicVariableSpace == null)
		{
			return DynamicVariableWriteResult.NotFound;
		}
		return dynamicVariableSpace.TryWriteValue(variableName, value);
	}

	public static bool IsValidName(string name)
	{
		// Blank names count as valid; ProcessName later trims them to empty.
		if (string.IsNullOrWhiteSpace(name))
		{
			return true;
		}
		for (int i = 0; i < name.Length; i++)
		{
			char c = name[i];
			// The characters '_', '-', space and '.' are allowed; any other symbol, punctuation or
			// whitespace rejects the name, e.g. "x!y" fails on '!'.
			if (c == '_' || c == '-' || c == ' ' || c == '.')
			{
				continue;
			}
			if (char.IsSymbol(c) || char.IsPunctuation(c) || char.IsWhiteSpace(c))
			{
				return false;
			}
		}
		return true;
	}

	public static void ParsePath(string path, out string spaceName, out string variableName)
	{
		if (string.IsNullOrWhiteSpace(path))
		{
			spaceName = null;
			variableName = null;
			return;
		}
		// Only the first slash splits: "A/b/c" gives space "A" and variable "b/c", which then
		// becomes null because '/' is punctuation.
		int separatorIndex = path.IndexOf('/');
		if (separatorIndex < 0)
		{
			spaceName = null;
			variableName = ProcessName(path);
		}
		else
		{
			spaceName = ProcessName(path.Substring(0, separatorIndex));
			variableName = ProcessName(path.Substring(separatorIndex + 1));
		}
	}

	public static string ProcessName(string name)
	{
		if (!IsValidName(name))
		{
			return null;
		}
		return name?.Trim();
	}

	public static DynamicVariableSpace FindSpace(this Slot slot, string spaceName)
	{
		if (string.IsNullOrWhiteSpace(spaceName))
		{
			return slot.GetComponentInParents<DynamicVariableSpace>((DynamicVariableSpace s) => !s.OnlyDirectBinding.Value);
		}
		return slot.GetComponentInParents<DynamicVariableSpace>((DynamicVariableSpace s) => s.CurrentName == spaceName);
	}

	public static bool CreateVariable<T>(this Slot slot, string name, T value, bool persistent = true)
	{
		// Engine primitives get a value variable that is linked at once. IWorldElement types reach
		// the reference variant through reflection, because T carries no class or IWorldElement
		// constraint here.
		if (DynamicValueVariable<T>.IsValidGenericType)
		{
			DynamicValueVariable<T> dynamicValueVariable = slot.AttachComponent<DynamicValueVariable<T>>();
			dynamicValueVariable.VariableName.Value = name;
			dynamicValueVariable.Value.Value = value;
			dynamicValueVariable.Persistent = persistent;
			dynamicValueVariable.UpdateLinking();
			return true;
		}
		if (typeof(IWorldElement).IsAssignableFrom(typeof(T)))
		{
			typeof(DynamicVariableHelper).GetGenericMethod("CreateReferenceVariable", BindingFlags.Static | BindingFlags.Public, typeof(T)).Invoke(null, new object[4] { slot, name, value, persistent });
			return true;
		}
		return false;
	}

	public static DynamicReferenceVariable<T> CreateReferenceVariable<T>(this Slot slot, string name, T value, bool persistent = true) where T : class, IWorldElement
	{
		DynamicReferenceVariable<T> dynamicReferenceVariable = slot.AttachComponent<DynamicReferenceVariable<T>>();
		dynamicReferenceVariable.VariableName.Value = name;
		dynamicReferenceVariable.Reference.Target = value;
		dynamicReferenceVariable.Persistent = persistent;
		return dynamicReferenceVariable;
	}
}
