/*
 * Tracks two kinds of round trips to the render system. For property ids, at most one request per
 * provider type is pending at a time. Later providers of that type join the same handler, and the
 * result initializes the handler and removes it from both maps. For material updates, each batch
 * gets a numbered id, and its completion data is kept until the matching result arrives, when
 * Completed is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renderite.Shared;

namespace FenrefenEngine;

public class RenderMaterialManager
{
	/// <summary>
	/// These counters are static, so ids are unique across all instances; Interlocked keeps them
	/// unique across threads.
	/// </summary>
	private static int initRequestId;

	private static int updateBatchId;

	public readonly RenderAssetManager<Material> Materials;

	public readonly RenderAssetManager<MaterialPropertyBlock> PropertyBlocks;

	private Dictionary<int, MaterialUpdateData> runningUpdates = new Dictionary<int, MaterialUpdateData>();

	private Dictionary<Type, MaterialPropertyInitHandler> propertyInitializations = new Dictionary<Type, MaterialPropertyInitHandler>();

	private Dictionary<int, MaterialPropertyInitHandler> propertyInitByRequestId = new Dictionary<int, MaterialPropertyInitHandler>();

	public RenderSystem RenderSystem { get; private set; }

	public RenderMaterialManager(RenderSystem renderSystem)
	{
		RenderSystem = renderSystem;
		Materials = new RenderAssetManager<Material>();
		PropertyBlocks = new RenderAssetManager<MaterialPropertyBlock>();
	}

	public void RequestPropertyInitialization(IMaterialProviderBase provider)
	{
		Type type = provider.GetType();
		lock (propertyInitializations)
		{
			// A provider that is already initialized is completed at once and never queued.
			if (provider.PropertiesInitialized)
			{
				provider.PropertyInitializationComplete();
				return;
			}
			if (!propertyInitializations.TryGetValue(type, out var initHandler))
			{
				int requestId = Interlocked.Increment(ref initRequestId);
				List<MaterialProperty> materialProperties = provider.GetMaterialProperties();
				initHandler = new MaterialPropertyInitHandler(type, materialProperties);
				MaterialPropertyIdRequest materialPropertyIdRequest = new MaterialPropertyIdRequest
				{
					requestId = requestId,
					propertyNames = materialProperties.Select((MaterialProperty p) => p.Name).ToList()
				};
				// The result handler finds this handler by request id, while the type map lets
				// other providers of the same type reuse it until the result arrives.
				propertyInitializations.Add(type, initHandler);
				lock (propertyInitByRequestId)
				{
					propertyInitByRequestId.Add(requestId, initHandler);
				}
				RenderSystem.SendMaterialPropertyIdRequest(materialPropertyIdRequest);
			}
			initHandler.RegisterRequester(provider);
		}
	}

	public void HandlePropertyInitResult(MaterialPropertyIdResult result)
	{
		lock (propertyInitializations)
		{
			MaterialPropertyInitHandler materialPropertyInitHandler = propertyInitByRequestId[result.requestId];
			materialPropertyInitHandler.Initialize(result.propertyIDs);
			propertyInitByRequestId.Remove(result.requestId);
			// Removing the type entry means a provider of this type that arrives later starts a
			// fresh request, unless it already reports PropertiesInitialized.
			propertyInitializations.Remove(materialPropertyInitHandler.MaterialType);
		}
	}

	public void SendMaterialUpdateBatch(MaterialsUpdateBatch batch, MaterialUpdateData data)
	{
		batch.updateBatchId = Interlocked.Increment(ref updateBatchId);
		lock (runningUpdates)
		{
			runningUpdates.Add(batch.updateBatchId, data);
		}
		RenderSystem.SendMaterialUpdate(batch);
	}

	public void HandleMaterialUpdateBatchResult(MaterialsUpdateBatchResult result)
	{
		MaterialUpdateData materialUpdateData;
		lock (runningUpdates)
		{
			materialUpdateData = runningUpdates[result.updateBatchId];
			runningUpdates.Remove(result.updateBatchId);
		}
		// Completed runs outside the lock.
		materialUpdateData.Completed();
	}
}
