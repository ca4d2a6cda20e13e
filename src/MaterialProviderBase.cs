/*
 * Base for providers of renderer material assets that runs at most one material update at a time
 * through the render system. UpdateAsset starts a run. The first run asks the render system's
 * materials to initialize properties, and PropertyInitializationComplete then sets the flag and
 * registers the update. Later runs call RegisterUpdate directly. MaterialAssetUpdated ends a run,
 * reports the asset as created or updated, and marks the provider dirty again if another request
 * came in meanwhile. Material properties are gathered by reflection over static fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FenrefenEngine;

public abstract class MaterialProviderBase<A> : DynamicAssetProvider<A>, IMaterialProviderBase where A : DynamicRendererAsset<A>, new()
{
	/// <summary>
	/// Together with needsUpdating this merges requests: while a run is in flight, further
	/// UpdateAsset calls only set needsUpdating.
	/// </summary>
	private bool updateRunning;

	private bool needsUpdating;

	/// <summary>
	/// The first AssetCreated only records creation; later ones mark every sync member changed and
	/// reinitialize.
	/// </summary>
	private bool wasCreated;

	protected static readonly Action<SyncElement> _markWasChanged = MarkWasChanged;

	public abstract bool PropertiesInitialized { get; protected set; }

	public bool IsLoaded
	{
		get
		{
			// A null target or one that is not an IAssetProvider counts as loaded; only an
			// unavailable provider clears the flag.
			bool loaded = true;
			ForeachSyncMember(delegate(IAssetRef r)
			{
				if (r.Target is IAssetProvider { IsAssetAvailable: false })
				{
					loaded = false;
				}
			});
			return loaded;
		}
	}

	protected AssetIntegrated assetUpdatedCallback { get; private set; }

	private static void MarkWasChanged(SyncElement element)
	{
		element.WasChanged = true;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// A texture or shader that loads later is written only once its reference has changed
		// (UpdateTexture, GenerateMaterialUpdate), which a reference learns by listening.
		ForeachSyncMember(delegate(IAssetRef r)
		{
			r.ListenToAssetUpdates = true;
		});
	}

	protected sealed override void AssetCreated(A asset)
	{
		if (assetUpdatedCallback == null)
		{
			assetUpdatedCallback = MaterialAssetUpdated;
		}
		if (wasCreated)
		{
			ForeachSyncMember(_markWasChanged);
			Reinitialize();
			OnMaterialReinitialize();
		}
		wasCreated = true;
	}

	protected sealed override void UpdateAsset(A asset)
	{
		if (!base.Engine.RenderSystem.HasRenderer)
		{
			// Without a renderer the request is dropped and needsUpdating is left unchanged.
			return;
		}
		needsUpdating = true;
		if (!updateRunning)
		{
			needsUpdating = false;
			updateRunning = true;
			if (!PropertiesInitialized)
			{
				base.Engine.RenderSystem.Materials.RequestPropertyInitialization(this);
			}
			else
			{
				RegisterUpdate();
			}
		}
	}

	protected override void ClearAsset()
	{
	}

	internal void MaterialAssetUpdated(bool assetInstanceChanged)
	{
		updateRunning = false;
		if (assetInstanceChanged)
		{
			AssetCreated();
		}
		else
		{
			AssetUpdated();
		}
		// A request that arrived during the run is not lost: MarkChangeDirty schedules another
		// pass.
		if (needsUpdating)
		{
			MarkChangeDirty();
		}
	}

	internal void ClearUpdateStatus()
	{
		// Resetting both flags lets the next UpdateAsset start a fresh run.
		updateRunning = false;
		needsUpdating = false;
	}

	protected abstract void RegisterUpdate();

	protected abstract void Reinitialize();

	protected virtual void OnMaterialReinitialize()
	{
	}

	public virtual List<MaterialProperty> GetMaterialProperties()
	{
		List<MaterialProperty> properties = new List<MaterialProperty>();
		GetMaterialPropertiesByReflection(GetType(), properties);
		return properties;
	}

	public void PropertyInitializationComplete()
	{
		PropertiesInitialized = true;
		RegisterUpdate();
	}

	private static void GetMaterialPropertiesByReflection(Type type, List<MaterialProperty> properties)
	{
		FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.NonPublic);
		foreach (FieldInfo field in fields)
		{
			// Only static non-public MaterialProperty fields whose value is not yet Initialized
			// are collected.
			if (field.FieldType == typeof(MaterialProperty) && field.GetValue(null) is MaterialProperty { Initialized: false } materialProperty)
			{
				properties.Add(materialProperty);
			}
		}
		// For Foo : Bar : MaterialProviderBase<X>, this scans Foo, Bar, then
		// MaterialProviderBase<X>, and stops there.
		if (!type.IsGenericType || !(type.GetGenericTypeDefinition() == typeof(MaterialProviderBase<>)))
		{
			GetMaterialPropertiesByReflection(type.BaseType, properties);
		}
	}

	public static ITexture2D GetTexture(AssetRef<ITexture2D> reference, ITexture2D unloadedOverride)
	{
		return GetTexture(reference.Target, unloadedOverride);
	}

	public static Cubemap GetCubemap(AssetRef<Cubemap> reference, Cubemap unloadedOverride)
	{
		return GetCubemap(reference.Target, unloadedOverride);
	}

	public static ITexture2D GetTexture(IAssetProvider<ITexture2D> provider, ITexture2D unloadedOverride)
	{
		// A null provider yields null rather than unloadedOverride; the override is used only for
		// a provider whose asset is not yet available.
		if (provider == null)
		{
			return null;
		}
		if (provider.IsAssetAvailable)
		{
			return provider.Asset;
		}
		return unloadedOverride;
	}

	public static Cubemap GetCubemap(IAssetProvider<Cubemap> provider, Cubemap unloadedOverride)
	{
		if (provider == null)
		{
			return null;
		}
		if (provider.IsAssetAvailable)
		{
			return provider.Asset;
		}
		return unloadedOverride;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}
}
