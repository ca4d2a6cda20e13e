using System;
using System.Dynamic;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Helper class to provide an efficient method for instantiating generic Worker types
/// </summary>
/// <typeparam name="T">Generic worker type</typeparam>
public static class WorkerHelper<T> where T: IWorker, new()
{
	/// <summary>
	/// The delegate used to create an instance of type T
	/// </summary>
	public static Func<T> New { get; private set; }


	/// <summary>
	/// Runs once per T, so the choice of delegate is cached for that type.
	/// </summary>
	static WorkerHelper()
	{
		if (!typeof(T).IsValidGenericType(true))
		{
			// An invalid type throws on every call, not when the type is initialized.
			New = () =>
			{
				throw new InvalidOperationException("Invalid generic type: " + typeof(T));
			};
		}
		else
		{
			var newMethod = typeof(T).GetMethod("__New", BindingFlags.Static | BindingFlags.Public);
			if (newMethod != null)
			{
				// Throws here if __New does not match Func<T>.
				New = (Func<T>)Delegate.CreateDelegate(typeof(Func<T>), newMethod);
			}
			else
			{
				New = () => new T();
			}
		}
	}
}
