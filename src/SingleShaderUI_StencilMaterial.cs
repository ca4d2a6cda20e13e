namespace FenrefenEngine;

/// <summary>
/// Base type for UI_Stencil materials that only have one shader.
/// </summary>
public abstract class SingleShaderUI_StencilMaterial : UI_StencilMaterial
{
    /// <summary>
    /// The material's shader.
    /// </summary>
    [NonDrivable]
    [NonPersistent]
    [DontCopy]
    public AssetRef<Shader> _shader;

    /// <inheritdoc />
    protected override Shader GetShader()
    {
        // Uses a shared shader for the URL, so instances of a material type reuse one shader
        // asset.
        return EnsureSharedShader(_shader, ShaderURL).Asset;
    }

    /// <summary>
    /// URL of the shader.
    /// </summary>
    protected abstract System.Uri ShaderURL { get; }

    /// <inheritdoc />
    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        _shader = new AssetRef<Shader>();
        // The shader reference is rebuilt from ShaderURL, so it is never saved or driven.
        _shader.MarkNonPersistent();
        _shader.MarkNonDrivable();
    }
}
