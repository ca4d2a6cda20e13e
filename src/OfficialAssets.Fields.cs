// Part of the engine's official asset list (OfficialAssets): the backing fields in which each
// getter caches its Uri (__uri_<name>), which the files declaring the getters leave out.
#pragma warning disable 1591

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Badges
		{
			public static partial class MMC23
			{
				public static partial class Originals
				{
					/// <summary>
					/// As a static reference field, it starts null until something assigns it.
					/// </summary>
					private static System.Uri __uri_ralsavio_MMC23;
				}
			}
		}



		public static partial class UI
		{
			public static partial class Circle
			{
				public static partial class Black_Border
				{
					/// <summary>
					/// This field lives in Black_Border under UI.Circle; a field with the same name
					/// in another nested class would be a separate field.
					/// </summary>
					private static System.Uri __uri_Circle_Phi6;
				}
			}
		}
	}

	public static partial class Shaders
	{
		/// <summary>
		/// All Shaders parts merge into one class, so each __uri_ name may be declared only once
		/// across them; a repeat fails to compile.
		/// </summary>
		private static System.Uri __uri_PBSStencilSpecular;
		private static System.Uri __uri_PBSTriplanar;
		private static System.Uri __uri_PBSTriplanarSpecular;
		private static System.Uri __uri_PBSTriplanarTransparent;
		private static System.Uri __uri_PBSTriplanarTransparentSpecular;
		private static System.Uri __uri_PBSVertexColorTransparent;
		private static System.Uri __uri_PBSVertexColorTransparentSpecular;
		private static System.Uri __uri_PBSVoronoiCrystal;
		/// <summary>
		/// Pixelate and Pixelate_PerObject are distinct fields, as are Refract and
		/// Refract_PerObject, and each holds its own cached value.
		/// </summary>
		private static System.Uri __uri_Pixelate;
		private static System.Uri __uri_Pixelate_PerObject;
		private static System.Uri __uri_Posterize;
		private static System.Uri __uri_ProceduralSkybox;
		private static System.Uri __uri_Projection360;
		private static System.Uri __uri_Reflection;
		private static System.Uri __uri_Refract;
		private static System.Uri __uri_Refract_PerObject;
		private static System.Uri __uri_TextUnlit;
		private static System.Uri __uri_TextureDebug;
		private static System.Uri __uri_Threshold;
		private static System.Uri __uri_UI_CircleSegment;
		/// <summary>
		/// UI_TextUnlit and TextUnlit are separate fields despite the shared suffix.
		/// </summary>
		private static System.Uri __uri_UI_TextUnlit;
		private static System.Uri __uri_UI_Unlit;
		private static System.Uri __uri_UVRect;
		private static System.Uri __uri_Unlit;
		private static System.Uri __uri_UnlitDistanceLerp;
		private static System.Uri __uri_VolumeUnlit;
		private static System.Uri __uri_Wireframe;
		private static System.Uri __uri_WireframeDoubleSided;
		/// <summary>
		/// The underscores in XSToon2_0 and XSToon2_0_Outlined are part of the names as they stand.
		/// </summary>
		private static System.Uri __uri_XSToon2_0;
		private static System.Uri __uri_XSToon2_0_Outlined;
	}
}

#pragma warning restore 1591
