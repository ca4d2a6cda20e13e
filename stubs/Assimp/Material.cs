// Stand-in for Assimp's Material and texture slots: a material's properties stored by key, and
// the textures attached to it.
using System.Collections.Generic;

namespace Assimp;

public enum PropertyType
{
	Float,
	Integer,
	String
}

public enum TextureType
{
	None,
	Diffuse,
	Specular,
	Ambient,
	Emissive,
	Height,
	Normals,
	Shininess,
	Opacity,
	Displacement,
	Lightmap,
	Metalness,
	Roughness,
	Unknown
}

public enum TextureMapping
{
	FromUV
}

public enum TextureWrapMode
{
	Wrap,
	Clamp,
	Decal,
	Mirror
}

public enum BlendMode
{
	Default,
	Additive
}

/// <summary>
/// A texture a material uses, what it is used for and how it is sampled.
/// </summary>
public struct TextureSlot
{
	/// <summary>
	/// The path as the model file gives it, or "*N" for the Nth embedded texture.
	/// </summary>
	public string FilePath { get; set; }

	public TextureType TextureType { get; set; }

	public TextureMapping Mapping { get; set; }

	public TextureWrapMode WrapModeU { get; set; }

	public TextureWrapMode WrapModeV { get; set; }

	public int Flags { get; set; }
}

/// <summary>
/// Properties are kept by key ("$clr.diffuse", "$mat.shininess", ...); a property that was never
/// set is absent, which the Has* members tell.
/// </summary>
public class Material
{
	internal const string NAME = "?mat.name";
	internal const string COLOR_DIFFUSE = "$clr.diffuse";
	internal const string COLOR_SPECULAR = "$clr.specular";
	internal const string COLOR_EMISSIVE = "$clr.emissive";
	internal const string SHININESS = "$mat.shininess";
	internal const string OPACITY = "$mat.opacity";
	internal const string BLEND = "$mat.blend";

	private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

	private readonly List<TextureSlot> _textures = new List<TextureSlot>();

	public string Name
	{
		get => Get<string>(NAME);
		set => _properties[NAME] = value;
	}

	public Color4D ColorDiffuse
	{
		get => Get<Color4D>(COLOR_DIFFUSE);
		set => _properties[COLOR_DIFFUSE] = value;
	}

	public Color4D ColorSpecular
	{
		get => Get<Color4D>(COLOR_SPECULAR);
		set => _properties[COLOR_SPECULAR] = value;
	}

	public Color4D ColorEmissive
	{
		get => Get<Color4D>(COLOR_EMISSIVE);
		set => _properties[COLOR_EMISSIVE] = value;
	}

	public float Shininess
	{
		get => Get<float>(SHININESS);
		set => _properties[SHININESS] = value;
	}

	public BlendMode BlendMode
	{
		get => Get<BlendMode>(BLEND);
		set => _properties[BLEND] = value;
	}

	public bool HasColorDiffuse => _properties.ContainsKey(COLOR_DIFFUSE);

	public bool HasColorSpecular => _properties.ContainsKey(COLOR_SPECULAR);

	public bool HasColorEmissive => _properties.ContainsKey(COLOR_EMISSIVE);

	public bool HasShininess => _properties.ContainsKey(SHININESS);

	private T Get<T>(string key) => _properties.TryGetValue(key, out object value) ? (T)value : default;

	internal void SetFloat(string key, float value)
	{
		_properties[key] = value;
	}

	/// <summary>
	/// Reads a float property; false (and 0) when it is absent or of another type.
	/// </summary>
	public bool TryGetProperty(string key, PropertyType type, out float value)
	{
		if (type == PropertyType.Float && _properties.TryGetValue(key, out object stored) && stored is float f)
		{
			value = f;
			return true;
		}
		value = 0f;
		return false;
	}

	/// <summary>
	/// Attaches a texture; one without a file path is refused.
	/// </summary>
	public bool AddMaterialTexture(ref TextureSlot texture)
	{
		if (string.IsNullOrEmpty(texture.FilePath))
		{
			return false;
		}
		_textures.Add(texture);
		return true;
	}

	public TextureSlot[] GetAllMaterialTextures() => _textures.ToArray();
}
