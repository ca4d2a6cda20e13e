/*
 * Record of a world preset: a display name, an integer weight and the WorldAction that builds the
 * world.
 */
using Elements.Core;
using System.Security.Cryptography;

namespace FenrefenEngine;

public class WorldPreset
{
    public readonly string Name;
    public readonly WorldAction Method;
    public readonly int Weight;

    public WorldPreset(string name, int weight, WorldAction method)
    {
        Name = name;
        Method = method;
        Weight = weight;
    }
}
