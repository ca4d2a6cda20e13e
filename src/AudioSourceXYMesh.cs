using Elements.Assets;
using Elements.Core;

#pragma warning disable CS1591
namespace FenrefenEngine;

/// <summary>
/// Line mesh driven by stereo samples.
/// </summary>
public class AudioSourceXYMesh : AudioSourceLineMeshBase<StereoSample>
{
    /// <summary>
    /// Plots each sample at left by right, both mapped from -1..1 to 0..1 of the rect, as an
    /// oscilloscope in XY mode draws it.
    /// </summary>
    protected override void GeneratePoints(StereoSample[] buffer, Rect rect, Line2D line, int points)
    {
        for (int i = 0; i < points; i++)
        {
            line.Points[i] = rect.GetPoint(new float2(buffer[i].left * 0.5f + 0.5f, buffer[i].right * 0.5f + 0.5f));
        }
    }
}
