/*
 * Material that colors a mesh by one chosen vertex attribute, such as position, normals or a UV
 * channel. UpdateKeywords turns on the shader keyword matching Visualize and sets normalization.
 * UpdateMaterial pushes Scale and Offset on every call and sends the render queue only when it
 * changed.
 */
using System;
using System.Numerics;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using SkyFrost.Base;
using SkyFrost.Base.Models;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/Special" })]
public class DebugMaterial : SingleShaderMaterialProvider
{
	public enum MeshData
	{
		Position,
		Color,
		ColorAlpha,
		Normals,
		Tangents,
		TangentDir,
		Bitangents,
		UV0s,
		UV1s,
		UV2s,
		UV3s
	}

	public Sync<float> Scale;

	public Sync<float3> Offset;

	public Sync<MeshData> Visualize;

	public Sync<bool> Normalize;

	[DefaultValue(-1)]
	public Sync<int> RenderQueue;

	// Static, so this initialized flag is shared by every DebugMaterial instance rather than kept
	// per object.
	private static bool _propertyInitializationState;

	// Ordered to match MeshData: entry i is the keyword for the enum value whose integer is i,
	// e.g. Normals (3) selects "_NORMAL".
	private static string[] _flags = new string[11]
	{
		"_POSITION", "_COLOR", "_COLOR_ALPHA", "_NORMAL", "_TANGENT", "_TANGENT4", "_BITANGENT", "_UV0", "_UV1", "_UV2",
		"_UV3"
	};

	private static MaterialProperty _Scale = new MaterialProperty("_Scale");

	private static MaterialProperty _Offset = new MaterialProperty("_Offset");

	protected override System.Uri ShaderURL => OfficialAssets.Shaders.Debug;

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

	protected override bool UseLateRenderQueue => true;

	protected override void OnAwake()
	{
		Scale.Value = 1f;
		// Starting state is unscaled output that shows normals.
		Visualize.Value = MeshData.Normals;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		for (int i = 0; i < _flags.Length; i++)
		{
			// Only the entry whose index equals the selected value is enabled; every other keyword
			// is switched off on each call.
			keywords.SetKeyword(_flags[i], (int)Visualize.Value == i);
		}
		// Written only on change or first setup; GetWasChangedAndClear also clears the flag, so
		// the next call skips this unless Normalize changes again.
		if (Normalize.GetWasChangedAndClear() || keywords.NeedsInitialization)
		{
			keywords.SetKeyword("_NORMALIZE", Normalize.Value);
		}
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateFloat(_Scale, Scale);
		writer.UpdateFloat3(_Offset, Offset);
		if (RenderQueue.GetWasChangedAndClear())
		{
			int queue = RenderQueue.Value;
			// -1, the declared default, maps to queue 2600; any other value, e.g. 3000, is sent
			// unchanged.
			if ((int)RenderQueue == -1)
			{
				queue = 2600;
			}
			writer.SetRenderQueue(queue);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Scale = new Sync<float>();
		Offset = new Sync<float3>();
		Visualize = new Sync<MeshData>();
		Normalize = new Sync<bool>();
		RenderQueue = new Sync<int>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => HighPriorityIntegration, 
			4 => _shader, 
			5 => Scale, 
			6 => Offset, 
			7 => Visualize, 
			8 => Normalize, 
			9 => RenderQueue, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DebugMaterial __New()
	{
		return new DebugMaterial();
	}
}
