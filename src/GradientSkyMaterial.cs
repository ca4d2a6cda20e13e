/*
 * Drives a gradient skybox shader from a base color plus up to 16 layered gradients, each a synced
 * object holding a direction, two colors, a blend mode and shaping values. Adding or removing list
 * elements triggers a rebuild of the material asset. Additions past the cap are trimmed from the
 * end on a synchronous pass. UpdateMaterial then packs every gradient into four parallel float4
 * arrays that share one index, and writes the count alongside so the shader knows how many entries
 * to read.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Materials/Skybox")]
public class GradientSkyMaterial : SingleShaderMaterialProvider, ISkyboxMaterial
{
	/// <summary>
	/// One layer of the sky. Its fields are read only by UpdateMaterial, which flattens them into
	/// the shader arrays.
	/// </summary>
	public class Gradient : SyncObject
	{
		public enum GradientBlendmode
		{
			/// <summary>
			/// Only Additive is told apart in UpdateMaterial: it becomes 1 in the params x
			/// component, and any other value, Alpha included, becomes 0.
			/// </summary>
			Alpha = 2,
			Additive = 4
		}

		public readonly Sync<float3> Direction;

		public readonly Sync<colorX> FromColor;

		public readonly Sync<colorX> ToColor;

		[DefaultValue(0.5f)]
		public readonly Sync<float> Spread;

		[DefaultValue(0f)]
		public readonly Sync<float> From;

		[DefaultValue(1f)]
		public readonly Sync<float> To;

		[DefaultValue(1f)]
		public readonly Sync<float> Exp;

		[DefaultValue(GradientBlendmode.Alpha)]
		public readonly Sync<GradientBlendmode> BlendMode;
	}

	public const int MAX_GRADIENTS = 16;

	/// <summary>
	/// Static, so this initialization flag is shared by every instance of this material rather than
	/// held per component.
	/// </summary>
	private static bool _propertyInitializationState = false;

	public readonly Sync<colorX> BaseColor;

	protected readonly SyncList<Gradient> _gradients;

	private bool updateScheduled;

	private static MaterialProperty _BaseColor = new MaterialProperty("_BaseColor");

	private static MaterialProperty _Gradients = new MaterialProperty("_Gradients");

	private static MaterialProperty _DirsSpread = new MaterialProperty("_DirsSpread");

	private static MaterialProperty _Color0 = new MaterialProperty("_Color0");

	private static MaterialProperty _Color1 = new MaterialProperty("_Color1");

	private static MaterialProperty _Params = new MaterialProperty("_Params");

	public int GradientCount => _gradients.Count;

	public IEnumerable<Gradient> Gradients => _gradients;

	protected override Uri ShaderURL => OfficialAssets.Shaders.GradientSkybox;

	protected override string CutoutFlag => null;

	bool ISkyboxMaterial.IsSetupForSkybox => true;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	public Gradient AddGradient()
	{
		// The public path is stopped only at exactly the cap; lists grown by other means are
		// trimmed in GradientAdded.
		if (GradientCount == MAX_GRADIENTS)
		{
			throw new ArgumentOutOfRangeException("Maximum gradient count has been reached");
		}
		return _gradients.Add();
	}

	public Gradient GetGradient(int index)
	{
		return _gradients.GetElement(index);
	}

	public void RemoveGradient(int index)
	{
		_gradients.RemoveAt(index);
	}

	public void RemoveGradient(Gradient gradient)
	{
		_gradients.Remove(gradient);
	}

	public void GradientAdded(SyncElementList<Gradient> list, int startIndex, int count)
	{
		// The flag lets several additions made before the deferred pass runs share a single check
		// and refresh.
		if (!updateScheduled)
		{
			updateScheduled = true;
			RunSynchronously(delegate
			{
				if (list.Count > MAX_GRADIENTS)
				{
					// Entries are removed from the end until the cap holds, so 18 entries lose
					// indices 17 and 16; this branch does not call RefreshSky itself.
					while (list.Count > MAX_GRADIENTS)
					{
						list.RemoveAt(list.Count - 1);
					}
				}
				else
				{
					RefreshSky();
				}
				updateScheduled = false;
			});
		}
	}

	public void GradientRemoved(SyncElementList<Gradient> list, int startIndex, int count)
	{
		RefreshSky();
	}

	/// <summary>
	/// Frees and re-creates the asset so the material is built again with the current gradient
	/// count and array lengths.
	/// </summary>
	private void RefreshSky()
	{
		FreeAsset();
		UpdateAsset();
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		HighPriorityIntegration.Value = true;
		_gradients.ElementsAdded += GradientAdded;
		_gradients.ElementsRemoved += GradientRemoved;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateColor(_BaseColor, BaseColor);
		writer.SetFloat(_Gradients, GradientCount);
		// With no gradients only the base color and a zero count are written, and no arrays are
		// allocated.
		if (GradientCount <= 0)
		{
			return;
		}
		Span<float4> dirsSpread = writer.AllocateFloat4Array(_DirsSpread, GradientCount);
		Span<float4> fromColors = writer.AllocateFloat4Array(_Color0, GradientCount);
		Span<float4> toColors = writer.AllocateFloat4Array(_Color1, GradientCount);
		Span<float4> gradientParams = writer.AllocateFloat4Array(_Params, GradientCount);
		for (int i = 0; i < GradientCount; i++)
		{
			Gradient gradient = GetGradient(i);
			// Direction fills xyz and Spread fills the w component.
			dirsSpread[i] = new float4(gradient.Direction, gradient.Spread);
			colorX value = gradient.FromColor.Value;
			color linearColor = value.LinearColor;
			// Both gradient colors are converted to linear before they are stored.
			fromColors[i] = linearColor;
			value = gradient.ToColor.Value;
			linearColor = value.LinearColor;
			toColors[i] = linearColor;
			// Params pack the blend flag as x, then Exp, From and To. An Additive gradient with
			// Exp 2, From 0 and To 1 gives (1, 2, 0, 1).
			gradientParams[i] = new float4((gradient.BlendMode.Value == Gradient.GradientBlendmode.Additive) ? 1f : 0f, gradient.Exp, gradient.From, gradient.To);
		}
	}

	void ISkyboxMaterial.SetupForSkybox()
	{
	}
}
