using Elements.Assets;
using Elements.Core;

#pragma warning disable CS1591
namespace FenrefenEngine;

/// <summary>
/// Line mesh driven by stereo samples.
/// </summary>
public class AudioSourceXYMesh : AudioSourceLineMeshBase<StereoSample>
{
}
