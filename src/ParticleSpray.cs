namespace FenrefenEngine;

/// <summary>
/// A tool that sprays particles: the particle system and emitters built under its slot do the
/// spraying, the tool only carries them.
/// </summary>
[Category("Tools")]
public class ParticleSpray : Tool
{
}
