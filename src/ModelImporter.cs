/*
 * Turns a scene loaded through Assimp into engine slots, renderers, materials, textures and
 * animation assets under a target slot and an assets slot. The work runs as coroutines that
 * alternate between Context.ToBackground for file conversion and local database imports, and
 * Context.ToWorld for creating slots and components. One ModelImportData object carries the state
 * of a single import: node-to-slot maps and caches of materials, textures and texture providers,
 * so that each is built once and reused across nodes. PreprocessScene mirrors the scene on X to
 * change handedness, rewriting node transforms, bone offsets, vertices and animation keys.
 * ImportModelAsync wraps the import coroutine in a Task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Assimp;
using Elements.Core;
using Elements.Assets;
using Renderite.Shared;
using FenrefenEngine.Store;
using FenrefenEngine.FinalIK;

namespace FenrefenEngine;

public static partial class ModelImporter
{
    /// <summary>
    /// An Assimp IOSystem that logs each requested path and returns null instead of a stream, so it
    /// only records which files were asked for.
    /// </summary>
    private class TestIOSystem : IOSystem
    {
        public override IOStream? OpenFile(string pathToFile, FileIOMode fileMode)
        {
            UniLog.Log("OpenFile: " + pathToFile);
            return null;
        }
    }

    /// <summary>
    /// Cache key for textureProviders. The same file with a different U or V wrap mode or filtering
    /// gets its own StaticTexture2D, because these settings live on the provider. For example,
    /// "a.png" clamped and "a.png" repeated become two providers over one imported file.
    /// </summary>
    private readonly struct TextureId : IEquatable<TextureId>
    {
        public readonly string filePath;
        public readonly Renderite.Shared.TextureWrapMode wrapU;
        public readonly Renderite.Shared.TextureWrapMode wrapV;
        public readonly bool pointFiltering;

        public TextureId(string filePath, Renderite.Shared.TextureWrapMode wrapU, Renderite.Shared.TextureWrapMode wrapV,
            bool pointFiltering)
        {
            this.filePath = filePath;
            this.wrapU = wrapU;
            this.wrapV = wrapV;
            this.pointFiltering = pointFiltering;
        }

        public override bool Equals(object? obj)
        {
            if (obj is not TextureId other)
                return false;
            return Equals(other);
        }

        public bool Equals(TextureId other)
        {
            // Compares all four fields. filePath uses ordinal string equality, so paths that
            // differ only in letter case are distinct keys.
            return filePath == other.filePath && wrapU == other.wrapU && wrapV == other.wrapV &&
                   pointFiltering == other.pointFiltering;
        }

        public override int GetHashCode()
        {
            // Combines the same four fields that Equals compares, so equal keys always hash alike
            // in the dictionary.
            return HashCode.Combine(filePath, wrapU, wrapV, pointFiltering);
        }

        public static bool operator ==(TextureId left, TextureId right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TextureId left, TextureId right)
        {
            return !(left == right);
        }
    }

    /// <summary>
    /// Result of ImportTexture, cached per material texture path. url is null when the file could
    /// not be resolved, and GenerateTextureProvider then stores a null provider.
    /// </summary>
    private readonly struct TextureData
    {
        public readonly Uri url;
        public readonly string name;

        public TextureData(Uri url, string name)
        {
            this.url = url;
            this.name = name;
        }
    }

    /// <summary>
    /// State for one import run. The ImportNode, ImportMaterial, GenerateTextureProvider and
    /// ImportTexture coroutines all read and fill its maps, so a single instance must be passed
    /// through the whole import.
    /// </summary>
    private class ModelImportData
    {
        public readonly IProgressIndicator? Progress;

        public readonly Assimp.Scene Scene;

        /// <summary>
        /// One slot per Assimp node, filled by RegisterSlot as ImportNode creates the slots.
        /// </summary>
        private Dictionary<Node, Slot> nodeMappings = new Dictionary<Node, Slot>();
        /// <summary>
        /// Holds the first slot registered under each node name. Later nodes with the same name do
        /// not replace it.
        /// </summary>
        private Dictionary<string, Slot> nameMappings = new Dictionary<string, Slot>();

        /// <summary>
        /// Bone name to node for each mesh. It can be stored before any slots exist and is turned
        /// into slots later by TryGetBoneMapping.
        /// </summary>
        private Dictionary<StaticMesh, Dictionary<string, Node>> rawBoneMappings =
            new Dictionary<StaticMesh, Dictionary<string, Node>>();

        /// <summary>
        /// Converted bone mappings, cached so each mesh is converted only once.
        /// </summary>
        private Dictionary<StaticMesh, Dictionary<string, Slot>> boneMappings =
            new Dictionary<StaticMesh, Dictionary<string, Slot>>();

        public readonly float3 LocalPosition;
        public readonly string File;
        public readonly string FileRoot;

        public readonly Slot targetSlot;
        public readonly Slot assetsSlot;
        public readonly World targetWorld;

        public readonly LocalDB localDB;

        /// <summary>
        /// Every renderer created for a mesh that has bone bindings or blend shapes, collected by
        /// ImportNode.
        /// </summary>
        public List<SkinnedMeshRenderer> skinnedRenderers = new List<SkinnedMeshRenderer>();
        public List<IAssetProvider<Animation>> animations = new List<IAssetProvider<Animation>>();
        /// <summary>
        /// ImportNode reads lastMesh, lastMeshX and lastMeshSubmeshes right after waiting on
        /// ImportMesh and treats them as the result for that node. Nodes are imported one after
        /// another, since ImportNode waits for each child in turn, so they describe only the node
        /// currently being imported.
        /// </summary>
        public IAssetProvider<Mesh>? lastMesh;
        public Elements.Assets.MeshX? lastMeshX;
        /// <summary>
        /// ImportNode reads entry i as the number of material slots to add for the node's i-th
        /// mesh.
        /// </summary>
        public List<int>? lastMeshSubmeshes;
        public readonly ModelImportSettings settings;

        public bool CenteringRunning;

        public FenrefenEngine.FinalIK.VRIK? IK;

        /// <summary>
        /// Keyed by Assimp material index. Meshes that share a material index reuse one provider.
        /// </summary>
        public Dictionary<int, IAssetProvider<Material>> materials
            = new Dictionary<int, IAssetProvider<Material>>();

        /// <summary>
        /// Keyed by the exact path string from the material's texture slot, or by "*N" for embedded
        /// textures.
        /// </summary>
        public Dictionary<string, TextureData> textures = new Dictionary<string, TextureData>();

        /// <summary>
        /// A null value records a texture that could not be resolved, so the failed lookup is not
        /// repeated.
        /// </summary>
        public Dictionary<TextureId, ITexture2DProvider?> textureProviders
            = new Dictionary<TextureId, ITexture2DProvider?>();

        /// <summary>
        /// Keyed by the full file path of external images. Each image is imported once even though
        /// every material scans the folder again.
        /// </summary>
        public Dictionary<string, ITexture2DProvider?> extTextures = new Dictionary<string, ITexture2DProvider?>();

        /// <summary>
        /// Maps each original material to the variant returned for meshes with vertex colors. The
        /// variant can be the material itself.
        /// </summary>
        public Dictionary<IAssetProvider<Material>, IAssetProvider<Material>> vertexColorVariants =
            new Dictionary<IAssetProvider<Material>, IAssetProvider<Material>>();

        public void RegisterBoneMapping(StaticMesh mesh, Dictionary<string, Node> mapping)
        {
            // Dictionary.Add throws if the same mesh is registered twice.
            rawBoneMappings.Add(mesh, mapping);
        }

        public void RegisterSlot(Node node, Slot slot)
        {
            // Add throws on a second registration of the same node, so each node maps to exactly
            // one slot.
            nodeMappings.Add(node, slot);

            // Can have duplicated node names due to splitting
            if (!nameMappings.ContainsKey(node.Name))
                nameMappings.Add(node.Name, slot);
        }

        public Slot? TryGetSlot(Node node)
        {
            if (nodeMappings.TryGetValue(node, out var slot))
                return slot;

            return null;
        }

        public Slot? TryGetSlot(string name)
        {
            if (nameMappings.TryGetValue(name, out var slot))
                return slot;

            return null;
        }

        /// <summary>
        /// Returns the cached slot mapping if it exists. Otherwise it converts the raw node mapping
        /// through nodeMappings and caches it. If no raw mapping was registered, the out variable
        /// from the failed lookup is null, and that null is returned.
        /// </summary>
        public Dictionary<string, Slot> TryGetBoneMapping(StaticMesh mesh)
        {
            if (boneMappings.TryGetValue(mesh, out var mapping))
                return mapping;

            if (rawBoneMappings.TryGetValue(mesh, out var rawMapping))
            {
                mapping = new Dictionary<string, Slot>();

                // The indexer throws KeyNotFoundException for a bone node that has no slot yet.
                // Call this only after ImportNode has registered every node.
                foreach (var kv in rawMapping)
                    mapping.Add(kv.Key, nodeMappings[kv.Value]);

                // Register the mapping, but only when all nodes are convertible (should be always)
                boneMappings.Add(mesh, mapping);
            }

            return mapping;
        }

        /// <summary>
        /// Built once per material and cached. Metallic and Specular materials get a new
        /// vertex-color component on the original's slot with its properties copied. Unlit
        /// materials have UseVertexColors set on the original itself, which also affects every
        /// other renderer using that material.
        /// </summary>
        public IAssetProvider<Material> GetVertexColorVariant(IAssetProvider<Material> material)
        {
            if (vertexColorVariants.TryGetValue(material, out var variant))
                return variant;

            if (material is PBS_Metallic)
            {
                variant = AssetProviderHelper.GetSlot(material).AttachComponent<PBS_VertexColorMetallic>();
                ((Component)variant).CopyProperties((Component)material);
            }
            else if (material is PBS_Specular)
            {
                variant = AssetProviderHelper.GetSlot(material).AttachComponent<PBS_VertexColorSpecular>();
                ((Component)variant).CopyProperties((Component)material);
            }
            else if (material is UnlitMaterial)
            {
                ((UnlitMaterial)material).UseVertexColors.Value = true;
                variant = material;
            }
            else
            {
                // Any other material type is returned unchanged. Because the result is cached,
                // this warning appears only once per material.
                UniLog.Warning("Cannot convert material into VertexColored: " + material.GetType());
                variant = material;
            }

            vertexColorVariants.Add(material, variant);
            return variant;
        }

        /// <summary>
        /// Captures everything the import needs from the target slot up front, including its world,
        /// the engine's local database and its current local position.
        /// </summary>
        public ModelImportData(string file, Assimp.Scene scene, Slot targetSlot, Slot assetSlot,
            ModelImportSettings settings, IProgressIndicator? progressIndicator)
        {
            this.Progress = progressIndicator;
            File = file;
            Scene = scene;
            // Folder of the model file. Relative texture paths and the external texture scan are
            // resolved against it.
            FileRoot = Path.GetDirectoryName(file);
            this.targetSlot = targetSlot;
            assetsSlot = assetSlot;
            targetWorld = targetSlot.World;
            localDB = targetWorld.Engine.LocalDB;
            LocalPosition = targetSlot.LocalPosition;
            this.settings = settings;

            // The extension check lowercases first, so ".GLTF" also selects the GLTF PBR texture
            // format, whatever format the supplied settings held.
            if (Path.GetExtension(file).ToLower() == ".gltf")
            {
                settings.PBR_TextureFormat = PBR_TextureFormat.GLTF;
            }

            skinnedRenderers = new List<SkinnedMeshRenderer>();
        }
    }

    /// <summary>
    /// Starts the import as a coroutine on targetSlot and returns a task that completes with true
    /// once the ImportModel coroutine has run to its end.
    /// </summary>
    public static Task ImportModelAsync(string file, Slot targetSlot, ModelImportSettings settings,
        Slot? assetsSlot = null, IProgressIndicator? progressIndicator = null)
    {
        var completion = new TaskCompletionSource<bool>();
        targetSlot.StartCoroutine(ImportModelWrapper(file, targetSlot, settings, assetsSlot, progressIndicator, completion));
        return completion.Task;
    }

    private static IEnumerator<Context> ImportModelWrapper(string file, Slot targetSlot, ModelImportSettings settings,
    Slot? assetsSlot = null, IProgressIndicator? progressIndicator = null,
    TaskCompletionSource<bool>? completion = null)
    {
        // WaitFor suspends this wrapper until the nested import coroutine finishes. Only after
        // that is the task completed.
        yield return Context.WaitFor(ImportModel(file, targetSlot, settings, assetsSlot, progressIndicator));
        completion!.SetResult(true);
    }

    /// <summary>
    /// Changes handedness by mirroring the whole scene on X. Animation keys are first captured as
    /// mirrored global matrices while the original node transforms are still in place. Next, node
    /// transforms and bone offsets are rewritten, then vertices are flipped. Last, the keys are
    /// brought back into each node's new parent space.
    /// </summary>
    private static void PreprocessScene(Assimp.Scene scene)
    {
        // A scale of -1 on X. Applying it twice gives the identity, which is what lets the later
        // steps undo the mirroring of a node's own axes.
        Matrix4x4 reflection = Matrix4x4.FromScaling(new Vector3D(-1f, 1f, 1f));
        Matrix4x4 identity = Matrix4x4.Identity;
        Vector3D multVector = new Vector3D(-1f, 1f, 1f);

        Dictionary<Node, Matrix4x4> matricies = new Dictionary<Node, Matrix4x4>();
        Dictionary<Bone, Matrix4x4> bones = new Dictionary<Bone, Matrix4x4>();
        Dictionary<NodeAnimationChannel, Matrix4x4[]> positionMatricies = new Dictionary<NodeAnimationChannel, Matrix4x4[]>();
        Dictionary<NodeAnimationChannel, Matrix4x4[]> rotationMatricies = new Dictionary<NodeAnimationChannel, Matrix4x4[]>();

        // This pass must run before AssignLocalMatrices. GetLocalToGlobal reads node.Transform,
        // and reading it after the rewrite would give the already mirrored parent chain.
        foreach (var anim in scene.Animations)
        {
            foreach (var channel in anim.NodeAnimationChannels)
            {
                // FindNode searches depth-first by name, so with duplicate names the first match
                // is used.
                Node node = FindNode(channel.NodeName, scene.RootNode);
                // Keys are local to the node. Multiplying by the parent's original global
                // transform, with the reflection on the left, gives each key in mirrored global
                // space.
                Matrix4x4 nodeLocalToGlobal = reflection * GetLocalToGlobal(node.Parent);

                if (channel.HasPositionKeys)
                {
                    Matrix4x4[] marr = new Matrix4x4[channel.PositionKeys.Count];
                    positionMatricies.Add(channel, marr);

                    for (var i = 0; i < channel.PositionKeys.Count; i++)
                    {
                        // Each position key becomes a translation matrix so that it can pass
                        // through the same matrix chain as the node transforms.
                        Matrix4x4 m = Matrix4x4.FromTranslation(channel.PositionKeys[i].Value);
                        m = nodeLocalToGlobal * m;
                        marr[i] = m;
                    }
                }

                if (channel.HasRotationKeys)
                {
                    Matrix4x4[] marr = new Matrix4x4[channel.RotationKeys.Count];
                    rotationMatricies.Add(channel, marr);

                    for (var i = 0; i < channel.RotationKeys.Count; i++)
                    {
                        QuaternionKey key = channel.RotationKeys[i];
                        Matrix4x4 m = key.Value.GetMatrix();
                        m = nodeLocalToGlobal * m;
                        marr[i] = m;
                    }
                }
            }
        }

        // Starting the recursion with the reflection as the root transform yields every node's
        // mirrored global transform and every bone's mirrored global bind pose.
        GetGlobalMatrices(scene, scene.RootNode, ref reflection, matricies, bones);
        // Starting from identity, each node's local transform is rebuilt from its mirrored global
        // transform, parent first.
        AssignLocalMatrices(scene, scene.RootNode, ref identity, matricies, bones);

        // Transform the vertices of the mesh
        foreach (var mesh in scene.Meshes)
        {
            // The componentwise multiply by (-1, 1, 1) negates X in place. For example, a vertex
            // at (2, 3, 4) moves to (-2, 3, 4), and normals, tangents and bitangents are flipped
            // the same way.
            for (int i = 0; i < mesh.VertexCount; i++)
            {
                // Left Hand Coord System
                mesh.Vertices[i] *= multVector;

                if (mesh.HasNormals)
                {
                    mesh.Normals[i] *= multVector;
                }

                if (mesh.HasTangentBasis)
                {
                    mesh.Tangents[i] *= multVector;
                    mesh.BiTangents[i] *= multVector;
                }
            }

            // Mesh animation attachments get the same X flip, so their vertices stay aligned with
            // the mirrored base mesh.
            foreach (var meshAnim in mesh.MeshAnimationAttachments)
            {
                for (int i = 0; i < meshAnim.VertexCount; i++)
                    meshAnim.Vertices[i] *= multVector;
                if (meshAnim.HasNormals)
                    for (int j = 0; j < meshAnim.VertexCount; j++)
                        meshAnim.Normals[j] *= multVector;
                if (meshAnim.HasTangentBasis)
                    for (int j = 0; j < meshAnim.VertexCount; j++)
                        meshAnim.Tangents[j] *= multVector;
            }
        }

        foreach (var anim in scene.Animations)
        {
            foreach (var channel in anim.NodeAnimationChannels)
            {
                // Left Hand Coord System
                Node node = FindNode(channel.NodeName, scene.RootNode);
                // The parent's global transform is read after AssignLocalMatrices has rewritten
                // it, then inverted to bring the mirrored global key into the new parent space.
                Matrix4x4 nodeLocalToGlobal = GetLocalToGlobal(node.Parent);
                nodeLocalToGlobal.Inverse();

                if (channel.HasPositionKeys)
                {
                    var marr = positionMatricies[channel];
                    for (var i = 0; i < channel.PositionKeys.Count; i++)
                    {
                        Matrix4x4 m = marr[i];
                        m = nodeLocalToGlobal * m;
                        // The reflection on the right matches the one AssignLocalMatrices applies
                        // to node transforms, so keys and rest poses end up in the same
                        // convention.
                        m *= Matrix4x4.FromScaling(new Vector3D(-1f, 1f, 1f));

                        var key = channel.PositionKeys[i];
                        // Only the translation is kept. Scale and rotation from the decomposition
                        // are discarded.
                        m.Decompose(out var _, out var _, out key.Value);
                        channel.PositionKeys[i] = key;
                    }
                }

                if (channel.HasRotationKeys)
                {
                    var marr = rotationMatricies[channel];
                    for (var i = 0; i < channel.RotationKeys.Count; i++)
                    {
                        Matrix4x4 m = marr[i];
                        m = nodeLocalToGlobal * m;
                        m *= Matrix4x4.FromScaling(new Vector3D(-1f, 1f, 1f));

                        var key = channel.RotationKeys[i];
                        // A rotation key carries no scale, so it is decomposed without scaling.
                        m.DecomposeNoScaling(out var v, out var _);
                        // A negated quaternion is the same rotation. The code keeps whichever sign
                        // is nearer the previous key, which earlier iterations of this loop have
                        // already rewritten. For example, if the previous key has w=1 and the
                        // decomposition gives w=-1 with x, y and z at zero, the distances are 2
                        // and 0, so the negated form is chosen. For the first key, i2 is 0 and the
                        // comparison is against that key's own unconverted value.
                        var v2 = new Quaternion(-v.W, -v.X, -v.Y, -v.Z);

                        var i2 = Math.Max(i - 1, 0);
                        var v3 = channel.RotationKeys[i2].Value;

                        var dist1 = MathX.Distance((float4)v3.ToEngine(), (float4)v.ToEngine());
                        var dist2 = MathX.Distance((float4)v3.ToEngine(), (float4)v2.ToEngine());

                        if (dist1 < dist2)
                            key.Value = v;
                        else
                            key.Value = v2;
                        channel.RotationKeys[i] = key;
                    }
                }
            }
        }
    }

    // Split all meshes with multiple sub-meshes to allow equal attach to their own object with their own material
    private static void SplitSubmeshes(Node node)
    {
        // Moves meshes off index 1 one at a time into new sibling nodes that share the node's
        // name, parent and transform, until the node keeps only its first mesh. For example,
        // meshes [5, 6, 7] leave the node with 5 and add two siblings holding 6 and 7.
        while (node.MeshCount > 1)
        {
            var newNode = new Node(node.Name, node.Parent);
            node.Parent.Children.Add(newNode);
            newNode.MeshIndices.Add(node.MeshIndices[1]);
            newNode.Transform = node.Transform;
            node.MeshIndices.RemoveAt(1);
        }

        // The count is taken before recursing, so siblings that the children's splits append to
        // this node's Children are not visited. Each of them holds a single mesh and has no
        // children.
        var childCount = node.ChildCount;

        for (var i = 0; i < childCount; i++)
        {
            SplitSubmeshes(node.Children[i]);
        }
    }

    // Get the transformation matrices of all bones
    private static void GetGlobalMatrices(Assimp.Scene scene, Node node, ref Matrix4x4 localToGlobal,
        Dictionary<Node, Matrix4x4> matrices, Dictionary<Bone, Matrix4x4> bones)
    {
        // A node's global transform is its parent's global transform times its own local
        // transform, carried down through the ref parameter.
        Matrix4x4 nodeLocalToGlobal = localToGlobal * node.Transform;
        matrices.Add(node, nodeLocalToGlobal);

        foreach (int newor in node.MeshIndices)
        {
            foreach (Bone bone in scene.Meshes[newor].Bones)
            {
                // A bone shared by several meshes is recorded once, from the first node reached in
                // depth-first order.
                if (!bones.ContainsKey(bone))
                {
                    // OffsetMatrix maps mesh space into bone space. Its inverse is the bone's bind
                    // pose in mesh space, and the mesh node's global transform lifts that into
                    // global space.
                    Matrix4x4 value = bone.OffsetMatrix;
                    value.Inverse();
                    value = nodeLocalToGlobal * value;

                    bones.Add(bone, value);
                }
            }
        }

        foreach (Node child in node.Children)
        {
            GetGlobalMatrices(scene, child, ref nodeLocalToGlobal, matrices, bones);
        }
    }

    /// <summary>
    /// Each new local transform is the inverse of the new parent global times the mirrored global,
    /// with the reflection on the right. This works out to the old local conjugated by the
    /// reflection, so a translation of (2, 0, 0) becomes (-2, 0, 0) while rotations stay proper.
    /// </summary>
    private static void AssignLocalMatrices(Assimp.Scene scene, Node node, ref Matrix4x4 localToGlobal,
        Dictionary<Node, Matrix4x4> matrices, Dictionary<Bone, Matrix4x4> bones)
    {
        var globalTransform = matrices[node];
        Matrix4x4 globalToLocal = localToGlobal;
        globalToLocal.Inverse();
        Matrix4x4 localTransform = globalToLocal * globalTransform;
        localTransform *= Matrix4x4.FromScaling(new Vector3D(-1f, 1f, 1f));
        node.Transform = localTransform;
        Matrix4x4 nodeLocalToGlobal = localToGlobal * localTransform;
        Matrix4x4 nodeGlobalToLocal = nodeLocalToGlobal;
        nodeGlobalToLocal.Inverse();

        foreach (int meshIndex in node.MeshIndices)
        {
            foreach (Bone bone in scene.Meshes[meshIndex].Bones)
            {
                if (bones.ContainsKey(bone))
                {
                    Matrix4x4 bindPoseMatrix = bones[bone];
                    // The entry is removed once it is used, so a bone shared by several meshes has
                    // its offset rewritten only once.
                    bones.Remove(bone);
                    // The bone's bind pose is taken relative to the mesh node's new global
                    // transform, mirrored on its own axes, then inverted back into offset form.
                    Matrix4x4 globalBoneBindPoseMatrix = nodeGlobalToLocal * bindPoseMatrix;
                    globalBoneBindPoseMatrix *= Matrix4x4.FromScaling(new Vector3D(-1f, 1f, 1f));
                    globalBoneBindPoseMatrix.Inverse();
                    bone.OffsetMatrix = globalBoneBindPoseMatrix;
                }
            }
        }

        foreach (Node child in node.Children)
        {
            AssignLocalMatrices(scene, child, ref nodeLocalToGlobal, matrices, bones);
        }
    }

    /// <summary>
    /// Depth-first, pre-order search that returns the first node whose name matches, or null when
    /// no node in the subtree has that name.
    /// </summary>
    private static Node? FindNode(string name, Node root)
    {
        if (root.Name == name)
        {
            return root;
        }

        Node? found;

        foreach (var child in root.Children)
        {
            found = FindNode(name, child);
            if (found is not null)
                return found;
        }

        return null;
    }

    /// <summary>
    /// Re-expresses a matrix given in the local space of 'from' in the local space of 'to', by
    /// going through global space.
    /// </summary>
    private static Matrix4x4 TransformFromTo(Matrix4x4 matrix, Node from, Node to)
    {
        matrix = GetLocalToGlobal(from) * matrix;
        Matrix4x4 globalToLocal = GetLocalToGlobal(to);
        globalToLocal.Inverse();
        matrix = globalToLocal * matrix;
        return matrix;
    }

    /// <summary>
    /// Walks up to the root, multiplying each parent's transform on the left, so the root's
    /// transform ends up outermost. A null node, such as the root's parent, gives the identity.
    /// </summary>
    private static Matrix4x4 GetLocalToGlobal(Node node)
    {
        if (node is null) return Matrix4x4.Identity;

        // We do it this way to prevent allocations of Matrix4x4 each recursion.
        var matrix = node.Transform;
        while (node.Parent is not null)
        {
            node = node.Parent;
            matrix = node.Transform * matrix;
        }

        return matrix;
    }

    /// <summary>
    /// Attaches an IKDraggableOffset to the slot and points it at the solver and at the given
    /// position, rotation and weight fields.
    /// </summary>
    private static void SetupDraggable(Slot slot, FinalIK.IKSolver solver, Sync<float3> position, Sync<floatQ> rotation,
        Sync<float> weight)
    {
        var drag = slot.AttachComponent<FinalIK.IKDraggableOffset>();
        drag.Solver.Target = solver;
        drag.PositionTarget.Target = position;
        drag.RotationTarget.Target = rotation;
        drag.Weight.Target = weight;
    }

    private static void PreprocessBone(BoneNode boneNode)
    {
        foreach (var child in boneNode.children)
        {
            PreprocessBone(child);
        }
    }

    /// <summary>
    /// Creates a centered pivot for every MeshRenderer under the slot and makes that pivot
    /// snappable.
    /// </summary>
    private static void SetupSnappable(Slot s)
    {
        foreach (MeshRenderer item in s.GetComponentsInChildren<MeshRenderer>(null, false, false))
        {
            Snapper.MakeSnappable(SlotPositioning.CreatePivotAtCenter(item.Slot, false));
        }

        SetupPedestal(s);
    }

    /// <summary>
    /// Converts an animation's tick duration to seconds, and gives the factor that converts key
    /// times. For example, 48 ticks at 24 ticks per second gives 2 s and a scale of 1/24. When the
    /// rate is not positive, or the lowercased path contains ".fbx", ticks are read as
    /// milliseconds, so 2000 ticks give 2 s.
    /// </summary>
    private static void GetDuration(ModelImportData data, Assimp.Animation anim, out float duration, out float timeScale)
    {
        duration = (float)anim.DurationInTicks;
        timeScale = 1;
        if (anim.TicksPerSecond > 0 && !data.File.ToLower().Contains(".fbx"))
        {
            duration = duration / (float)anim.TicksPerSecond;
            timeScale = 1f / (float)anim.TicksPerSecond;
        }
        else //fallback on wrong ticks per second, this seem to work
        {
            duration *= 0.001f;
            timeScale = 0.001f;
        }
    }

    /// <summary>
    /// Builds AnimX data on the background context: either one joined animation or one per Assimp
    /// animation. Each is saved as an LZMA temp file and moved into the local database. Then, on
    /// the world context, one StaticAnimationProvider per stored URL is attached to the assets
    /// slot.
    /// </summary>
    private static IEnumerator<Context> ImportAnimations(ModelImportData data)
    {
        Assimp.Scene scene = data.Scene;
        Slot assetsSlot = data.assetsSlot;

        if (scene.HasAnimations)
        {
            bool joinAnims = true;
            float globalDuration = -1;

            foreach (var anim in scene.Animations)
            {
                // This is possible because AnimX supports multiple tracks targeting the same property and values can be interpolated
                // This should work in theory, but haven't exhaustively tested this in practice. Originally I just imported each anim
                // separately, but then I started running into duplicated track name exceptions for animations that don't properly set
                // their targets in the FBX, so we have to interpolate when combining them all
                if (anim.NodeAnimationChannelCount != 1)
                {
                    // If any animation does not have exactly one channel, joining is off for all
                    // of them, and the partly computed globalDuration is not used.
                    joinAnims = false;
                    break;
                }

                GetDuration(data, anim, out float newDuration, out _);
                // The joined length is the longest duration seen, starting from -1.
                globalDuration = MathX.Max(newDuration, globalDuration);
            }

            var animations = new List<AnimX>();
            if (joinAnims)
            {
                // The joined animation is named after the model's file path.
                AnimX joinedAnim = new AnimX(globalDuration, data.File);
                animations.Add(joinedAnim);
            }

            for (int i = 0; i < scene.AnimationCount; i++)
            {
                var anim = scene.Animations[i];
                data.Progress?.UpdateProgress(0, anim.Name, null);
                
                // Skipped animations still counted toward the joined length in the loop above.
                if (anim.DurationInTicks <= 1)
                    continue;
                
                if (!anim.HasNodeAnimations) {
                    continue;
                }
                
                GetDuration(data, anim, out float duration, out float timeScale);

                UniLog.Log("Importing animation: " + anim.Name + ", nodeChannelCount: " + anim.NodeAnimationChannelCount +
                          ", Duration in ticks: " + anim.DurationInTicks + ", TicksPerSecond: " + anim.TicksPerSecond +
                          $", Duration: {duration}, TimeScale: {timeScale}");

                AnimX? animX;
                if (joinAnims)
                {
                    animX = animations[0];
                }
                else
                {
                    animX = new AnimX((float)duration, anim.Name);
                    animations.Add(animX);
                }

                // Starting at 0 means only negative key times cause a shift. For example, an
                // earliest key at -5 ticks gives an offset of 5, so keys at -5 and 10 land at 0
                // and 15 before timeScale is applied.
                double minKeyframeTime = 0;
                // Find negative time offset
                for (int j = 0; j < anim.NodeAnimationChannelCount; j++)
                {
                    var channel = anim.NodeAnimationChannels[j];
                    foreach (var key in channel.PositionKeys)
                    {
                        minKeyframeTime = MathX.Min(key.Time, minKeyframeTime);
                    }

                    foreach (var key in channel.RotationKeys)
                    {
                        minKeyframeTime = MathX.Min(key.Time, minKeyframeTime);
                    }

                    foreach (var key in channel.ScalingKeys)
                    {
                        minKeyframeTime = MathX.Min(key.Time, minKeyframeTime);
                    }
                }

                if (minKeyframeTime < 0)
                    UniLog.Warning("Minimum keyframe time before 0: " + minKeyframeTime + ", offseting");

                double offset = MathX.Abs(minKeyframeTime);
                for (int j = 0; j < anim.NodeAnimationChannelCount; j++)
                {
                    var channel = anim.NodeAnimationChannels[j];
                    if (channel.PositionKeyCount > 0)
                    {
                        // A duplicate track is only warned about and is still added. With joined
                        // animations this gives several tracks on one property.
                        if (animX.FindTrack(channel.NodeName, "Position") is not null)
                        {
                            UniLog.Warning(
                                $"Position Animation track with duplicate name. Index: {j}, Node: {channel.NodeName}, Anim: {animX.Name}");
                        }

                        var track = animX.AddTrack<CurveFloat3AnimationTrack>();
                        track.Node = channel.NodeName;
                        track.Property = "Position";

                        foreach (var key in channel.PositionKeys)
                        {
                            // The shifted tick time is cast to float and then multiplied by
                            // timeScale to get seconds.
                            track.InsertKeyFrame(key.Value.ToEngine(),
                                (float)(key.Time + offset) * timeScale,
                                KeyframeInterpolation.Linear);
                        }
                    }

                    if (channel.RotationKeyCount > 0)
                    {
                        if (animX.FindTrack(channel.NodeName, "Rotation") is not null)
                        {
                            UniLog.Warning(
                                $"Rotation Animation track with duplicate name. Index: {j}, Node: {channel.NodeName}, Anim: {animX.Name}");
                        }

                        var track = animX.AddTrack<CurveFloatQAnimationTrack>();
                        track.Node = channel.NodeName;
                        track.Property = "Rotation";

                        foreach (var key in channel.RotationKeys)
                        {
                            track.InsertKeyFrame(key.Value.ToEngine(),
                                (float)(key.Time + offset) * timeScale,
                                KeyframeInterpolation.Linear);
                        }
                    }

                    if (channel.ScalingKeyCount > 0)
                    {
                        if (animX.FindTrack(channel.NodeName, "Scale") is not null)
                        {
                            UniLog.Warning(
                                $"Scale Animation track with duplicate name. Index: {j}, Node: {channel.NodeName}, Anim: {animX.Name}");
                        }

                        var track = animX.AddTrack<CurveFloat3AnimationTrack>();
                        track.Node = channel.NodeName;
                        track.Property = "Scale";

                        foreach (var key in channel.ScalingKeys)
                        {
                            track.InsertKeyFrame(key.Value.ToEngine(),
                                (float)(key.Time + offset) * timeScale,
                                KeyframeInterpolation.Linear);
                        }
                    }
                }
            }

            List<Uri> urls = new List<Uri>();
            foreach (var animX in animations)
            {
                // The LZMA file is written to a temp path and moved into the local database.
                // .Result blocks this coroutine until that import completes.
                var tempPath = data.localDB.GetTempFilePath("animx");
                animX.SaveToFile(tempPath, AnimX.Encoding.LZMA);

                urls.Add(data.localDB.ImportLocalAssetAsync(tempPath, LocalDB.ImportLocation.Move).Result);
            }

            // Components can only be attached on the world context, so the switch happens after
            // all files are stored.
            yield return Context.ToWorld();

            foreach (var url in urls)
            {
                var provider = data.assetsSlot.AttachComponent<StaticAnimationProvider>();
                provider.URL.Value = url;
                data.animations.Add(provider);
            }
        }
    }

    /// <summary>
    /// Imports one node and then its subtree. It waits for the node's mesh and any missing
    /// materials, then on the world context creates the slot, applies the transform, registers the
    /// slot, and adds a renderer and colliders. It then returns to the background and imports the
    /// children one by one.
    /// </summary>
    private static IEnumerator<Context> ImportNode(Node node, Slot targetSlot, ModelImportData data)
    {
        if (node.MeshCount > 0)
        {
            yield return Context.WaitFor(ImportMesh(node.MeshIndices, data));
        }

        IAssetProvider<Material>[] materialProviders = new IAssetProvider<Material>[node.MeshCount];

        // Read right after the mesh wait. The material waits below do not change it. For a node
        // with no meshes it still holds the previous mesh, but it is only used when MeshCount > 0.
        IAssetProvider<Mesh> meshProvider = data.lastMesh;
        
        for (int i = 0; i < node.MeshCount; i++)
        {
            var meshIdx = node.MeshIndices[i];
            var assimpMesh = data.Scene.Meshes[meshIdx];

            // The first node that uses a material index imports it. Later nodes find it in the
            // cache.
            if (!data.materials.TryGetValue(assimpMesh.MaterialIndex, out var provider))
            {
                yield return Context.WaitFor(ImportMaterial(assimpMesh.MaterialIndex, data));
                provider = data.materials[assimpMesh.MaterialIndex];
            }

            materialProviders[i] = provider;
        }

        yield return Context.ToWorld();

        Slot nodeSlot = targetSlot.AddSlot(node.Name);

        var transform = node.Transform;
        var matrix = transform.ToEngine();
        // The engine matrix is split into position, rotation and scale to set the slot's local
        // fields.
        matrix.Decompose(out var pos, out var rot, out var scale);

        nodeSlot.LocalScale = scale;
        // Normalizing removes small drift that the decomposition leaves in the rotation.
        nodeSlot.LocalRotation = rot.Normalized;
        nodeSlot.LocalPosition = pos;

        data.RegisterSlot(node, nodeSlot);

        if (node.MeshCount > 0)
        {
            MeshRenderer meshRenderer;
            // Bone bindings or blend shapes need a skinned renderer. Its bounds use the accurate
            // realtime method, and it is recorded in skinnedRenderers.
            if (data.lastMeshX.HasBoneBindings || data.lastMeshX.BlendShapeCount > 0)
            {
                var skinnedRenderer = nodeSlot.AttachComponent<SkinnedMeshRenderer>();
                skinnedRenderer.BoundsComputeMethod.Value = SkinnedBounds.SlowRealtimeAccurate;
                meshRenderer = skinnedRenderer;
                data.skinnedRenderers.Add(skinnedRenderer);
            }
            else
            {
                meshRenderer = nodeSlot.AttachComponent<MeshRenderer>();
            }

            meshRenderer.Mesh.Target = meshProvider;

            for (int i = 0; i < materialProviders.Length; i++)
            {
                // One material slot is added per submesh, repeating the mesh's material. For
                // example, mesh 0 with 2 submeshes and mesh 1 with 1 give slots [m0, m0, m1].
                for (var j = 0; j < data.lastMeshSubmeshes[i]; ++j)
                {
                    var provider = materialProviders[i];
                    // With vertex colors, the cached vertex-color variant replaces the material.
                    if (data.lastMeshX.HasColors)
                    {
                        UniLog.Log("MeshX has vertex colors");
                        provider = data.GetVertexColorVariant(provider);
                    }

                    meshRenderer.Materials.Add().Target = provider;
                }
            }

            // Colliders are added only to meshes without bones. A mesh whose first submesh is
            // points has no triangles for a MeshCollider, so it gets a convex hull instead.
            if (data.settings.GenerateColliders && !data.lastMeshX.HasBoneBindings &&
                data.lastMeshX.SubmeshCount > 0)
            {
                if (data.lastMeshX.GetSubmesh(0) is PointSubmesh)
                {
                    var meshCol = nodeSlot.AttachComponent<ConvexHullCollider>();
                    meshCol.Mesh.Target = meshProvider;
                }
                else // All Other Models
                {
                    var meshCol = nodeSlot.AttachComponent<MeshCollider>();
                    meshCol.Mesh.Target = meshProvider;
                }
            }

            if (data.settings.Center)
            {
                // Centering runs as a separate world coroutine for every node with a mesh, and
                // this coroutine does not wait for it.
                data.targetWorld.Coroutines.StartCoroutine(Center(data), null, null);
            }
        }

        // Children are imported from the background context, each awaited, so sibling order
        // follows node.Children.
        yield return Context.ToBackground();

        if (node.HasChildren)
        {
            foreach (var child in node.Children)
            {
                yield return Context.WaitFor(ImportNode(child, nodeSlot, data));
            }
        }
    }

    /// <summary>
    /// Creates the material's slot first, then collects texture mappings from the material's own
    /// texture slots and, if enabled, from image files in the model folder. MaterialMapper then
    /// builds the material on the world context, and the result is stored under its index for
    /// reuse.
    /// </summary>
    private static IEnumerator<Context> ImportMaterial(int index, ModelImportData data)
    {
        var scene = data.Scene;
        var mat = scene.Materials[index];
        data.Progress?.UpdateProgress(0, mat.Name);

        yield return Context.ToWorld();
        Slot materialSlot = data.assetsSlot.AddSlot("Material: " + mat.Name);

        yield return Context.ToBackground();
        TextureSlot[] allMaterialTextures = mat.GetAllMaterialTextures();
        List<TextureMapping> textureMappings = new List<TextureMapping>(allMaterialTextures.Length);
        for (int i = 0; i < allMaterialTextures.Length; i++)
        {
            TextureSlot textureSlot = allMaterialTextures[i];
            // Blank paths are skipped. This also guarantees that ImportTexture can read path[0].
            if (!string.IsNullOrWhiteSpace(textureSlot.FilePath))
            {
                // The filtering part of the key comes from a setting, so it is the same for the
                // whole import and only the wrap modes vary per slot.
                var textureId = new TextureId(
                    textureSlot.FilePath,
                    AssimpExtensions.ToEngine(textureSlot.WrapModeU),
                    AssimpExtensions.ToEngine(textureSlot.WrapModeV),
                    data.settings.ForcePointFiltering);

                UniLog.Log(
                    $"WrapMode: {textureSlot.WrapModeU} {textureSlot.WrapModeV}, Flags: {textureSlot.Flags}");

                // GenerateTextureProvider always adds an entry for this id, even a null one, so
                // the indexer below finds it.
                if (!data.textureProviders.TryGetValue(textureId, out var texture))
                {
                    yield return Context.WaitFor(GenerateTextureProvider(textureId, data));
                    texture = data.textureProviders[textureId];
                }

                // The texture can be null here when the file was not found, and the mapping is
                // added anyway.
                textureMappings.Add(new TextureMapping(textureSlot, texture));
            }
        }

        // Funny hack to extract external textures because Assimp won't see them otherwise
        if (data.settings.ImportExternalTextures)
        {
            // Only the model's own folder is listed. Every image there is checked for each
            // material.
            string[] files = Directory.GetFiles(data.FileRoot);
            foreach (var file in files)
            {
                // Only append files of type image
                if (AssetHelper.IdentifyClass(file, true) != AssetClass.Texture)
                    continue;
                data.Progress?.UpdateProgress(-1, Path.GetFileName(file));

                Uri? uri = null;
                // The stripped name both decides whether the file is included and names the
                // mapping passed to MaterialMapper.
                var name = data.settings.StripExternalName(Path.GetFileNameWithoutExtension(file));
                if (data.settings.ImportExternal(name))
                {
                    if (!data.extTextures.TryGetValue(file, out var texture))
                    {
                        var extension = Path.GetExtension(file).ToLower();

                        // JPG and PNG files with no size limit under Auto are copied as they are.
                        // Everything else is re-encoded into the selected format.
                        if ((extension == ".jpg" || extension == ".jpeg" || extension == ".png")
                            && data.settings.MaxTextureSize <= 0
                            && data.settings.TextureConversion == TextureConversion.Auto)
                        {
                            uri = data.localDB.ImportLocalAssetAsync(file, LocalDB.ImportLocation.Copy).Result;
                        }
                        else
                        {
                            switch (data.settings.TextureConversion)
                            {
                                case TextureConversion.PNG:
                                    {
                                        var tempLocation = data.localDB.GetTempFilePath("png");

                                        TextureEncoder.ConvertToPNG(file, tempLocation, data.settings.MaxTextureSize);
                                        uri = data.localDB.ImportLocalAssetAsync(tempLocation,
                                            LocalDB.ImportLocation.Move).Result;
                                        break;
                                    }
                                case TextureConversion.JPEG:
                                    {
                                        var tempLocation = data.localDB.GetTempFilePath("jpg");

                                        TextureEncoder.ConvertToJPG(file, tempLocation, data.settings.MaxTextureSize);
                                        uri = data.localDB.ImportLocalAssetAsync(tempLocation,
                                            LocalDB.ImportLocation.Move).Result;
                                        break;
                                    }
                                // Under Auto, anything not copied above, including .webp files and
                                // files with a size limit, is encoded as WEBP at quality 100.
                                case TextureConversion.Auto:
                                case TextureConversion.WEBP:
                                    {
                                        var tempLocation = data.localDB.GetTempFilePath("webp");

                                        TextureEncoder.ConvertToWEBP(file, tempLocation, data.settings.MaxTextureSize, 100);
                                        uri = data.localDB.ImportLocalAssetAsync(tempLocation,
                                            LocalDB.ImportLocation.Move).Result;
                                        break;
                                    }
                                default:
                                    throw new Exception(
                                        "Invalid conversion format: " + data.settings.TextureConversion);
                            }
                        }

                        // The texture component is created on the world context, and the coroutine
                        // then returns to the background for the next file.
                        yield return Context.ToWorld();

                        var textureSlot = data.assetsSlot.AddSlot(Path.GetFileName(file)).AttachComponent<StaticTexture2D>();
                        textureSlot.URL.Value = uri;
                        texture = textureSlot;

                        data.extTextures.Add(file, texture);

                        yield return Context.ToBackground();
                    }

                    textureMappings.Add(new TextureMapping(name, texture));
                }
            }
        }

        yield return Context.ToWorld();

        // MaterialMapper chooses and fills the material from the source material and the collected
        // mappings.
        var mapped = data.settings.MaterialMapper(materialSlot, mat, textureMappings);
        data.materials.Add(index, mapped);
    }

    /// <summary>
    /// Makes one StaticTexture2D per TextureId. Its image data comes from data.textures, which is
    /// keyed by path only, so different wrap modes share one imported file. A path that failed to
    /// resolve gets a null provider.
    /// </summary>
    private static IEnumerator<Context> GenerateTextureProvider(TextureId id, ModelImportData data)
    {
        yield return Context.ToBackground();
        if (!data.textures.TryGetValue(id.filePath, out var texData))
        {
            yield return Context.WaitFor(ImportTexture(id.filePath, data));
            texData = data.textures[id.filePath];
        }

        yield return Context.ToWorld();
        var texture = data.textures[id.filePath];

        if (texture.url is not null)
        {
            StaticTexture2D provider =
                data.assetsSlot.AddSlot(texture.name).AttachComponent<StaticTexture2D>();
            provider.URL.Value = texture.url;
            provider.WrapModeU.Value = id.wrapU;
            provider.WrapModeV.Value = id.wrapV;
            if (id.pointFiltering)
            {
                provider.FilterMode.Value = TextureFilterMode.Point;
            }

            if (data.settings.ForceNoMipmaps)
            {
                provider.MipMaps.Value = false;
            }

            // The preferred format is overridden only when a forced compression is set.
            if (data.settings.ForceCompression != null)
            {
                provider.PreferredFormat.Value = data.settings.ForceCompression;
            }

            data.textureProviders.Add(id, provider);
        }
        else
        {
            data.textureProviders.Add(id, null);
        }
    }

    /// <summary>
    /// Turns a material texture path into a stored asset URL. A "*N" path or a file name match
    /// selects an embedded texture. Otherwise the file is looked up on disk. An entry is always
    /// recorded at the end, with a null url on failure, so the path is not retried.
    /// </summary>
    private static IEnumerator<Context> ImportTexture(string path, ModelImportData data)
    {
        yield return Context.ToBackground();

        data.Progress?.UpdateProgress(0, Path.GetFileName(path));

        var scene = data.Scene;
        Uri? url = null;
        string resName;
        EmbeddedTexture? embeddedTexture = null;

        // "*N" names the embedded texture at index N, so "*0" selects scene.Textures[0]. int.Parse
        // throws if the rest of the string is not a number.
        if (path[0] == '*')
        {
            var idx = int.Parse(path.Substring(1));
            embeddedTexture = scene.Textures[idx];
        }
        else
        {
            foreach (var el in data.Scene.Textures)
            {
                // Matches when either name ends with the other. For example, the path "tex/a.png"
                // matches an embedded "a.png". The first match wins.
                if (!path.EndsWith(el.Filename) && !el.Filename.EndsWith(path))
                    continue;

                embeddedTexture = el;
                break;
            }
        }

        if (embeddedTexture is not null)
        {
            var et = embeddedTexture;
            resName = "Embedded Texture " + Path.GetFileName(et.Filename);

            if (et.IsCompressed)
            {
                // Compressed data already in one of these formats, with no size limit and Auto
                // conversion, is written as it is, using the hint as the file extension.
                if (et.CompressedFormatHint is "jpg" or "png" or "webp" &&
                    (data.settings.MaxTextureSize <= 0 && data.settings.TextureConversion == TextureConversion.Auto))
                {
                    var tempLocation = data.localDB.GetTempFilePath(et.CompressedFormatHint);
                    File.WriteAllBytes(tempLocation, et.CompressedData);
                    url = data.localDB.ImportLocalAssetAsync(tempLocation, LocalDB.ImportLocation.Move).Result;
                }
                else
                {
                    using System.IO.Stream stream = new MemoryStream(et.CompressedData);
                    // The conversion reads the embedded bytes from memory instead of from a file.
                    switch (data.settings.TextureConversion)
                    {
                        case TextureConversion.PNG:
                            {
                                var tempLocation = data.localDB.GetTempFilePath("png");

                                TextureEncoder.ConvertToPNG(stream, tempLocation, data.settings.MaxTextureSize);
                                url = data.localDB.ImportLocalAssetAsync(tempLocation, LocalDB.ImportLocation.Move).Result;
                                break;
                            }
                        case TextureConversion.JPEG:
                            {
                                var tempLocation = data.localDB.GetTempFilePath("jpg");

                                TextureEncoder.ConvertToJPG(stream, tempLocation, data.settings.MaxTextureSize);
                                url = data.localDB.ImportLocalAssetAsync(tempLocation, LocalDB.ImportLocation.Move).Result;
                                break;
                            }
                        // Under Auto, embedded images in other formats, or with a size limit, are
                        // encoded as WEBP.
                        case TextureConversion.Auto:
                        case TextureConversion.WEBP:
                            {
                                var tempLocation = data.localDB.GetTempFilePath("webp");

                                TextureEncoder.ConvertToWEBP(stream, tempLocation, data.settings.MaxTextureSize, 100);
                                url = data.localDB.ImportLocalAssetAsync(tempLocation, LocalDB.ImportLocation.Move).Result;
                                break;
                            }
                        default:
                            throw new Exception(
                                "Invalid texture conversion format: " + data.settings.TextureConversion);
                    }
                }
            }
            else
            {
                // Throwing here ends this texture's coroutine instead of recording an entry.
                throw new Exception("Uncompressed embedded texture data aren't supproted at the moment");
            }
        }
        else
        {
            resName = Path.GetFileName(path);

            // ResolveInFolder returns null for paths that lead outside the model folder, and those
            // are then searched for by name.
            string? fullPath = ResolveInFolder(path, data.FileRoot);
            if (fullPath is null || !File.Exists(fullPath))
            {
                var fName = Path.GetFileName(path);

                // Searches by bare file name in the model folder, then in its parent folder.
                // Errors from the parent search are logged, and fullPath stays null.
                fullPath = FileUtil.FindFile(fName, data.FileRoot, 2);

                if (fullPath is null)
                {
                    try
                    {
                        fullPath = FileUtil.FindFile(fName, Path.GetDirectoryName(data.FileRoot), 2);
                    }
                    catch (Exception ex)
                    {
                        UniLog.Warning($"Exception finding texture file: {data.FileRoot}\n{ex}");
                    }
                }
            }

            // File.Exists returns false for a null path, so an unresolved texture falls through to
            // the warning.
            if (File.Exists(fullPath))
            {
                var extension = Path.GetExtension(fullPath).Replace(".", "").ToLower();

                var convert = data.settings.TextureConversion;
                // Auto keeps the file only when it is png, jpg or webp with no size limit.
                // Otherwise it switches to WEBP. For example, "a.tga" is encoded to WEBP, while
                // "a.png" with MaxTextureSize 0 is copied.
                if (convert == TextureConversion.Auto)
                {
                    if (extension is not ("png" or "jpg" or "webp") || data.settings.MaxTextureSize > 0)
                    {
                        convert = TextureConversion.WEBP;
                    }
                }
                switch (convert)
                {
                    case TextureConversion.Auto:
                        var uri = data.localDB.ImportLocalAssetAsync(fullPath, LocalDB.ImportLocation.Copy).Result;
                        url = uri;
                        break;
                    case TextureConversion.PNG:
                        {
                            var tempLocation = data.localDB.GetTempFilePath("png");
                            TextureEncoder.ConvertToPNG(fullPath, tempLocation, data.settings.MaxTextureSize);
                            url = data.localDB.ImportLocalAssetAsync(tempLocation, LocalDB.ImportLocation.Move)
                                .Result;
                            break;
                        }
                    case TextureConversion.JPEG:
                        {
                            var tempLocation = data.localDB.GetTempFilePath("jpeg");
                            TextureEncoder.ConvertToJPG(fullPath, tempLocation, data.settings.MaxTextureSize);
                            url = data.localDB.ImportLocalAssetAsync(tempLocation, LocalDB.ImportLocation.Move)
                                .Result;
                            break;
                        }
                    case TextureConversion.WEBP:
                        {
                            var tempLocation = data.localDB.GetTempFilePath("webp");
                            TextureEncoder.ConvertToWEBP(fullPath, tempLocation, data.settings.MaxTextureSize, 100);
                            url = data.localDB.ImportLocalAssetAsync(tempLocation, LocalDB.ImportLocation.Move).Result;
                            break;
                        }
                }
            }
            else
            {
                UniLog.Warning("Couldn't find texture file: " + path);
            }
        }

        // Add throws on a repeated path. Callers check data.textures before starting this
        // coroutine.
        data.textures.Add(path, new TextureData(url, resName));
    }

    /// <summary>
    /// Combines the path with the folder, or with the current directory when the folder is empty,
    /// then normalizes it. Paths whose result lies outside the folder are rejected, and so are
    /// paths whose relative form is rooted. For example, with folder "/m", "tex/a.png" gives
    /// "/m/tex/a.png" while "../x.png" gives null. Any exception also gives null.
    /// </summary>
    private static string? ResolveInFolder(string path, string? folder)
    {
        try
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            var full = Path.GetFullPath(Path.Combine(root, path));
            var relative = Path.GetRelativePath(root, full);
            if (relative == ".." || relative.StartsWith(".." + Path.DirectorySeparatorChar) ||
                Path.IsPathRooted(relative))
                return null;
            return full;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// True when the slot has a name and that name does not contain "&lt;NoIK&gt;" in any letter
    /// case. For example, "Hand&lt;noik&gt;" gives false.
    /// </summary>
    private static bool FilterBone(Slot bone)
    {
        return (bone.Name != null) && (bone.Name.IndexOf("<NoIK>", StringComparison.InvariantCultureIgnoreCase) < 0);
    }
}
