// Replacement for the LZ4 library's LZ4StreamMode and LZ4StreamFlags: how an LZ4Stream is opened.
using System;

namespace LZ4;

/// <summary>
/// Read decompresses from the inner stream, Write compresses into it.
/// </summary>
public enum LZ4StreamMode
{
	Read,
	Write
}

[Flags]
public enum LZ4StreamFlags
{
	None = 0,
	/// <summary>
	/// Disposing the LZ4 stream leaves the inner stream open.
	/// </summary>
	IsolateInnerStream = 1,
	/// <summary>
	/// Blocks are written with the slower, denser high-compression encoder.
	/// </summary>
	HighCompression = 2
}
