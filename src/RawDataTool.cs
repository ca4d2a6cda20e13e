namespace FenrefenEngine;

/// <summary>
/// A tool with no behaviour of its own: what it does comes from what is built under it (the
/// emitters and raycast nodes that GripPoseReference looks for to find its tip).
/// </summary>
[Category("Tools")]
public class RawDataTool : Tool
{
}
