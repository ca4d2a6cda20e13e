// Stand-in for the renderer's shared library (Renderite.Shared): the messages that set up material
// properties and carry batches of material and property block updates, and the renderer's answers.
using System.Collections.Generic;

namespace Renderite.Shared
{
	/// <summary>
	/// One step of a material update stream: its kind and the number it carries (a property id, an
	/// asset id or a value, as the kind says).
	/// </summary>
	public struct MaterialPropertyUpdate
	{
		public int propertyID;
		public MaterialPropertyUpdateType updateType;

		public MaterialPropertyUpdate(int propertyID, MaterialPropertyUpdateType updateType)
		{
			this.propertyID = propertyID;
			this.updateType = updateType;
		}

		public override string ToString() => $"{updateType}: {propertyID}";
	}

	/// <summary>
	/// Asks for the renderer's ids of shader properties by name.
	/// </summary>
	public class MaterialPropertyIdRequest : RendererCommand
	{
		public int requestId;
		public List<string> propertyNames;
	}

	/// <summary>
	/// The ids of the requested properties, in the order of their names.
	/// </summary>
	public class MaterialPropertyIdResult : RendererCommand
	{
		public int requestId;
		public List<int> propertyIDs;
	}

	/// <summary>
	/// A batch of material updates in shared memory. The renderer sets one bit per updated target
	/// in instanceChangedBuffer (materials first, then property blocks) when it made a new instance.
	/// </summary>
	public class MaterialsUpdateBatch : RendererCommand
	{
		public int updateBatchId;
		public int materialUpdateCount;
		public SharedMemoryBufferDescriptor<uint> instanceChangedBuffer;
		public List<SharedMemoryBufferDescriptor<MaterialPropertyUpdate>> materialUpdates = new List<SharedMemoryBufferDescriptor<MaterialPropertyUpdate>>();
		public List<SharedMemoryBufferDescriptor<int>> intBuffers = new List<SharedMemoryBufferDescriptor<int>>();
		public List<SharedMemoryBufferDescriptor<float>> floatBuffers = new List<SharedMemoryBufferDescriptor<float>>();
		public List<SharedMemoryBufferDescriptor<RenderVector4>> float4Buffers = new List<SharedMemoryBufferDescriptor<RenderVector4>>();
		public List<SharedMemoryBufferDescriptor<RenderMatrix4x4>> matrixBuffers = new List<SharedMemoryBufferDescriptor<RenderMatrix4x4>>();
	}

	public class MaterialsUpdateBatchResult : RendererCommand
	{
		public int updateBatchId;
	}

	public class UnloadMaterial : AssetCommand
	{
	}

	public class UnloadMaterialPropertyBlock : AssetCommand
	{
	}
}
