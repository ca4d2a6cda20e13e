// Replacement for the texture wrap mode PhotonDust's texture lookups take (ColorBySpeedTexture.U_WrapMode).
// Its only user is this library, so it lives here, in the namespace the engine's callers import.
namespace Elements.Assets;

/// <summary>
/// How a texture coordinate outside 0..1 is brought back into the texture.
/// </summary>
public enum WrapMode
{
	Repeat,
	Clamp,
	Mirror
}
