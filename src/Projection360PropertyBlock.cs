/*
 * Supplies a material property block that passes a texture and a perspective field of view with
 * its angle offset to a shader. InitializeSyncMembers creates the three synced fields, and
 * GetSyncMember exposes them by index after the base members. UpdateMaterialBlock writes the
 * texture on every update, but writes the packed vector only when either float2 has changed.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Material Property Blocks" })]
public class Projection360PropertyBlock : MaterialPropertyBlockProvider
{
	public AssetRef<ITexture2D> Texture;

	public Sync<float2> PerspectiveFieldOfView;

	public Sync<float2> PerspectiveAngleOffset;

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _PerspectiveFOV = new MaterialProperty("_PerspectiveFOV");

	// Static, so the initialized flag is shared by every instance of this class, not kept per
	// block.
	private static bool _propertyInitializationState;

	public override bool PropertiesInitialized
	{
		get
		{
			return _propertyInitializationState;
		}
		protected set
		{
			_propertyInitializationState = value;
		}
	}

	// The shader takes the field of view and its angle offset packed into one vector (fov x, fov y,
	// offset x, offset y).
	protected override void UpdateMaterialBlock(ref MaterialUpdateWriter writer)
	{
		writer.UpdateTexture(_MainTex, Texture);
		// Both values live in one vector, so a change to either resends both; clearing both flags
		// makes later updates skip it until another change.
		if (PerspectiveFieldOfView.WasChanged || PerspectiveAngleOffset.WasChanged)
		{
			PerspectiveFieldOfView.WasChanged = false;
			PerspectiveAngleOffset.WasChanged = false;
			writer.SetFloat4(_PerspectiveFOV, new float4(PerspectiveFieldOfView.Value, PerspectiveAngleOffset.Value));
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Texture = new AssetRef<ITexture2D>();
		PerspectiveFieldOfView = new Sync<float2>();
		PerspectiveAngleOffset = new Sync<float2>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0–3 are inherited members and 4–6 are this class's fields in declaration order;
		// any other index throws.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => HighPriorityIntegration, 
			4 => Texture, 
			5 => PerspectiveFieldOfView, 
			6 => PerspectiveAngleOffset, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static Projection360PropertyBlock __New()
	{
		return new Projection360PropertyBlock();
	}
}
