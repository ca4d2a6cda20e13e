/*
 * Handles ResoniteLink import requests for audio clips, cubemaps, meshes and 2D textures. Each
 * request becomes an engine asset (AudioX, BitmapCube, MeshX or Bitmap2D) that is saved through
 * LocalDB, and the resulting asset URI is sent back to the requester. Every public Import overload
 * passes its work to RunImportTask as a closure. That method runs the closure in the background
 * and turns its result or its exception into the reply. Requests that name a file copy it straight
 * into the local database. Raw-data requests first go through a Generate method. The two mesh
 * formats have their own GenerateMesh overloads, and each uses a matching pair of ConvertSubmesh
 * and ConvertBlendShape overloads plus the shared ConvertBones.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using EnumsNET;
using FenrefenEngine.Store;
using ResoniteLink;
using Renderite.Shared;
using float2 = Elements.Core.float2;
using float3 = Elements.Core.float3;
using float4 = Elements.Core.float4;
using color = Elements.Core.color;
using int2 = Elements.Core.int2;
using LocalDB = FenrefenEngine.Store.LocalDB;

namespace FenrefenEngine;

public partial class ResoniteLinkAssetImporter
{
    /// <summary>
    /// Evaluated on every access, so the importer always uses the world the host reports at that
    /// moment; Engine and LocalDB are reached through this chain in the same way.
    /// </summary>
    public World World => Host.World;
    public Engine Engine => World.Engine;
    public LocalDB LocalDB => Engine.LocalDB;
    /// <summary>
    /// Assigned only in the constructor; it is the single root from which World, Engine and LocalDB
    /// are resolved.
    /// </summary>
    public ResoniteLinkHost Host { get; private set; }

    public ResoniteLinkAssetImporter(ResoniteLinkHost host)
    {
        Host = host;
    }

    /// <summary>
    /// Shared wrapper for every Import overload. importTask is started as a background task. On
    /// success, its URI is returned in an AssetData with Success set. Any exception thrown while
    /// generating, saving or sending is caught, and an error response carrying only the exception's
    /// message is sent for the same source message.
    /// </summary>
    private void RunImportTask(ResoniteLinkService service, Message sourceMessage, Func<Task<Uri>> importTask)
    {
        World.Coroutines.StartBackgroundTask(async () =>
        {
            try
            {
                // Awaiting inside the try means failures from the Generate methods and from
                // LocalDB land in the catch below instead of escaping the background task.
                var uri = await importTask();
                // The success reply is sent only after this ToWorld await; the error reply in the
                // catch is sent without it.
                await default(ToWorld);

                service.SendResponse(sourceMessage, new AssetData { AssetURL = uri, Success = true });
            }
            catch (Exception ex)
            {
                service.SendErrorResponse<AssetData>(sourceMessage, ex.Message);
            }
        });
    }

    /// <summary>
    /// The file is not decoded here; it is copied into the local database as-is, and the URI from
    /// ImportLocalAssetAsync becomes the reply.
    /// </summary>
    public void Import(ResoniteLinkService service, ImportAudioClipFile file)
    {
        RunImportTask(service, file, async () =>
        {
            return await LocalDB.ImportLocalAssetAsync(file.FilePath, LocalDB.ImportLocation.Copy, null, null);
        });
    }

    /// <summary>
    /// Samples are assembled into an in-memory AudioX by GenerateAudioClip and then saved, so the
    /// URI refers to the newly stored asset.
    /// </summary>
    public void Import(ResoniteLinkService service, ImportAudioClipRawData rawData)
    {
        RunImportTask(service, rawData, async () =>
        {
            var audioClip = GenerateAudioClip(rawData);

            return await LocalDB.SaveAssetAsync(audioClip);
        });
    }

    /// <summary>
    /// The channel layout comes from ChannelCount and the rate from SampleRate. SetSampleCount must
    /// run before the copy, because RawSamples is the buffer the incoming data is copied into.
    /// </summary>
    public AudioX GenerateAudioClip(ResoniteLink.ImportAudioClipRawData rawData)
    {
        var audioClip = new AudioX(ChannelHelper.FromChannelCount(rawData.ChannelCount), rawData.SampleRate);
        audioClip.SetSampleCount(rawData.SampleCount);
        rawData.AccessRawData().CopyTo(audioClip.RawSamples);
        return audioClip;
    }

    /// <summary>
    /// One image file per cube face; the six bitmaps are combined into one cube before saving.
    /// </summary>
    public void Import(ResoniteLinkService service, ImportCubemapFiles files)
    {
        RunImportTask(service, files, async () =>
        {
            var bitmap = GenerateCubemap(files);
            return await LocalDB.SaveAssetAsync(bitmap);
        });
    }

    /// <summary>
    /// A single image file holds all six faces, each described by its own rectangular region.
    /// </summary>
    public void Import(ResoniteLinkService service, ImportCubemapFileWithRegions files)
    {
        RunImportTask(service, files, async () =>
        {
            var bitmap = GenerateCubemap(files);
            return await LocalDB.SaveAssetAsync(bitmap);
        });
    }

    /// <summary>
    /// 8-bit-per-channel pixel data supplied per face and per mip level.
    /// </summary>
    public void Import(ResoniteLinkService service, ImportCubemapRawData rawData)
    {
        RunImportTask(service, rawData, async () =>
        {
            var cubemap = GenerateCubemap(rawData);

            return await LocalDB.SaveAssetAsync(cubemap);
        });
    }

    /// <summary>
    /// Floating-point pixel data, stored as a half-precision linear cube.
    /// </summary>
    public void Import(ResoniteLinkService service, ImportCubemapRawDataHDR rawData)
    {
        RunImportTask(service, rawData, async () =>
        {
            var cubemap = GenerateCubemap(rawData);

            return await LocalDB.SaveAssetAsync(cubemap);
        });
    }

    /// <summary>
    /// The source image is loaded once and then cropped six times. Each region is converted by
    /// ResoniteLinkTypeMapper, and the crops are passed on in the fixed order +X, +Y, +Z, -X, -Y,
    /// -Z.
    /// </summary>
    private BitmapCube GenerateCubemap(ImportCubemapFileWithRegions rawData)
    {
        var source = Bitmap2D.Load(rawData.FilePath, false);

        var posx = source.Crop(ResoniteLinkTypeMapper.ToEngine(rawData.PositiveXRegion));
        var posy = source.Crop(ResoniteLinkTypeMapper.ToEngine(rawData.PositiveYRegion));
        var posz = source.Crop(ResoniteLinkTypeMapper.ToEngine(rawData.PositiveZRegion));
        var negx = source.Crop(ResoniteLinkTypeMapper.ToEngine(rawData.NegativeXRegion));
        var negy = source.Crop(ResoniteLinkTypeMapper.ToEngine(rawData.NegativeYRegion));
        var negz = source.Crop(ResoniteLinkTypeMapper.ToEngine(rawData.NegativeZRegion));

        return GenerateCubemap(posx, posy, posz, negx, negy, negz);
    }

    /// <summary>
    /// Each face comes from its own file, passed on in the same +X, +Y, +Z, -X, -Y, -Z order as the
    /// region-based overload.
    /// </summary>
    private BitmapCube GenerateCubemap(ImportCubemapFiles rawData)
    {
        var posx = Bitmap2D.Load(rawData.FilePathPositiveX, true);
        var posy = Bitmap2D.Load(rawData.FilePathPositiveY, true);
        var posz = Bitmap2D.Load(rawData.FilePathPositiveZ, true);
        var negx = Bitmap2D.Load(rawData.FilePathNegativeX, true);
        var negy = Bitmap2D.Load(rawData.FilePathNegativeY, true);
        var negz = Bitmap2D.Load(rawData.FilePathNegativeZ, true);

        return GenerateCubemap(posx, posy, posz, negx, negy, negz);
    }

    /// <summary>
    /// The color profile defaults to sRGB when the field is null, empty or whitespace. Otherwise it
    /// is parsed case-insensitively through EnumsNET, so "LINEAR" or "linear" both select Linear.
    /// An unrecognised name throws ArgumentException, which RunImportTask reports as an error
    /// reply.
    /// </summary>
    private BitmapCube GenerateCubemap(ImportCubemapRawData rawData)
    {
        Renderite.Shared.ColorProfile colorProfile = Renderite.Shared.ColorProfile.sRGB;

        if (!String.IsNullOrWhiteSpace(rawData.ColorProfile)
            && !Enums.TryParse(rawData.ColorProfile, true, out colorProfile))
        {
            throw new ArgumentException("Invalid color profile");
        }

        // Width and height are both Size, so every face is square; rawData.MipMaps decides whether
        // the cube is created with mip levels.
        BitmapCube bitmap = new BitmapCube(rawData.Size, rawData.Size, Renderite.Shared.TextureFormat.RGBA32, rawData.MipMaps, colorProfile);

        // Faces form the outer loop and mip levels the inner one. The level count comes from the
        // message's MipMapCount, while each level's pixel extent comes from the bitmap itself, so
        // the data for level i must cover at least that extent.
        foreach (var face in Enums.GetValues<BitmapCube.Face>())
        {
            for (int i = 0; i < rawData.MipMapCount; i++)
            {
                ResoniteLink.Span2D<ResoniteLink.color32> data;

                // Routes each face value to its matching accessor; the default branch rejects any
                // enum value beyond the six faces.
                switch (face)
                {
                    case BitmapCube.Face.PosX:
                        data = rawData.AccessPositiveX(i);
                        break;
                    case BitmapCube.Face.PosY:
                        data = rawData.AccessPositiveY(i);
                        break;
                    case BitmapCube.Face.PosZ:
                        data = rawData.AccessPositiveZ(i);
                        break;
                    case BitmapCube.Face.NegX:
                        data = rawData.AccessNegativeX(i);
                        break;
                    case BitmapCube.Face.NegY:
                        data = rawData.AccessNegativeY(i);
                        break;
                    case BitmapCube.Face.NegZ:
                        data = rawData.AccessNegativeZ(i);
                        break;
                    default:
                        throw new System.ArgumentException($"Invalid face: {face}");
                }

                // The loops below write mipMapSize.x × mipMapSize.y pixels for this face and
                // level; for example, a 4×4 level writes 16.
                int2 mipMapSize = bitmap.MipMapSize(i);

                for (int y = 0; y < mipMapSize.y; y++)
                    for (int x = 0; x < mipMapSize.x; x++)
                        bitmap.SetPixel32(x, y, face, ResoniteLinkTypeMapper.ToEngine(data[x, y]), i);
            }
        }

        return bitmap;
    }

    /// <summary>
    /// Uses the same face-and-mip traversal as the 8-bit overload, but the format is always
    /// RGBAHalf with the Linear profile, no profile field is read, and pixels are written with
    /// SetPixel using float colors.
    /// </summary>
    private BitmapCube GenerateCubemap(ImportCubemapRawDataHDR rawData)
    {
        BitmapCube bitmap = new BitmapCube(rawData.Size, rawData.Size, Renderite.Shared.TextureFormat.RGBAHalf, rawData.MipMaps, Renderite.Shared.ColorProfile.Linear);

        foreach (var face in Enums.GetValues<BitmapCube.Face>())
        {
            for (int i = 0; i < rawData.MipMapCount; i++)
            {
                ResoniteLink.Span2D<ResoniteLink.color> data;

                switch (face)
                {
                    case BitmapCube.Face.PosX:
                        data = rawData.AccessPositiveX(i);
                        break;
                    case BitmapCube.Face.PosY:
                        data = rawData.AccessPositiveY(i);
                        break;
                    case BitmapCube.Face.PosZ:
                        data = rawData.AccessPositiveZ(i);
                        break;
                    case BitmapCube.Face.NegX:
                        data = rawData.AccessNegativeX(i);
                        break;
                    case BitmapCube.Face.NegY:
                        data = rawData.AccessNegativeY(i);
                        break;
                    case BitmapCube.Face.NegZ:
                        data = rawData.AccessNegativeZ(i);
                        break;
                    default:
                        throw new System.ArgumentException($"Invalid face: {face}");
                }

                int2 mipMapSize = bitmap.MipMapSize(i);

                for (int y = 0; y < mipMapSize.y; y++)
                    for (int x = 0; x < mipMapSize.x; x++)
                        bitmap.SetPixel(x, y, face, ResoniteLinkTypeMapper.ToEngine(data[x, y]), i);
            }
        }

        return bitmap;
    }

    public void Import(ResoniteLinkService service, ImportMeshJSON meshData)
    {
        RunImportTask(service, meshData, async () =>
        {
            var mesh = GenerateMesh(meshData);
            // Stored with MeshX compressed encoding; the raw-data overload below saves the same
            // way.
            return await LocalDB.SaveAssetAsync(mesh, MeshX.Encoding.Compressed);
        });
    }

    public void Import(ResoniteLinkService service, ImportMeshRawData meshData)
    {
        RunImportTask(service, meshData, async () =>
        {
            var mesh = GenerateMesh(meshData);
            return await LocalDB.SaveAssetAsync(mesh, MeshX.Encoding.Compressed);
        });
    }

    /// <summary>
    /// Works in a fixed order: vertices first, then submeshes, blend shapes and bones. Submesh
    /// indices point at vertices that already exist, and ConvertBlendShape compares delta counts
    /// against mesh.VertexCount, which is final only once every vertex is added.
    /// </summary>
    private static MeshX GenerateMesh(ImportMeshJSON meshData)
    {
        var mesh = new MeshX();

        foreach (var vertexData in meshData.Vertices)
        {
            // Vertices are appended in input order, so a vertex's position in meshData.Vertices is
            // the index used by submesh indices and blend-shape deltas.
            var vertex = mesh.AddVertex();

            vertex.Position = ResoniteLinkTypeMapper.ToEngine(vertexData.Position);

            // Normal, Tangent and Color are nullable per vertex; when one is missing, the vertex
            // keeps whatever AddVertex gave it.
            if (vertexData.Normal != null)
                vertex.Normal = ResoniteLinkTypeMapper.ToEngine(vertexData.Normal.Value);

            if (vertexData.Tangent != null)
                vertex.Tangent4 = ResoniteLinkTypeMapper.ToEngine(vertexData.Tangent.Value);

            if (vertexData.Color != null)
                vertex.Color = ResoniteLinkTypeMapper.ToEngine(vertexData.Color.Value);

            // The channel index is the list position, so UVs[0] fills channel 0. Each entry's
            // runtime type picks 2D, 3D or 4D, and a null UVs list means the loop runs zero times.
            for (int i = 0; i < (vertexData.UVs?.Count ?? 0); i++)
            {
                var uvData = vertexData.UVs[i];
                switch (uvData)
                {
                    case UV2D_Coordinate uv2d:
                        vertex.SetUV(i, ResoniteLinkTypeMapper.ToEngine(uv2d.uv));
                        break;
                    case UV3D_Coordinate uv3d:
                        vertex.SetUV_3D(i, ResoniteLinkTypeMapper.ToEngine(uv3d.uv));
                        break;
                    case UV4D_Coordinate uv4d:
                        vertex.SetUV_4D(i, ResoniteLinkTypeMapper.ToEngine(uv4d.uv));
                        break;
                    default:
                        // Any other coordinate type aborts the whole mesh import, which
                        // RunImportTask reports as an error.
                        throw new NotImplementedException($"Unsupported UV coordinate type: {vertexData.UVs[i].GetType()}");
                }
            }

            // Null or empty weight lists are skipped; more than four weights makes
            // ConvertBoneBinding throw.
            if (vertexData.BoneWeights?.Count > 0)
                vertex.BoneBinding = ConvertBoneBinding(vertexData.BoneWeights);
        }

        if (meshData.Submeshes != null)
        {
            foreach (var submeshData in meshData.Submeshes)
            {
                ConvertSubmesh(mesh, submeshData);
            }
        }

        if (meshData.BlendShapes != null)
        {
            foreach (var blendShapeData in meshData.BlendShapes)
            {
                ConvertBlendShape(mesh, blendShapeData);
            }
        }

        if (meshData.Bones != null)
        {
            ConvertBones(mesh, meshData.Bones);
        }

        return mesh;
    }

    /// <summary>
    /// Bones are added in list order, each with its name and its converted bind pose.
    /// </summary>
    private static void ConvertBones(MeshX mesh, List<ResoniteLink.Bone> bones)
    {
        foreach (var bone in bones)
        {
            mesh.AddBone(bone.Name).BindPose = ResoniteLinkTypeMapper.ToEngine(bone.BindPose);
        }
    }

    /// <summary>
    /// Handles the three JSON submesh shapes: points, explicit triangle objects, and a flat index
    /// list. Any other type, including null, falls through to the default branch and is skipped
    /// without error.
    /// </summary>
    private static void ConvertSubmesh(MeshX mesh, ResoniteLink.Submesh submeshData)
    {
        switch (submeshData)
        {
            case ResoniteLink.PointSubmesh pointsData:
                {
                    var submesh = mesh.AddSubmesh<Elements.Assets.PointSubmesh>();
                    // SetCount sizes the submesh before the copy, with one index per point.
                    submesh.SetCount(pointsData.VertexIndices.Count);
                    pointsData.VertexIndices.CopyTo(submesh.RawIndicies);
                }
                break;

            case ResoniteLink.TriangleSubmesh trianglesData:
                {
                    var submesh = mesh.AddSubmesh<Elements.Assets.TriangleSubmesh>();
                    // Sized by triangle count, then each triangle's three vertex indices are
                    // written at slot i.
                    submesh.SetCount(trianglesData.Triangles.Count);

                    for (int i = 0; i < trianglesData.Triangles.Count; i++)
                    {
                        var triangle = trianglesData.Triangles[i];
                        submesh.SetTriangle(i, triangle.Vertex0Index, triangle.Vertex1Index, triangle.Vertex2Index);
                    }
                }
                break;

            case ResoniteLink.TriangleSubmeshFlat trianglesData:
                {
                    // The flat list holds index triples. For example, 9 indices give 3 triangles,
                    // while 10 indices throw before any submesh is added.
                    if (trianglesData.VertexIndices.Count % 3 != 0)
                        throw new Exception("Number of vertex indicies for triangle submesh must be divisible by 3");

                    var submesh = mesh.AddSubmesh<Elements.Assets.TriangleSubmesh>();
                    submesh.SetCount(trianglesData.VertexIndices.Count / 3);

                    trianglesData.VertexIndices.CopyTo(submesh.RawIndicies);
                }
                break;

            default:
                return;
        }
    }

    private static void ConvertBlendShape(MeshX mesh, ResoniteLink.BlendShape blendshapeData)
    {
        // Each frame must carry exactly one position delta per vertex. Normal and tangent deltas
        // are optional per frame, but as soon as any frame supplies them, HasNormals or
        // HasTangents is set for the whole shape. For example, on a 100-vertex mesh, a frame with
        // 99 position deltas throws.
        Elements.Assets.BlendShape blendshape = mesh.AddBlendShape(blendshapeData.Name);

        foreach (ResoniteLink.BlendshapeFrame frameData in blendshapeData.Frames)
        {
            BlendShapeFrame frame = blendshape.AddFrame(frameData.Position);

            // The check runs after AddFrame, so the frame already exists when the exception is
            // thrown; the exception still fails the whole import.
            if (frameData.PositionDeltas.Count != mesh.VertexCount)
                throw new Exception("Number of position deltas on a blendshape frame must match vertex count");

            for (int i = 0; i < frameData.PositionDeltas.Count; i++)
                frame.RawPositions[i] = ResoniteLinkTypeMapper.ToEngine(frameData.PositionDeltas[i]);

            if (frameData.NormalDeltas != null)
            {
                if (frameData.NormalDeltas.Count != mesh.VertexCount)
                    throw new Exception("Number of normal deltas on a blendshape frame must match vertex count");

                blendshape.HasNormals = true;
                for (int i = 0; i < frameData.NormalDeltas.Count; i++)
                    frame.RawNormals[i] = ResoniteLinkTypeMapper.ToEngine(frameData.NormalDeltas[i]);
            }

            if (frameData.TangentDeltas != null)
            {
                if (frameData.TangentDeltas.Count != mesh.VertexCount)
                    throw new Exception("Number of tangent deltas on a blendshape frame must match vertex count");

                blendshape.HasTangents = true;
                for (int i = 0; i < frameData.TangentDeltas.Count; i++)
                    frame.RawTangents[i] = ResoniteLinkTypeMapper.ToEngine(frameData.TangentDeltas[i]);
            }
        }

        // Called once, after every frame of this shape has been added.
        blendshape.NormalizeFrameWeights();
    }

    /// <summary>
    /// Fills at most four slots in the order given, then sorts and normalizes the binding. Five or
    /// more weights throw NotSupportedException and fail the import.
    /// </summary>
    private static BoneBinding ConvertBoneBinding(List<ResoniteLink.BoneWeight> weights)
    {
        if (weights.Count > 4)
        {
            throw new NotSupportedException("Maximum of 4 bone weights is currently supported");
        }

        BoneBinding binding = new BoneBinding();

        for (int i = 0; i < weights.Count; i++)
        {
            binding.SetBinding(i, weights[i].BoneIndex, weights[i].Weight);
        }

        binding.Sort();
        binding.Normalize();
        return binding;
    }

    /// <summary>
    /// The raw path copies whole attribute buffers instead of building vertices one by one.
    /// BoneWeightCount is checked first, so an out-of-range value fails before MapBuffer runs, and
    /// MapBuffer runs before any of the data spans below are read.
    /// </summary>
    private static MeshX GenerateMesh(ImportMeshRawData meshData)
    {
        if (meshData.BoneWeightCount < 0 || meshData.BoneWeightCount > 4)
        {
            throw new ArgumentException("BoneWeightCount must be between 0 and 4 (inclusive)");
        }

        meshData.MapBuffer();

        var mesh = new MeshX();

        // Setting the vertex count first sizes every raw attribute array that the later copies
        // write into.
        mesh.SetVertexCount(meshData.VertexCount);

        // MemoryMarshal.Cast reinterprets the bytes without converting values, so a span of N
        // ResoniteLink float3 values becomes N engine float3 values. CopyTo throws if the source
        // holds more elements than RawPositions, which fails the import.
        var positions = MemoryMarshal.Cast<ResoniteLink.float3, float3>(meshData.Positions);
        positions.CopyTo(mesh.RawPositions);

        // Each optional stream is switched on in the mesh before its data is copied into the
        // matching Raw array; streams whose flag is false are left untouched.
        if (meshData.HasNormals)
        {
            mesh.HasNormals = true;
            var normals = MemoryMarshal.Cast<ResoniteLink.float3, float3>(meshData.Normals);
            normals.CopyTo(mesh.RawNormals);
        }

        if (meshData.HasTangents)
        {
            mesh.HasTangents = true;
            var tangents = MemoryMarshal.Cast<ResoniteLink.float4, float4>(meshData.Tangents);
            tangents.CopyTo(mesh.RawTangents);
        }

        if (meshData.HasColors)
        {
            mesh.HasColors = true;
            var colors = MemoryMarshal.Cast<ResoniteLink.color, color>(meshData.Colors);
            colors.CopyTo(mesh.RawColors);
        }

        // Each entry gives the dimension of channel i. For example, [2, 3] makes channel 0 2D and
        // channel 1 3D. SetUV_Dimension runs before the copy so the matching raw UV array is used,
        // and any dimension other than 2, 3 or 4 throws.
        for (int i = 0; i < (meshData.UV_Channel_Dimensions?.Count ?? 0); i++)
        {
            int dimension = meshData.UV_Channel_Dimensions[i];

            mesh.SetUV_Dimension(i, dimension);

            switch (dimension)
            {
                case 2:
                    MemoryMarshal.Cast<ResoniteLink.float2, float2>(meshData.AccessUV_2D(i)).CopyTo(mesh.GetRawUVs(i));
                    break;
                case 3:
                    MemoryMarshal.Cast<ResoniteLink.float3, float3>(meshData.AccessUV_3D(i)).CopyTo(mesh.GetRawUVs_3D(i));
                    break;
                case 4:
                    MemoryMarshal.Cast<ResoniteLink.float4, float4>(meshData.AccessUV_4D(i)).CopyTo(mesh.GetRawUVs_4D(i));
                    break;
                default:
                    throw new NotSupportedException($"Unsupported UV channel dimensions: {dimension}");
            }
        }

        // BoneWeights is one flat span read vertex by vertex, and index keeps counting across
        // vertices. For example, with BoneWeightCount 2, vertex 1 reads entries 2 and 3. A span
        // shorter than VertexCount × BoneWeightCount throws from the span indexer.
        if (meshData.BoneWeightCount > 0)
        {
            mesh.HasBoneBindings = meshData.BoneWeightCount > 0;

            Span<ResoniteLink.BoneWeight> weights = meshData.BoneWeights;
            int index = 0;

            for (int v = 0; v < mesh.VertexCount; v++)
            {
                // Taken by ref so SetBinding, Sort and Normalize act directly on the mesh's array
                // element.
                ref var binding = ref mesh.RawBoneBindings[v];
                for (int w = 0; w < meshData.BoneWeightCount; w++)
                {
                    var weight = weights[index++];
                    binding.SetBinding(w, weight.BoneIndex, weight.Weight);
                }
                binding.Sort();
                binding.Normalize();
            }
        }

        // Submeshes, blend shapes and bones use the raw-data overloads of the same helpers, in the
        // same order as the JSON path.
        if (meshData.Submeshes != null)
        {
            foreach (var submeshData in meshData.Submeshes)
            {
                ConvertSubmesh(mesh, submeshData);
            }
        }

        if (meshData.BlendShapes != null)
        {
            foreach (var blendShapeData in meshData.BlendShapes)
            {
                ConvertBlendShape(mesh, blendShapeData);
            }
        }

        if (meshData.Bones != null)
        {
            ConvertBones(mesh, meshData.Bones);
        }

        return mesh;
    }

    /// <summary>
    /// Unlike the JSON overload, any unrecognised submesh type, including null, throws
    /// NotSupportedException instead of being skipped.
    /// </summary>
    private static void ConvertSubmesh(MeshX mesh, ResoniteLink.SubmeshRawData submeshData)
    {
        switch (submeshData)
        {
            case ResoniteLink.PointSubmeshRawData pointsData:
                {
                    var submesh = mesh.AddSubmesh<Elements.Assets.PointSubmesh>();
                    // PointCount sets the submesh size, then the indices are copied into
                    // RawIndicies.
                    submesh.SetCount(pointsData.PointCount);
                    pointsData.Indices.CopyTo(submesh.RawIndicies);
                }
                break;

            case ResoniteLink.TriangleSubmeshRawData trianglesData:
                {
                    // Three checks run before any submesh is added: the count must not be
                    // negative, indices must be present, and their length must be exactly three
                    // times TriangleCount. For example, TriangleCount 4 needs 12 indices.
                    if (trianglesData.TriangleCount < 0)
                    {
                        throw new ArgumentOutOfRangeException("trianglesData", "Number of triangles cannot be negative");
                    }

                    if (trianglesData.Indices == null)
                    {
                        throw new ArgumentException("Missing indice data");
                    }

                    if (trianglesData.Indices.Length != trianglesData.TriangleCount * 3)
                    {
                        throw new ArgumentException($"Number of indices does not match provided triangle count. " +
                            $"Indicie count: {trianglesData.Indices.Length}, TriangleCount: {trianglesData.TriangleCount}");
                    }

                    var submesh = mesh.AddSubmesh<Elements.Assets.TriangleSubmesh>();
                    submesh.SetCount(trianglesData.TriangleCount);

                    trianglesData.Indices.CopyTo(submesh.RawIndicies);
                }
                break;

            default:
                throw new NotSupportedException($"Unsupported submesh type: {submeshData?.GetType()}");
        }
    }

    /// <summary>
    /// HasNormalDeltas and HasTangentDeltas are set once for the whole shape, so every frame must
    /// supply those delta spans when the flags are true. There is no count check here; a delta span
    /// longer than the frame's arrays makes CopyTo throw.
    /// </summary>
    private static void ConvertBlendShape(MeshX mesh, ResoniteLink.BlendShapeRawData blendshapeData)
    {
        Elements.Assets.BlendShape blendshape = mesh.AddBlendShape(blendshapeData.Name);
        blendshape.HasNormals = blendshapeData.HasNormalDeltas;
        blendshape.HasTangents = blendshapeData.HasTangentDeltas;

        foreach (var frameData in blendshapeData.Frames)
        {
            BlendShapeFrame frame = blendshape.AddFrame(frameData.Position);
            var positionDeltas = MemoryMarshal.Cast<ResoniteLink.float3, float3>(frameData.PositionDeltas);
            positionDeltas.CopyTo(frame.RawPositions);

            // Tested on the blend shape flags set above, not per frame, so every frame follows the
            // same rule.
            if (blendshape.HasNormals)
            {
                var normalDeltas = MemoryMarshal.Cast<ResoniteLink.float3, float3>(frameData.NormalDeltas);
                normalDeltas.CopyTo(frame.RawNormals);
            }

            if (blendshape.HasTangents)
            {
                var tangentDeltas = MemoryMarshal.Cast<ResoniteLink.float3, float3>(frameData.TangentDeltas);
                tangentDeltas.CopyTo(frame.RawTangents);
            }
        }

        // Applied once, after all frames of this shape exist, as in the JSON overload.
        blendshape.NormalizeFrameWeights();
    }

    public void Import(ResoniteLinkService service, ImportTexture2DFile file)
    {
        RunImportTask(service, file, async () =>
        {
            // Copied into the local database without decoding, the same way as an audio file
            // import.
            return await LocalDB.ImportLocalAssetAsync(file.FilePath, LocalDB.ImportLocation.Copy, null, null);
        });
    }

    public void Import(ResoniteLinkService service, ImportTexture2DRawData rawData)
    {
        RunImportTask(service, rawData, async () =>
        {
            var bitmap = GenerateBitmap(rawData);

            // The 8-bit bitmap is saved with the "webp" format string, while the HDR overload
            // below uses "exr".
            return await LocalDB.SaveAssetAsync(bitmap, "webp", int.MaxValue, true);
        });
    }

    public void Import(ResoniteLinkService service, ImportTexture2DRawDataHDR rawData)
    {
        RunImportTask(service, rawData, async () =>
        {
            var bitmap = GenerateBitmap(rawData);

            return await LocalDB.SaveAssetAsync(bitmap, "exr", int.MaxValue, true);
        });
    }

    /// <summary>
    /// Uses the same color-profile parsing as the 8-bit cubemap: sRGB when blank, a
    /// case-insensitive enum name otherwise, and ArgumentException when the name is not recognised.
    /// The bitmap has no mipmaps, and every one of the Width × Height pixels is written once.
    /// </summary>
    private Bitmap2D GenerateBitmap(ImportTexture2DRawData rawData)
    {
        Renderite.Shared.ColorProfile colorProfile = Renderite.Shared.ColorProfile.sRGB;

        if (!String.IsNullOrWhiteSpace(rawData.ColorProfile)
            && !Enums.TryParse(rawData.ColorProfile, true, out colorProfile))
        {
            throw new ArgumentException("Invalid color profile");
        }

        Bitmap2D bitmap = new Bitmap2D(rawData.Width, rawData.Height, Renderite.Shared.TextureFormat.RGBA32, false, colorProfile, true);

        ResoniteLink.Span2D<ResoniteLink.color32> data = rawData.AccessRawData();
        for (int y = 0; y < rawData.Height; y++)
            for (int x = 0; x < rawData.Width; x++)
                bitmap.SetPixel32(x, y, ResoniteLinkTypeMapper.ToEngine(data[x, y]));

        return bitmap;
    }

    private Bitmap2D GenerateBitmap(ImportTexture2DRawDataHDR rawData)
    {
        // The HDR bitmap is always RGBAHalf with the Linear profile; no color-profile field is
        // read.
        Bitmap2D bitmap = new Bitmap2D(rawData.Width, rawData.Height, Renderite.Shared.TextureFormat.RGBAHalf, false, Renderite.Shared.ColorProfile.Linear, true);

        ResoniteLink.Span2D<ResoniteLink.color> data = rawData.AccessRawData();
        for (int y = 0; y < rawData.Height; y++)
            for (int x = 0; x < rawData.Width; x++)
                bitmap.SetPixel(x, y, ResoniteLinkTypeMapper.ToEngine(data[x, y]));

        return bitmap;
    }

    /// <summary>
    /// Changes the format only upward, checking in order: an identical format is a no-op, a switch
    /// from a non-HDR to an HDR format always happens, and otherwise the new format wins only if it
    /// has more bits per pixel. Equal or fewer bits leave the current format in place.
    /// </summary>
    private static void PromoteFormat(Renderite.Shared.TextureFormat newFormat, ref CubemapFormat bitmap)
    {
        if (bitmap.format == newFormat)
        {
            return;
        }

        if (newFormat.IsHDR() && !bitmap.format.IsHDR())
        {
            bitmap.format = newFormat;
            return;
        }

        if (newFormat.GetBitsPerPixel() > bitmap.format.GetBitsPerPixel())
        {
            bitmap.format = newFormat;
            return;
        }
    }

    /// <summary>
    /// Wraps a single TextureFormat so PromoteFormat can update it through a ref parameter; the
    /// field layout is left to the runtime.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct CubemapFormat
    {
        public Renderite.Shared.TextureFormat format;
    }
}
