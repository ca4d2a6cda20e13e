/*
 * An image that stores a second color per vertex in the mesh tangent channel. When no material is
 * set, it draws with a registered unlit material whose texture mode lerps between colors.
 * PrepareCompute snapshots SecondaryTint so that UpdateVertex reads the copy, not the synced
 * field.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.UIX;

[Category("UIX/Graphics")]
public class DualColorImage : Image
{
    public readonly Sync<colorX> SecondaryTint;

    private colorX _secondTint;

    public static readonly UI_MaterialMapper TextureMaterialMapper = MapMaterial;

    protected override void OnAwake()
    {
        base.OnAwake();
        SecondaryTint.Value = colorX.Black;
    }

    public override void PrepareCompute()
    {
        base.PrepareCompute();
        _secondTint = SecondaryTint;
    }

    protected override void PrepareMesh(MeshX mesh)
    {
        // Tangents must be enabled here, before UpdateVertex writes the tint into RawTangents.
        mesh.HasTangents = true;
    }

    protected override void UpdateVertex(MeshX mesh, int index)
    {
        float4[] rawTangents = mesh.RawTangents;
        int vertexIndex = index;
        color tint = _secondTint.ToProfile(mesh.Profile);
        rawTangents[vertexIndex] = tint;
    }

    protected override UI_MaterialMapper MaterialMapper => TextureMaterialMapper;

    protected static MaterialMap MapMaterial(GraphicsChunk.RenderData renderData, IAssetProvider<Material> baseMaterial, object key, bool usingDefaultMaterial)
    {
        if (usingDefaultMaterial)
        {
            // Fetched from the world's local registry under a fixed key, with LerpColor set by the
            // initializer. Because the result is a UI_UnlitMaterial, ImageBase.MapMaterial then
            // takes its branch that binds the sprite texture.
            baseMaterial = renderData.Chunk.Canvas.World.GetLocalRegisteredComponent<UI_UnlitMaterial>("UI_UnlitMaterial_DualColor", delegate(UI_UnlitMaterial mat)
            {
                mat.TextureMode.Value = UnlitTextureMode.LerpColor;
            }, allowInactive: false, avoidForDestroy: false);
        }
        return ImageBase.MapMaterial(renderData, baseMaterial, key, usingDefaultMaterial);
    }
}
