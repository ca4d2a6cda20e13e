/*
 * Declares receivers that accept a field for slot or drive use, and an async clipboard contract
 * for text, files and images.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

public interface IFieldSlotReceiver
{
	/// <summary>
	/// Returns whether the field was assigned.
	/// </summary>
	bool TryAssignField(IField field);
}

public interface IFieldDriveReceiver
{
	bool TryAssignField(IField field);
}

public interface IClipboardInterface : IDisposable
{
	bool ContainsText { get; }

	bool ContainsFiles { get; }

	bool ContainsImage { get; }

	Task<string> GetText();

	Task<List<string>> GetFiles();

	Task<Bitmap2D> GetImage();

	/// <summary>
	/// The setters report success through a Task&lt;bool&gt;.
	/// </summary>
	Task<bool> SetText(string text);

	Task<bool> SetBitmap(Bitmap2D bitmap);
}
