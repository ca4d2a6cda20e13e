using System;
using Elements.Core;
using FenrefenEngine;
public static partial class OfficialAssets
{
    public static partial class Shaders
    {
        public static partial class _06_23_2024
        {
            /// <summary>
            /// Lazily built Uri for the PBSLerpSpecular .unityshader resource. The getter reads and
            /// fills __uri_PBSLerpSpecular instead of relying on a field initializer, so nothing is
            /// parsed until the property is first read.
            /// </summary>
            public static Uri PBSLerpSpecular
            {
                get
                {
                    // Uri overloads ==. Comparing against null first checks reference identity, so
                    // an unset field gives true here without Equals running. These getters never
                    // clear the field, so in a single-threaded run the branch runs only on the
                    // first read.
                    if(__uri_PBSLerpSpecular == null)
                    {
                        // The Uri constructor parses the literal here. With the resdb scheme and
                        // the empty authority after "///", Scheme is "resdb", Host is empty and
                        // AbsolutePath is "/" followed by the file name ending in .unityshader. A
                        // malformed literal would throw UriFormatException on this first read and
                        // leave the field null, so the next read would try again.
                        __uri_PBSLerpSpecular = new Uri("resdb:///1ae2ce9359050f45b8af13c91595817eb949c7c7ca41437f5433c34904778cb0.unityshader");
                    }
                    // Returns the cached instance, so repeated reads give the same reference. If
                    // two threads pass the null check together on first access, each builds a Uri
                    // and the last write stays in the field; both results are still equal under
                    // Uri.Equals.
                    return __uri_PBSLerpSpecular;
                }
            }
            /// <summary>
            /// PBSMetallic uses the same lazy pattern: the first read parses its resdb string into
            /// __uri_PBSMetallic, and later reads skip the constructor.
            /// </summary>
            public static Uri PBSMetallic
            {
                get
                {
                    // Null only until the first successful read; after that the stored Uri is
                    // returned as is.
                    if(__uri_PBSMetallic == null)
                    {
                        __uri_PBSMetallic = new Uri("resdb:///00b0f2c35486f635cd39136d27b110dfdd2bcef6c4a887a298dc8c680edb83d1.unityshader");
                    }
                    return __uri_PBSMetallic;
                }
            }
            /// <summary>
            /// Cached Uri for PBSMultiUV. Because Uri is immutable, handing the one cached instance
            /// to every caller lets no caller change what another caller sees.
            /// </summary>
            public static Uri PBSMultiUV
            {
                get
                {
                    if(__uri_PBSMultiUV == null)
                    {
                        __uri_PBSMultiUV = new Uri("resdb:///36b4e75096b30fff83fb024eb3eb0e4ae000e21f6392cc507ff5f56c4281401d.unityshader");
                    }
                    return __uri_PBSMultiUV;
                }
            }
            /// <summary>
            /// PBSMultiUVSpecular returns its own cached Uri; its field is separate from the
            /// PBSMultiUV field, so reading one property never fills the other.
            /// </summary>
            public static Uri PBSMultiUVSpecular
            {
                get
                {
                    if(__uri_PBSMultiUVSpecular == null)
                    {
                        __uri_PBSMultiUVSpecular = new Uri("resdb:///9cbaa306ab83a49a2a2b9d5d54d63e3a969a23e40e2f99f57be81fc37f3dcb6b.unityshader");
                    }
                    return __uri_PBSMultiUVSpecular;
                }
            }
            /// <summary>
            /// Cached Uri for PBSRim. Its Segments split as "/" followed by the .unityshader file
            /// name, because the path holds a single segment after the empty authority.
            /// </summary>
            public static Uri PBSRim
            {
                get
                {
                    if(__uri_PBSRim == null)
                    {
                        // Stored before returning, so the parse cost is paid on the first read
                        // only.
                        __uri_PBSRim = new Uri("resdb:///b8d5cd43db7df2a5710af4fdb12498fdcdafd066cad3baf1b4dd0ca822a97bed.unityshader");
                    }
                    return __uri_PBSRim;
                }
            }
            /// <summary>
            /// PBSRimSpecular follows the same check, build, store and return order. Returning
            /// before storing would rebuild the Uri on every call.
            /// </summary>
            public static Uri PBSRimSpecular
            {
                get
                {
                    if(__uri_PBSRimSpecular == null)
                    {
                        __uri_PBSRimSpecular = new Uri("resdb:///c5a673ec0bae451cb1561821c7b96aff5fad020e46bb19cf6ee71920b0970138.unityshader");
                    }
                    return __uri_PBSRimSpecular;
                }
            }
            /// <summary>
            /// Cached Uri for PBSRimTransparent. Path.GetExtension on its AbsolutePath gives
            /// ".unityshader", the same suffix every literal in these classes carries.
            /// </summary>
            public static Uri PBSRimTransparent
            {
                get
                {
                    if(__uri_PBSRimTransparent == null)
                    {
                        __uri_PBSRimTransparent = new Uri("resdb:///5a1adbfe0414a102318b4105186b5477033ea1226b38c5c6a5e1a3b0ed96f17b.unityshader");
                    }
                    return __uri_PBSRimTransparent;
                }
            }
            /// <summary>
            /// PBSRimTransparentSpecular caches in __uri_PBSRimTransparentSpecular; the first read
            /// constructs and later reads reuse the stored instance.
            /// </summary>
            public static Uri PBSRimTransparentSpecular
            {
                get
                {
                    if(__uri_PBSRimTransparentSpecular == null)
                    {
                        __uri_PBSRimTransparentSpecular = new Uri("resdb:///f3a9b87ab0fbc74c86c12e8b14b1df11656444ce8fd7f17a07863f9ecc874727.unityshader");
                    }
                    return __uri_PBSRimTransparentSpecular;
                }
            }
            /// <summary>
            /// Cached Uri for PBSRimTransparentZWrite. IsAbsoluteUri is true for this value because
            /// the literal carries a scheme.
            /// </summary>
            public static Uri PBSRimTransparentZWrite
            {
                get
                {
                    if(__uri_PBSRimTransparentZWrite == null)
                    {
                        __uri_PBSRimTransparentZWrite = new Uri("resdb:///ed6598523f88623ab3c0e7a7bd221dfcd2e9d36df0257137cd766e5a993e25a4.unityshader");
                    }
                    return __uri_PBSRimTransparentZWrite;
                }
            }
            /// <summary>
            /// PBSRimTransparentZWriteSpecular follows the same lazy pattern; its field is filled
            /// on first access and left in place afterwards.
            /// </summary>
            public static Uri PBSRimTransparentZWriteSpecular
            {
                get
                {
                    if(__uri_PBSRimTransparentZWriteSpecular == null)
                    {
                        __uri_PBSRimTransparentZWriteSpecular = new Uri("resdb:///2ccd1a1f08e10b4033cd4e17141b9fde355390c347e014f9d7d1a14cde65c626.unityshader");
                    }
                    return __uri_PBSRimTransparentZWriteSpecular;
                }
            }
            /// <summary>
            /// Cached Uri for PBSSlice. IsFile is false here, since the scheme is resdb rather than
            /// file.
            /// </summary>
            public static Uri PBSSlice
            {
                get
                {
                    if(__uri_PBSSlice == null)
                    {
                        __uri_PBSSlice = new Uri("resdb:///601609aa759ff1a501449341d54a379a9a91079269f4c0901d6786cd05603393.unityshader");
                    }
                    return __uri_PBSSlice;
                }
            }
            /// <summary>
            /// PBSSliceSpecular stores its parsed Uri in __uri_PBSSliceSpecular on the first read.
            /// </summary>
            public static Uri PBSSliceSpecular
            {
                get
                {
                    if(__uri_PBSSliceSpecular == null)
                    {
                        __uri_PBSSliceSpecular = new Uri("resdb:///8c7e4677e66b45acebabf4c96d9569cafb0d69e65d5b0fdc1876a3639d73344f.unityshader");
                    }
                    return __uri_PBSSliceSpecular;
                }
            }
            /// <summary>
            /// Cached Uri for PBSSliceTransparent. OriginalString on the result equals the literal
            /// passed to the constructor.
            /// </summary>
            public static Uri PBSSliceTransparent
            {
                get
                {
                    if(__uri_PBSSliceTransparent == null)
                    {
                        __uri_PBSSliceTransparent = new Uri("resdb:///72fd6d60c6dd1e7544ebf28bcdb0769cacc92980eff73093f58ac715ed35a854.unityshader");
                    }
                    return __uri_PBSSliceTransparent;
                }
            }
            /// <summary>
            /// PBSSliceTransparentSpecular keeps its own cache field, independent of the other
            /// PBSSlice properties.
            /// </summary>
            public static Uri PBSSliceTransparentSpecular
            {
                get
                {
                    if(__uri_PBSSliceTransparentSpecular == null)
                    {
                        __uri_PBSSliceTransparentSpecular = new Uri("resdb:///502046364874aa0c2e75f91ae8bfc1b8baaeb74a14fe337c636bf186757e1e78.unityshader");
                    }
                    return __uri_PBSSliceTransparentSpecular;
                }
            }
            /// <summary>
            /// Cached Uri for PBSSpecular. Two instances built from this same literal compare equal
            /// with Equals and with ==, so callers that compare by value do not depend on getting
            /// the cached reference.
            /// </summary>
            public static Uri PBSSpecular
            {
                get
                {
                    if(__uri_PBSSpecular == null)
                    {
                        __uri_PBSSpecular = new Uri("resdb:///2ad4386ab5f930cdf6ab8acac57e9d709c58be6cc2d95c54d37fdb4228d7ea2b.unityshader");
                    }
                    return __uri_PBSSpecular;
                }
            }
            /// <summary>
            /// PBSStencil builds its Uri on first read and returns that same object on every later
            /// read.
            /// </summary>
            public static Uri PBSStencil
            {
                get
                {
                    if(__uri_PBSStencil == null)
                    {
                        __uri_PBSStencil = new Uri("resdb:///11b460ae28b2aac092f7cd42e1df4ec94c53a05869b6329654c208da6d94ea69.unityshader");
                    }
                    return __uri_PBSStencil;
                }
            }
            /// <summary>
            /// Cached Uri for PBSStencilSpecular; it has no setter, so callers cannot replace or
            /// reset the cached value.
            /// </summary>
            public static Uri PBSStencilSpecular
            {
                get
                {
                    if(__uri_PBSStencilSpecular == null)
                    {
                        __uri_PBSStencilSpecular = new Uri("resdb:///14af81397b32471703188e3d330a0f9cfd864f392a395796713998edcb21a695.unityshader");
                    }
                    return __uri_PBSStencilSpecular;
                }
            }
            /// <summary>
            /// PBSTriplanar follows the same lazy pattern, with __uri_PBSTriplanar as its cache.
            /// </summary>
            public static Uri PBSTriplanar
            {
                get
                {
                    if(__uri_PBSTriplanar == null)
                    {
                        __uri_PBSTriplanar = new Uri("resdb:///a272a7d850079935a3cce9439340ffa1c228378c5abcd2e97ecb55349295cb6a.unityshader");
                    }
                    return __uri_PBSTriplanar;
                }
            }
            /// <summary>
            /// Cached Uri for PBSTriplanarSpecular; until first read its field is null and no
            /// parsing has happened.
            /// </summary>
            public static Uri PBSTriplanarSpecular
            {
                get
                {
                    if(__uri_PBSTriplanarSpecular == null)
                    {
                        __uri_PBSTriplanarSpecular = new Uri("resdb:///df8980fda982c664b759ce0bb223203f8b67ddc99daf5c341c5dce79e52b938f.unityshader");
                    }
                    return __uri_PBSTriplanarSpecular;
                }
            }
            /// <summary>
            /// PBSTriplanarTransparent parses its resdb literal once and reuses the result.
            /// </summary>
            public static Uri PBSTriplanarTransparent
            {
                get
                {
                    if(__uri_PBSTriplanarTransparent == null)
                    {
                        __uri_PBSTriplanarTransparent = new Uri("resdb:///2dacf517b4fc8758839e34dfec3eb26a2cf1d5cc4c2c1689abc4f654ed5d2623.unityshader");
                    }
                    return __uri_PBSTriplanarTransparent;
                }
            }
            /// <summary>
            /// Cached Uri for PBSTriplanarTransparentSpecular. The literal contains only lowercase
            /// hex, a dot and a letter extension, so ToString gives back the same text.
            /// </summary>
            public static Uri PBSTriplanarTransparentSpecular
            {
                get
                {
                    if(__uri_PBSTriplanarTransparentSpecular == null)
                    {
                        __uri_PBSTriplanarTransparentSpecular = new Uri("resdb:///73eecf6372433ef7e37c4e847a9a370dba84f01222a53c39bb9a7df67b3e0147.unityshader");
                    }
                    return __uri_PBSTriplanarTransparentSpecular;
                }
            }
            /// <summary>
            /// PBSVertexColorTransparent fills __uri_PBSVertexColorTransparent on first access.
            /// </summary>
            public static Uri PBSVertexColorTransparent
            {
                get
                {
                    if(__uri_PBSVertexColorTransparent == null)
                    {
                        __uri_PBSVertexColorTransparent = new Uri("resdb:///2cf68428362e9b0316b4c430760f951160cd38110e88b236a3d1ca5ab9a2c785.unityshader");
                    }
                    return __uri_PBSVertexColorTransparent;
                }
            }
            /// <summary>
            /// Cached Uri for PBSVertexColorTransparentSpecular; reading it does not touch any
            /// other cache field.
            /// </summary>
            public static Uri PBSVertexColorTransparentSpecular
            {
                get
                {
                    if(__uri_PBSVertexColorTransparentSpecular == null)
                    {
                        __uri_PBSVertexColorTransparentSpecular = new Uri("resdb:///a1a427ac9021eeb3fe8b77f2aa5f2794c2f6236f3004826ceb57dbca1980f6e4.unityshader");
                    }
                    return __uri_PBSVertexColorTransparentSpecular;
                }
            }
            /// <summary>
            /// PBSVoronoiCrystal follows the same check-then-build order as the other getters.
            /// </summary>
            public static Uri PBSVoronoiCrystal
            {
                get
                {
                    if(__uri_PBSVoronoiCrystal == null)
                    {
                        __uri_PBSVoronoiCrystal = new Uri("resdb:///bd93a9b35b43beccc88f9e489a1cb0fffedfe952b123729e315344b1137e4acc.unityshader");
                    }
                    return __uri_PBSVoronoiCrystal;
                }
            }
            /// <summary>
            /// Cached Uri for Pixelate; its cache is separate from the Pixelate_PerObject cache
            /// below.
            /// </summary>
            public static Uri Pixelate
            {
                get
                {
                    if(__uri_Pixelate == null)
                    {
                        __uri_Pixelate = new Uri("resdb:///80a580d7424530c1656530d077d9432c20823e5a888827767abf65bb54b8c0b4.unityshader");
                    }
                    return __uri_Pixelate;
                }
            }
            /// <summary>
            /// Pixelate_PerObject has its own literal and its own field, so it resolves to a
            /// different Uri than Pixelate.
            /// </summary>
            public static Uri Pixelate_PerObject
            {
                get
                {
                    if(__uri_Pixelate_PerObject == null)
                    {
                        __uri_Pixelate_PerObject = new Uri("resdb:///a84b30b8a6b32a47afde7899b522bea087861e48b2397866f1ba053b68ab64df.unityshader");
                    }
                    return __uri_Pixelate_PerObject;
                }
            }
            /// <summary>
            /// Cached Uri for Posterize, built on first read from its resdb literal.
            /// </summary>
            public static Uri Posterize
            {
                get
                {
                    if(__uri_Posterize == null)
                    {
                        __uri_Posterize = new Uri("resdb:///fc01ad9f03007c7f4561f33296a279aba586420d19cf6880118f75d92d1ff0c0.unityshader");
                    }
                    return __uri_Posterize;
                }
            }
            /// <summary>
            /// ProceduralSkybox stores its Uri in __uri_ProceduralSkybox the first time it is read.
            /// </summary>
            public static Uri ProceduralSkybox
            {
                get
                {
                    if(__uri_ProceduralSkybox == null)
                    {
                        __uri_ProceduralSkybox = new Uri("resdb:///2d19da183e74b1a834c64a842c25036f13af51826aff012838d42777532d41d4.unityshader");
                    }
                    return __uri_ProceduralSkybox;
                }
            }
            /// <summary>
            /// Cached Uri for Projection360; the digits in the name are part of the identifier as
            /// written.
            /// </summary>
            public static Uri Projection360
            {
                get
                {
                    if(__uri_Projection360 == null)
                    {
                        __uri_Projection360 = new Uri("resdb:///89f3fe76947327f43878b706b50536d67a1635e59b94c26d27edc118568e4b48.unityshader");
                    }
                    return __uri_Projection360;
                }
            }
            /// <summary>
            /// Reflection returns its cached Uri, constructing it only when the field is still
            /// null.
            /// </summary>
            public static Uri Reflection
            {
                get
                {
                    if(__uri_Reflection == null)
                    {
                        __uri_Reflection = new Uri("resdb:///f6fa3377ef33a003f431a3fdb8a341e37135cbb69bcd0fb75abd7996837b32a0.unityshader");
                    }
                    return __uri_Reflection;
                }
            }
            /// <summary>
            /// Cached Uri for Refract; its cache is separate from the Refract_PerObject cache that
            /// follows.
            /// </summary>
            public static Uri Refract
            {
                get
                {
                    if(__uri_Refract == null)
                    {
                        __uri_Refract = new Uri("resdb:///a1748df88a44aaa6e50af144a260d3e172dee1a65d48f303b4296a314b8913bf.unityshader");
                    }
                    return __uri_Refract;
                }
            }
            /// <summary>
            /// Refract_PerObject resolves to its own resdb literal, different from the one used by
            /// Refract.
            /// </summary>
            public static Uri Refract_PerObject
            {
                get
                {
                    if(__uri_Refract_PerObject == null)
                    {
                        __uri_Refract_PerObject = new Uri("resdb:///cecdf39b2f223d9dbafd1ca4aa91e898a1c2c5a1e6c2d58dc81ebb314ae5cd27.unityshader");
                    }
                    return __uri_Refract_PerObject;
                }
            }
            /// <summary>
            /// Cached Uri for TextUnlit; its cache is separate from the UI_TextUnlit cache.
            /// </summary>
            public static Uri TextUnlit
            {
                get
                {
                    if(__uri_TextUnlit == null)
                    {
                        __uri_TextUnlit = new Uri("resdb:///dbaf696746be44c76e8a28d5e427d2bd8297ad7b80b64408cb0bdb58d26c674a.unityshader");
                    }
                    return __uri_TextUnlit;
                }
            }
            /// <summary>
            /// TextureDebug follows the same lazy pattern, with __uri_TextureDebug as its cache.
            /// </summary>
            public static Uri TextureDebug
            {
                get
                {
                    if(__uri_TextureDebug == null)
                    {
                        __uri_TextureDebug = new Uri("resdb:///6bfea8359a3f709961a7c4512dad480195449c0dd59c89db3068d89d6b892ad8.unityshader");
                    }
                    return __uri_TextureDebug;
                }
            }
            /// <summary>
            /// Cached Uri for Threshold, parsed on the first read and reused afterwards.
            /// </summary>
            public static Uri Threshold
            {
                get
                {
                    if(__uri_Threshold == null)
                    {
                        __uri_Threshold = new Uri("resdb:///01a52d3259565dfbf4a34701f6c3e60572ea2ad8337b78edb2360531bff53002.unityshader");
                    }
                    return __uri_Threshold;
                }
            }
            /// <summary>
            /// UI_CircleSegment keeps its own cache field; the CircleSegment property in
            /// _30_07_2023 uses a different literal.
            /// </summary>
            public static Uri UI_CircleSegment
            {
                get
                {
                    if(__uri_UI_CircleSegment == null)
                    {
                        __uri_UI_CircleSegment = new Uri("resdb:///9bfe25b49559ff38ad626c661a10bf2c001c6e12214f4a7e5d95f13bc36c836d.unityshader");
                    }
                    return __uri_UI_CircleSegment;
                }
            }
            /// <summary>
            /// Cached Uri for UI_TextUnlit, built from a literal distinct from the one TextUnlit
            /// uses.
            /// </summary>
            public static Uri UI_TextUnlit
            {
                get
                {
                    if(__uri_UI_TextUnlit == null)
                    {
                        __uri_UI_TextUnlit = new Uri("resdb:///51ac507859f296527881b0d63206cc81607544c8ab60f5290b7977492301d529.unityshader");
                    }
                    return __uri_UI_TextUnlit;
                }
            }
            /// <summary>
            /// UI_Unlit caches in __uri_UI_Unlit; its literal differs from the one behind Unlit.
            /// </summary>
            public static Uri UI_Unlit
            {
                get
                {
                    if(__uri_UI_Unlit == null)
                    {
                        __uri_UI_Unlit = new Uri("resdb:///5488df603678bcfba217646094bee73a0b57bbfd160df37a084abe338fdf7655.unityshader");
                    }
                    return __uri_UI_Unlit;
                }
            }
            /// <summary>
            /// Cached Uri for Unlit; the first read constructs it, and later reads return the
            /// stored object.
            /// </summary>
            public static Uri Unlit
            {
                get
                {
                    if(__uri_Unlit == null)
                    {
                        __uri_Unlit = new Uri("resdb:///ff61ad6267b8fa97b8f53ba9565473bdea34d2eded93a98d5afefaef8d182d37.unityshader");
                    }
                    return __uri_Unlit;
                }
            }
            /// <summary>
            /// UnlitDistanceLerp follows the same check, build, store and return sequence.
            /// </summary>
            public static Uri UnlitDistanceLerp
            {
                get
                {
                    if(__uri_UnlitDistanceLerp == null)
                    {
                        __uri_UnlitDistanceLerp = new Uri("resdb:///f72555285e9c8cd07f21ba66958a0eb569be0b51171768da2dd9eb67908582a7.unityshader");
                    }
                    return __uri_UnlitDistanceLerp;
                }
            }
            /// <summary>
            /// Cached Uri for UVRect, filled lazily in __uri_UVRect.
            /// </summary>
            public static Uri UVRect
            {
                get
                {
                    if(__uri_UVRect == null)
                    {
                        __uri_UVRect = new Uri("resdb:///3c65a92db67d507a03dc312f67934cf950c3d94151cddaa755bd119272a5c31b.unityshader");
                    }
                    return __uri_UVRect;
                }
            }
            /// <summary>
            /// VolumeUnlit returns its stored Uri once the first read has built it.
            /// </summary>
            public static Uri VolumeUnlit
            {
                get
                {
                    if(__uri_VolumeUnlit == null)
                    {
                        __uri_VolumeUnlit = new Uri("resdb:///20451725a4b33d87b986098943b27eae4820f06e195afeb3511db3c7919aff9f.unityshader");
                    }
                    return __uri_VolumeUnlit;
                }
            }
            /// <summary>
            /// Cached Uri for Wireframe; its cache is separate from the WireframeDoubleSided cache.
            /// </summary>
            public static Uri Wireframe
            {
                get
                {
                    if(__uri_Wireframe == null)
                    {
                        __uri_Wireframe = new Uri("resdb:///103062b1fd2c8d41ede5c3e746116cdf6798f8da7de0b6e583a2b0ba2d6eb58d.unityshader");
                    }
                    return __uri_Wireframe;
                }
            }
            /// <summary>
            /// WireframeDoubleSided resolves to its own resdb literal, not the one Wireframe uses.
            /// </summary>
            public static Uri WireframeDoubleSided
            {
                get
                {
                    if(__uri_WireframeDoubleSided == null)
                    {
                        __uri_WireframeDoubleSided = new Uri("resdb:///7b7b3567bdeacac6825cc28c349257a649c6fa16d68e8531b584c271127f689c.unityshader");
                    }
                    return __uri_WireframeDoubleSided;
                }
            }
            /// <summary>
            /// Cached Uri for XSToon2_0. The underscore and digits are part of the identifier as
            /// written.
            /// </summary>
            public static Uri XSToon2_0
            {
                get
                {
                    if(__uri_XSToon2_0 == null)
                    {
                        __uri_XSToon2_0 = new Uri("resdb:///8fa681f40246a534a590e1374dd488aaea60d06f97eb5f43ac85be4bc48ba026.unityshader");
                    }
                    return __uri_XSToon2_0;
                }
            }
            /// <summary>
            /// XSToon2_0_Outlined has its own literal and field, separate from XSToon2_0.
            /// </summary>
            public static Uri XSToon2_0_Outlined
            {
                get
                {
                    // As in every getter here, a null field means no successful read has happened
                    // yet.
                    if(__uri_XSToon2_0_Outlined == null)
                    {
                        __uri_XSToon2_0_Outlined = new Uri("resdb:///11c79dfc491f801ac805d7e7afd9e50dbc6475737121e5fcaf4987143d8fa780.unityshader");
                    }
                    return __uri_XSToon2_0_Outlined;
                }
            }
        }
        public static partial class _30_07_2023
        {
            /// <summary>
            /// Backing caches for the lazily built Uris, one per property name. They start null as
            /// static reference fields and are set only by the matching getter's first read.
            /// </summary>
            private static Uri __uri_BillboardUnlit;
            private static Uri __uri_Blur;
            private static Uri __uri_Blur_PerObject;
            private static Uri __uri_ChannelMatrix;
            private static Uri __uri_CircleSegment;
            private static Uri __uri_Debug;
            private static Uri __uri_DepthProjection;
            private static Uri __uri_Flat_Lit_Toon;
            private static Uri __uri_FogBoxVolume;
            private static Uri __uri_Fresnel;
            private static Uri __uri_FresnelLerp;
            private static Uri __uri_FurFX_3_0_20Layer;
            private static Uri __uri_Gamma;
            private static Uri __uri_GetDepth;
            private static Uri __uri_GradientSkybox;
            private static Uri __uri_Grayscale;
            private static Uri __uri_HSV;
            private static Uri __uri_Invert;
            private static Uri __uri_LUT;
            private static Uri __uri_Matcap;
            /// <summary>
            /// Cache for the property named Null. The name is an identifier only; the getter fills
            /// this field with a real Uri.
            /// </summary>
            private static Uri __uri_Null;
            private static Uri __uri_OverlayFresnel;
            private static Uri __uri_OverlayUnlit;
            private static Uri __uri_PBSColorMask;
            private static Uri __uri_PBSColorMaskSpecular;
            private static Uri __uri_PBSColorSplat;
            private static Uri __uri_PBSColorSplatSpecular;
            private static Uri __uri_PBSDisplace;
            private static Uri __uri_PBSDisplaceSpecular;
            private static Uri __uri_PBSDisplaceSpecularTransparent;
            private static Uri __uri_PBSDisplaceTransparent;
            private static Uri __uri_PBSDistanceLerp;
            private static Uri __uri_PBSDistanceLerpSpecular;
            private static Uri __uri_PBSDistanceLerpSpecularTransparent;
            private static Uri __uri_PBSDistanceLerpTransparent;
            private static Uri __uri_PBSDualSided;
            private static Uri __uri_PBSDualSidedSpecular;
            private static Uri __uri_PBSDualSidedTransparent;
            private static Uri __uri_PBSDualSidedTransparentSpecular;
            private static Uri __uri_PBSIntersect;
            private static Uri __uri_PBSIntersectSpecular;
            private static Uri __uri_PBSLerp;
            private static Uri __uri_PBSLerpSpecular;
            private static Uri __uri_PBSMetallic;
            private static Uri __uri_PBSMultiUV;
            private static Uri __uri_PBSMultiUVSpecular;
            private static Uri __uri_PBSRim;
            private static Uri __uri_PBSRimSpecular;
            private static Uri __uri_PBSRimTransparent;
            private static Uri __uri_PBSRimTransparentSpecular;
            private static Uri __uri_PBSRimTransparentZWrite;
            private static Uri __uri_PBSRimTransparentZWriteSpecular;
            private static Uri __uri_PBSSlice;
            private static Uri __uri_PBSSliceSpecular;
            private static Uri __uri_PBSSliceTransparent;
            private static Uri __uri_PBSSliceTransparentSpecular;
            private static Uri __uri_PBSSpecular;
            private static Uri __uri_PBSStencil;
            private static Uri __uri_PBSStencilSpecular;
            private static Uri __uri_PBSTriplanar;
            private static Uri __uri_PBSTriplanarSpecular;
            private static Uri __uri_PBSTriplanarTransparent;
            private static Uri __uri_PBSTriplanarTransparentSpecular;
            private static Uri __uri_PBSVertexColorTransparent;
            private static Uri __uri_PBSVertexColorTransparentSpecular;
            private static Uri __uri_PBSVoronoiCrystal;
            private static Uri __uri_Pixelate;
            private static Uri __uri_Pixelate_PerObject;
            private static Uri __uri_Posterize;
            private static Uri __uri_ProceduralSkybox;
            private static Uri __uri_Projection360;
            private static Uri __uri_Reflection;
            private static Uri __uri_Refract;
            private static Uri __uri_Refract_PerObject;
            private static Uri __uri_TextUnlit;
            private static Uri __uri_TextureDebug;
            private static Uri __uri_Threshold;
            private static Uri __uri_UI_CircleSegment;
            private static Uri __uri_UI_TextUnlit;
            private static Uri __uri_UI_Unlit;
            /// <summary>
            /// Cache for the Unlit property. It is filled from a resdb literal on first read like
            /// the others.
            /// </summary>
            private static Uri __uri_Unlit;
            private static Uri __uri_UnlitDistanceLerp;
            private static Uri __uri_UVRect;
            private static Uri __uri_VolumeUnlit;
            private static Uri __uri_Wireframe;
            private static Uri __uri_WireframeDoubleSided;
            private static Uri __uri_XSToon2_0;
            private static Uri __uri_XSToon2_0_Outlined;
            /// <summary>
            /// Cached Uri for BillboardUnlit, built from its resdb literal on first access and
            /// returned unchanged afterwards.
            /// </summary>
            public static Uri BillboardUnlit
            {
                get
                {
                    if(__uri_BillboardUnlit == null)
                    {
                        __uri_BillboardUnlit = new Uri("resdb:///c0fae15f235f84aa6042fd0c2a4f9c63b5f3f6c16e2ed5c72640550ff0764983.unityshader");
                    }
                    return __uri_BillboardUnlit;
                }
            }
            /// <summary>
            /// Blur follows the lazy pattern, with __uri_Blur as its cache; its cache is separate
            /// from Blur_PerObject.
            /// </summary>
            public static Uri Blur
            {
                get
                {
                    if(__uri_Blur == null)
                    {
                        __uri_Blur = new Uri("resdb:///8b3ed77837d3b8aab5213244eb454f585889a0ac21d5616bbbad7070434d5c47.unityshader");
                    }
                    return __uri_Blur;
                }
            }
            /// <summary>
            /// Cached Uri for Blur_PerObject, built from a literal distinct from the one Blur uses.
            /// </summary>
            public static Uri Blur_PerObject
            {
                get
                {
                    if(__uri_Blur_PerObject == null)
                    {
                        __uri_Blur_PerObject = new Uri("resdb:///672b1aee33f087cd31f8d1270e29650a51d7e69aae5634cffb86b914f44b47dc.unityshader");
                    }
                    return __uri_Blur_PerObject;
                }
            }
            /// <summary>
            /// ChannelMatrix constructs its Uri only while __uri_ChannelMatrix is still null.
            /// </summary>
            public static Uri ChannelMatrix
            {
                get
                {
                    if(__uri_ChannelMatrix == null)
                    {
                        __uri_ChannelMatrix = new Uri("resdb:///83789a7eacef2c56e35e4f5302392d258119514bf4126ae3b5885531e81e8a5e.unityshader");
                    }
                    return __uri_ChannelMatrix;
                }
            }
            /// <summary>
            /// Cached Uri for CircleSegment. This literal differs from the one behind
            /// UI_CircleSegment.
            /// </summary>
            public static Uri CircleSegment
            {
                get
                {
                    if(__uri_CircleSegment == null)
                    {
                        __uri_CircleSegment = new Uri("resdb:///4dd7011cd0b53e68d396cd8f9f626934f4d7fbff5faff707dda98b02d54911b9.unityshader");
                    }
                    return __uri_CircleSegment;
                }
            }
            /// <summary>
            /// Cached Uri for Debug. Inside this class a bare Debug identifier resolves to this
            /// property before any type of the same name.
            /// </summary>
            public static Uri Debug
            {
                get
                {
                    if(__uri_Debug == null)
                    {
                        __uri_Debug = new Uri("resdb:///6594512b601483d7d068549632d520f2c84b3499d497533ffec8f7bb1ca866be.unityshader");
                    }
                    return __uri_Debug;
                }
            }
            /// <summary>
            /// DepthProjection fills __uri_DepthProjection on first read and returns it from then
            /// on.
            /// </summary>
            public static Uri DepthProjection
            {
                get
                {
                    if(__uri_DepthProjection == null)
                    {
                        __uri_DepthProjection = new Uri("resdb:///d1647ce91688f0773dac7a59d491670b429d3ebab8a0ac59bf27c7d4a150c945.unityshader");
                    }
                    return __uri_DepthProjection;
                }
            }
            /// <summary>
            /// Cached Uri for Flat_Lit_Toon; the underscores are part of the identifier as written.
            /// </summary>
            public static Uri Flat_Lit_Toon
            {
                get
                {
                    if(__uri_Flat_Lit_Toon == null)
                    {
                        __uri_Flat_Lit_Toon = new Uri("resdb:///192210a58e2e379b77edf7acb756f4c90ff9eb5225980656194480f96f4cd673.unityshader");
                    }
                    return __uri_Flat_Lit_Toon;
                }
            }
            /// <summary>
            /// FogBoxVolume parses its resdb literal once and reuses the stored instance.
            /// </summary>
            public static Uri FogBoxVolume
            {
                get
                {
                    if(__uri_FogBoxVolume == null)
                    {
                        __uri_FogBoxVolume = new Uri("resdb:///bf8ed45c7e4c30d72495dfc2e0b85479c4bef6e7a42fd8686d155f8058ce11f7.unityshader");
                    }
                    return __uri_FogBoxVolume;
                }
            }
            /// <summary>
            /// Cached Uri for Fresnel; its cache is separate from FresnelLerp and OverlayFresnel.
            /// </summary>
            public static Uri Fresnel
            {
                get
                {
                    if(__uri_Fresnel == null)
                    {
                        __uri_Fresnel = new Uri("resdb:///47dbc8cb76e650ae444172d20cf9a0476be5ca5eda4336389ade851313802a84.unityshader");
                    }
                    return __uri_Fresnel;
                }
            }
            /// <summary>
            /// FresnelLerp keeps its own cache, so reading Fresnel does not fill this field.
            /// </summary>
            public static Uri FresnelLerp
            {
                get
                {
                    if(__uri_FresnelLerp == null)
                    {
                        __uri_FresnelLerp = new Uri("resdb:///2303716b4b42d9d5b14f345c5b5c720a0d63ed5675684044ea5bc8f68c805c40.unityshader");
                    }
                    return __uri_FresnelLerp;
                }
            }
            /// <summary>
            /// Cached Uri for FurFX_3_0_20Layer; the digits and underscores are part of the
            /// identifier as written.
            /// </summary>
            public static Uri FurFX_3_0_20Layer
            {
                get
                {
                    if(__uri_FurFX_3_0_20Layer == null)
                    {
                        __uri_FurFX_3_0_20Layer = new Uri("resdb:///6e77610b84400d02cf4624f7290bfb9e6f1173e48596dc0166fe5c592552e3de.unityshader");
                    }
                    return __uri_FurFX_3_0_20Layer;
                }
            }
            /// <summary>
            /// Gamma builds its Uri on first access; later reads return the same reference.
            /// </summary>
            public static Uri Gamma
            {
                get
                {
                    if(__uri_Gamma == null)
                    {
                        __uri_Gamma = new Uri("resdb:///35f1452311dbc48c7d63b29b4826deec08b493e8d53b6e2ac0952ac287a7ae87.unityshader");
                    }
                    return __uri_Gamma;
                }
            }
            /// <summary>
            /// Cached Uri for GetDepth. Although the name reads like a method, it is a property
            /// with a lazy getter.
            /// </summary>
            public static Uri GetDepth
            {
                get
                {
                    if(__uri_GetDepth == null)
                    {
                        __uri_GetDepth = new Uri("resdb:///91d9ba29d53a04c7b65847b533de1dbdba2b954ef0d2debf14c21b4c108fa218.unityshader");
                    }
                    return __uri_GetDepth;
                }
            }
            /// <summary>
            /// GradientSkybox stores its parsed Uri in __uri_GradientSkybox.
            /// </summary>
            public static Uri GradientSkybox
            {
                get
                {
                    if(__uri_GradientSkybox == null)
                    {
                        __uri_GradientSkybox = new Uri("resdb:///e85c84247c10d87946ecb2cff303a9d6a7c188c12118aedc9b4bcf55743f96f2.unityshader");
                    }
                    return __uri_GradientSkybox;
                }
            }
            /// <summary>
            /// Cached Uri for Grayscale, constructed once from its resdb literal.
            /// </summary>
            public static Uri Grayscale
            {
                get
                {
                    if(__uri_Grayscale == null)
                    {
                        __uri_Grayscale = new Uri("resdb:///95c756425f8a5253912dcd8dfc6eb6ec6f5eba0534b111a67c66c6d8e002c3aa.unityshader");
                    }
                    return __uri_Grayscale;
                }
            }
            /// <summary>
            /// HSV follows the same lazy pattern, with __uri_HSV as its cache.
            /// </summary>
            public static Uri HSV
            {
                get
                {
                    if(__uri_HSV == null)
                    {
                        __uri_HSV = new Uri("resdb:///7f001c886014f90086d57500c50712b1508facdd1d3d2b5e243d049c8606d85a.unityshader");
                    }
                    return __uri_HSV;
                }
            }
            /// <summary>
            /// Cached Uri for Invert; the null check keeps later reads from reparsing the literal.
            /// </summary>
            public static Uri Invert
            {
                get
                {
                    if(__uri_Invert == null)
                    {
                        __uri_Invert = new Uri("resdb:///e4f151c1df4742e056e51b2a641a2665bd5d2897e0442245c184bec1ecb2e658.unityshader");
                    }
                    return __uri_Invert;
                }
            }
            /// <summary>
            /// LUT returns its stored Uri after the first read has built it.
            /// </summary>
            public static Uri LUT
            {
                get
                {
                    if(__uri_LUT == null)
                    {
                        __uri_LUT = new Uri("resdb:///883dcd4cb0d9e2784355eb15e48449e38e6a220a5b4c720031bb89dc94323590.unityshader");
                    }
                    return __uri_LUT;
                }
            }
            /// <summary>
            /// Cached Uri for Matcap, filled lazily in __uri_Matcap.
            /// </summary>
            public static Uri Matcap
            {
                get
                {
                    if(__uri_Matcap == null)
                    {
                        __uri_Matcap = new Uri("resdb:///2a490195fa4fbc13b93e702935adf96aeb34e3b4f39390578044d235795932bc.unityshader");
                    }
                    return __uri_Matcap;
                }
            }
            /// <summary>
            /// Despite its name, this getter returns a non-null Uri built from its resdb literal.
            /// Callers cannot use it as a null marker.
            /// </summary>
            public static Uri Null
            {
                get
                {
                    if(__uri_Null == null)
                    {
                        __uri_Null = new Uri("resdb:///8bfb56d596dc091fe205dce86558942744d3b5f7855ef21ea19d971c2c8b9e9e.unityshader");
                    }
                    return __uri_Null;
                }
            }
            /// <summary>
            /// Cached Uri for OverlayFresnel; its literal differs from Fresnel's.
            /// </summary>
            public static Uri OverlayFresnel
            {
                get
                {
                    if(__uri_OverlayFresnel == null)
                    {
                        __uri_OverlayFresnel = new Uri("resdb:///c4e98ca20b9e2beeba265eb4beb802b27494d006742f462a388cdd170b6e970f.unityshader");
                    }
                    return __uri_OverlayFresnel;
                }
            }
            /// <summary>
            /// OverlayUnlit follows the same check, build, store and return order.
            /// </summary>
            public static Uri OverlayUnlit
            {
                get
                {
                    if(__uri_OverlayUnlit == null)
                    {
                        __uri_OverlayUnlit = new Uri("resdb:///5cd348688f28212a6f8e83a6112530cebae288b5383467f559b6d551f34f4799.unityshader");
                    }
                    return __uri_OverlayUnlit;
                }
            }
            /// <summary>
            /// Cached Uri for PBSColorMask; its cache is separate from PBSColorMaskSpecular.
            /// </summary>
            public static Uri PBSColorMask
            {
                get
                {
                    if(__uri_PBSColorMask == null)
                    {
                        __uri_PBSColorMask = new Uri("resdb:///88ee1b0b01e6505cd94de4256657772fa067a26ee3f9409fdb89be7db9f7a5cf.unityshader");
                    }
                    return __uri_PBSColorMask;
                }
            }
            /// <summary>
            /// PBSColorMaskSpecular parses its own literal on first read.
            /// </summary>
            public static Uri PBSColorMaskSpecular
            {
                get
                {
                    if(__uri_PBSColorMaskSpecular == null)
                    {
                        __uri_PBSColorMaskSpecular = new Uri("resdb:///9cb99558c90eea08dd86f92877392c36e1988480140d063b253185ae0d781c9a.unityshader");
                    }
                    return __uri_PBSColorMaskSpecular;
                }
            }
            /// <summary>
            /// Cached Uri for PBSColorSplat, built lazily in __uri_PBSColorSplat.
            /// </summary>
            public static Uri PBSColorSplat
            {
                get
                {
                    if(__uri_PBSColorSplat == null)
                    {
                        __uri_PBSColorSplat = new Uri("resdb:///9375ea0c190ecd7a6e50e429ec90f57fc573b7d34a0cc212e528c8c3aea689ad.unityshader");
                    }
                    return __uri_PBSColorSplat;
                }
            }
            /// <summary>
            /// PBSColorSplatSpecular fills its cache on first read and returns the stored Uri
            /// afterwards. As with the others, a race on first access may build two equal Uris, and
            /// one of them stays in the field.
            /// </summary>
            public static Uri PBSColorSplatSpecular
            {
                get
                {
                    if(__uri_PBSColorSplatSpecular == null)
                    {
                        __uri_PBSColorSplatSpecular = new Uri("resdb:///a75e644329d5a3711a57cb5415c16dc612f11dc3df66eebe162022d81012ae03.unityshader");
                    }
                    return __uri_PBSColorSplatSpecular;
                }
            }
        }
    }
}
