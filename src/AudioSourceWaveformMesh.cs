/*
 * Draws mono samples as a waveform: point i is spread evenly across the rect's width, and
 * amplitude -1..1 maps to 0..1 of its height.
 */
using Elements.Assets;
using Elements.Core;

#pragma warning disable CS1591
namespace FenrefenEngine;

public class AudioSourceWaveformMesh : AudioSourceLineMeshBase<MonoSample>
{
    protected override void GeneratePoints(MonoSample[] buffer, Rect rect, Line2D line, int points)
    {
        // The base class clamps points to at least 2, so this never divides by zero. For example,
        // 256 points gives a step of 1/255.
        float invPoints = 1f / (points - 1);

        for (int i = 0; i < points; i++)
        {
            float amplitude = buffer[i].amplitude;

            line.Points[i] = rect.GetPoint(new float2(i * invPoints, amplitude * 0.5f + 0.5f));
        }
    }
}
