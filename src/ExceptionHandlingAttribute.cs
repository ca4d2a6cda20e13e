using System;

namespace FenrefenEngine;

/// <summary>
/// What the world does with a component whose update code throws. Components without it are
/// disabled (<see cref="ExceptionAction.Disable"/>).
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class ExceptionHandlingAttribute : Attribute
{
	public readonly ExceptionAction Action;

	public ExceptionHandlingAttribute(ExceptionAction action)
	{
		Action = action;
	}
}
