/*
 * Builds a grid of material preview orbs from nested types whose static Uri properties point at
 * texture maps. SpawnMaterialOrbs keeps only the nested types that IsMaterial accepts and places
 * each one in a row-major grid under root. It passes each type to SpawnMaterialOrb, which finds
 * texture properties by lowercase substring, attaches the textures and fills a specular or
 * metallic PBS material before building the orb.
 */
using System;
using System.Linq;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

public static class AppAssetsUtility
{
    public static void SpawnMaterialOrbs(Slot root, Type groupRoot, float separation = 0.2f, int itemsPerRow = 8)
    {
        // A type qualifies only if it has a property whose lowercased name contains "albedo".
        var types = groupRoot.GetAllNestedTypes().Where(t => IsMaterial(t));

        int c = 0;
        int r = 0;
        foreach (var t in types)
        {
            var s = root.AddSlot(t.Name);
            s.LocalPosition = new float3(c * separation, 0, r * separation);

            SpawnMaterialOrb(s, t);

            c++;
            // With itemsPerRow 8, the ninth type wraps to c = 0, r = 1, so it sits at local
            // position (0, 0, 0.2) for the default separation.
            if (c == itemsPerRow)
            {
                c = 0;
                r++;
            }
        }
    }

    public static void SpawnMaterialOrb(Slot root, Type material)
    {
        var properties = material.GetProperties();

        var albedo = TrySpawnTexture(root, material, "albedo");
        var ao = TrySpawnTexture(root, material, "ao");
        var height = TrySpawnTexture(root, material, "height");
        var normal = TrySpawnTexture(root, material, "normal");
        var metal = TrySpawnTexture(root, material, "metal");
        var specular = TrySpawnTexture(root, material, "specular");

        PBS_Material pbs;

        // A specular map selects PBS_Specular. Otherwise PBS_Metallic is used, even when no metal
        // texture exists, and its MetallicMap is then set to null.
        if (specular != null)
        {
            var spec = root.AttachComponent<PBS_Specular>();
            spec.SpecularMap.Target = specular;

            pbs = spec;
        }
        else
        {
            var met = root.AttachComponent<PBS_Metallic>();
            met.MetallicMap.Target = metal;

            pbs = met;
        }

        pbs.AlbedoTexture.Target = albedo;
        pbs.OcclusionMap.Target = ao;
        pbs.HeightMap.Target = height;
        pbs.NormalMap.Target = normal;

        MaterialOrb.ConstructMaterialOrb(pbs, root);
    }

    public static bool IsMaterial(Type material)
    {
        return TryGetTextureUri(material, "albedo") != null;
    }

    public static Uri TryGetTextureUri(Type material, string name)
    {
        // The search is a substring match on the lowercased property name, and the first matching
        // property in reflection order wins.
        var p = material.GetProperties().FirstOrDefault(p => p.Name.ToLower().Contains(name));
        if (p == null)
        {
            return null;
        }

        // GetValue(null) reads the property as static, and the cast throws if the stored value is
        // not a Uri.
        return (Uri)p.GetValue(null);
    }

    public static StaticTexture2D TrySpawnTexture(Slot root, Type material, string name)
    {
        var uri = TryGetTextureUri(material, name);
        if (uri != null)
        {
            return root.AttachTexture(uri);
        }

        return null;
    }
}
