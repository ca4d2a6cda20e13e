/*
 * Converts vectors, quaternions, colors, matrices, light types and wrap modes between Assimp's
 * types and the engine's. Each conversion copies the components in a fixed order, and most pairs
 * are mirror images of each other.
 */
using Assimp;
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public static class AssimpExtensions
{
    public static float2 ToEngine(this Vector2D v) => new float2(v.X, v.Y);
    public static Vector2D ToAssimp(this float2 v) => new Vector2D(v.x, v.y);

    public static float3 ToEngine(this Vector3D v) => new float3(v.X, v.Y, v.Z);
    public static Vector3D ToAssimp(this float3 v) => new Vector3D(v.x, v.y, v.z);

    public static floatQ ToEngine(this Quaternion q) => new floatQ(q.X, q.Y, q.Z, q.W);
    /// <summary>
    /// Assimp's Quaternion constructor takes W first, while floatQ takes it last, so the arguments
    /// are reordered here.
    /// </summary>
    public static Quaternion ToAssimp(this floatQ q) => new Quaternion(q.w, q.x, q.y, q.z);

    /// <summary>
    /// Color3D has no alpha channel, so the engine color is made fully opaque with alpha 1.
    /// </summary>
    public static colorX ToEngine(this Color3D c) => new colorX(c.R, c.G, c.B, 1f);
    public static colorX ToEngine(this Color4D c) => new colorX(c.R, c.G, c.B, c.A);

    public static Color4D ToAssimp(this color c) => new Color4D(c.r, c.g, c.b, c.a);
    public static Color3D ToAssimpRGB(this color c) => new Color3D(c.r, c.g, c.b);

    /// <summary>
    /// Only the baseColor channels of colorX are copied into the Assimp color.
    /// </summary>
    public static Color4D ToAssimp(this colorX c) => new Color4D(c.baseColor.r, c.baseColor.g, c.baseColor.b, c.baseColor.a);
    public static Color3D ToAssimpRGB(this colorX c) => new Color3D(c.baseColor.r, c.baseColor.g, c.baseColor.b);

    /// <summary>
    /// A1..D4 map row by row onto m00..m33, and ToAssimp uses the same mapping in reverse, so a
    /// round trip keeps every element in place.
    /// </summary>
    public static float4x4 ToEngine(this Matrix4x4 m) => new float4x4(m.A1, m.A2, m.A3, m.A4, m.B1, m.B2, m.B3, m.B4, m.C1, m.C2, m.C3, m.C4, m.D1, m.D2, m.D3, m.D4);
    public static Matrix4x4 ToAssimp(this float4x4 m) => new Matrix4x4(m.m00, m.m01, m.m02, m.m03, m.m10, m.m11, m.m12, m.m13, m.m20, m.m21, m.m22, m.m23, m.m30, m.m31, m.m32, m.m33);

    /// <summary>
    /// Any light source type other than directional, spot or point falls back to a point light.
    /// </summary>
    public static LightType ToEngine(this LightSourceType type) => type switch
    {
        LightSourceType.Directional => LightType.Directional,
        LightSourceType.Spot => LightType.Spot,
        LightSourceType.Point => LightType.Point,
        _ => LightType.Point,
    };

    public static Renderite.Shared.TextureWrapMode ToEngine(this Assimp.TextureWrapMode mode)
    {
        switch (mode)
        {
            case Assimp.TextureWrapMode.Clamp:
                return Renderite.Shared.TextureWrapMode.Clamp;
            // Decal has no engine counterpart and is treated as Clamp.
            case Assimp.TextureWrapMode.Decal:
                return Renderite.Shared.TextureWrapMode.Clamp;
            case Assimp.TextureWrapMode.Mirror:
                return Renderite.Shared.TextureWrapMode.Mirror;
            case Assimp.TextureWrapMode.Wrap:
                return Renderite.Shared.TextureWrapMode.Repeat;
            default:
                // Any other wrap mode throws instead of falling back to a default.
                throw new NotSupportedException("Unsupported texture wrap mode: " + mode);
        }
    }
}
