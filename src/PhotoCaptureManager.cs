namespace FenrefenEngine;

/// <summary>
/// Marks the user's slot that photos taken by the user are managed under. The common avatar
/// builder adds it to each user outside userspace.
/// </summary>
[Category("Users")]
public class PhotoCaptureManager : Component
{
}
