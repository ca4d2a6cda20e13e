namespace FenrefenEngine;

/// <summary>
/// The player of TIFF image sequences (.tif, .tiff), whose pages play as the video's frames.
/// </summary>
[Category(new string[] { "Media" })]
public class TIFFPlayerInterface : VideoPlayerInterface
{
}
