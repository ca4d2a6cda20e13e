using System;
using System.Diagnostics.CodeAnalysis;
using Elements.Assets;

public static partial class OfficialAssets
{
	public static partial class Shaders
	{

		/// <summary>
		/// Every property here follows the same pattern: build the Uri on the first read, cache it
		/// in its backing field, and return the cached instance afterwards. The check is not
		/// synchronized. Two threads reading at once can each build a Uri and one overwrites the
		/// other. Both hold the same address, so callers that compare with Equals are unaffected,
		/// but reference identity between reads is not guaranteed on that first race.
		/// </summary>
		public static Uri PBSStencilSpecular
		{
			get
			{
				// A null field means the address has not been read yet. Nothing here resets it, so
				// the Uri is built at most once per field outside of a race.
				if (__uri_PBSStencilSpecular == null)
				{
					// The address must stay byte-for-byte identical, because stored content refers
					// to the shader by this exact string.
					__uri_PBSStencilSpecular = new Uri("resdb:///1fec705d2d251a669f7a11147d77aba5e655436cc50a17805e49eeacd5f56986.unityshader");
				}
				// After the if, the field holds a Uri built by the constructor, which does not
				// yield null. The shown code never writes null back, so this getter does not
				// return null.
				return __uri_PBSStencilSpecular;
			}
		}

		public static Uri PBSTriplanar
		{
			// The first read costs one string parse and one allocation. Every later read is a
			// single null comparison and a field load, with no locking.
			get
			{
				// Uri overloads ==, so this check goes through that operator. The operator returns
				// true when both sides are null, so a null field still reads as not built yet.
				// Writing `is null` would compare references directly and give the same answer
				// here.
				if (__uri_PBSTriplanar == null)
				{
					// If this literal were malformed, the Uri constructor would throw
					// UriFormatException here on the first read, not when the class loads. Because
					// the field stays null, the next read would try again and throw again.
					__uri_PBSTriplanar = new Uri("resdb:///d9d43057b97ff2e71b9947af38c754cde992bfa8ea75ab34d9e43859e0a0f7d3.unityshader");
				}
				return __uri_PBSTriplanar;
			}
		}

		public static Uri PBSTriplanarSpecular
		{
			get
			{
				if (__uri_PBSTriplanarSpecular == null)
				{
					// For this address, Scheme is resdb and the empty authority between the second
					// and third slash leaves Host empty. AbsolutePath is a slash followed by the
					// hex segment and the .unityshader extension.
					__uri_PBSTriplanarSpecular = new Uri("resdb:///33dcd39d588e92840eb58845d3a0404e75c038e277a92b634721dcecc16dfd9a.unityshader");
				}
				return __uri_PBSTriplanarSpecular;
			}
		}

		public static Uri PBSTriplanarTransparent
		{
			get
			{
				if (__uri_PBSTriplanarTransparent == null)
				{
					// OriginalString gives back this literal exactly, while ToString and
					// AbsoluteUri return a canonical form. Code that must match the stored text
					// character for character should read OriginalString.
					__uri_PBSTriplanarTransparent = new Uri("resdb:///abfef7119e75779d7ad31222211acc4dbcced41bacda4fd32bf04fac633c8b1b.unityshader");
				}
				return __uri_PBSTriplanarTransparent;
			}
		}

		public static Uri PBSTriplanarTransparentSpecular
		{
			get
			{
				if (__uri_PBSTriplanarTransparentSpecular == null)
				{
					// Every caller receives the same cached instance, and Uri offers no setters
					// for its parts, so one caller cannot change the address another caller sees.
					__uri_PBSTriplanarTransparentSpecular = new Uri("resdb:///205b3cc9c239927986895a41e6cc7323853da09b87d23c5b466a2940b4e4de92.unityshader");
				}
				return __uri_PBSTriplanarTransparentSpecular;
			}
		}

		public static Uri PBSVertexColorTransparent
		{
			get
			{
				if (__uri_PBSVertexColorTransparent == null)
				{
					// The constructor checks only syntax. A changed character in the hex segment
					// still produces a Uri without error, so a mistyped address is not caught at
					// this point.
					__uri_PBSVertexColorTransparent = new Uri("resdb:///98cfa3136577f87ab03b9286c477649d435c6e2cd6481e8e788de8e47d7da898.unityshader");
				}
				return __uri_PBSVertexColorTransparent;
			}
		}

		public static Uri PBSVertexColorTransparentSpecular
		{
			get
			{
				if (__uri_PBSVertexColorTransparentSpecular == null)
				{
					// The address is a literal, not computed, so this property yields the same
					// text on every run and every machine. No configuration or environment value
					// feeds into it.
					__uri_PBSVertexColorTransparentSpecular = new Uri("resdb:///1d2ff8834e940506e32947ee5b1a72298aac6fa4b5e3f8a4c8eeb978095b01b7.unityshader");
				}
				return __uri_PBSVertexColorTransparentSpecular;
			}
		}

		public static Uri PBSVoronoiCrystal
		{
			get
			{
				if (__uri_PBSVoronoiCrystal == null)
				{
					// The Uri is created inside the getter rather than in a field initializer, so
					// merely touching Shaders does not build it; only a read of PBSVoronoiCrystal
					// does.
					__uri_PBSVoronoiCrystal = new Uri("resdb:///a7d1f27f4b582605f10f350de6b7bf09104e60464ed48f9c0a7edc5f9ab22d3f.unityshader");
				}
				return __uri_PBSVoronoiCrystal;
			}
		}

		public static Uri Pixelate
		{
			get
			{
				if (__uri_Pixelate == null)
				{
					// Each getter guards only its own field. Reading Pixelate leaves the
					// Pixelate_PerObject field null, so the two are built on separate first reads
					// despite their shared name prefix.
					__uri_Pixelate = new Uri("resdb:///1a01d9b12e374db065edf08d686d253cee32e242a824710d740e71a0c8a99541.unityshader");
				}
				return __uri_Pixelate;
			}
		}

		public static Uri Pixelate_PerObject
		{
			get
			{
				if (__uri_Pixelate_PerObject == null)
				{
					// Pixelate_PerObject and Pixelate resolve to different addresses. Swapping one
					// for the other compiles and runs without error, so a wrong choice shows only
					// in which address the caller ends up holding.
					__uri_Pixelate_PerObject = new Uri("resdb:///6f8cd7a7ddf5918ad4f3cdde35718511af9454c4a76e5b4a3b3bf1545f31bcf7.unityshader");
				}
				return __uri_Pixelate_PerObject;
			}
		}

		public static Uri Posterize
		{
			get
			{
				if (__uri_Posterize == null)
				{
					// The cached Uri sits in a static field that the shown code never clears, so
					// once built it stays reachable for as long as the type remains loaded.
					__uri_Posterize = new Uri("resdb:///5a127a6e21b338fcd46e8fa8843db004f8d3c7b92001fa6b8b9190ff40a2d1e3.unityshader");
				}
				return __uri_Posterize;
			}
		}

		public static Uri ProceduralSkybox
		{
			get
			{
				if (__uri_ProceduralSkybox == null)
				{
					__uri_ProceduralSkybox = new Uri("resdb:///8a15ceca6d5e0782b6e5226cad1e86644b3b35371f376a5007e92ff8e0ddd228.unityshader");
				}
				// When adding a property, the null check, the assignment and the return must all
				// name the same field. A return naming a different field would hand back another
				// shader's address, or null if that one had not been read yet.
				return __uri_ProceduralSkybox;
			}
		}

		public static Uri Projection360
		{
			get
			{
				if (__uri_Projection360 == null)
				{
					// Projection360 keeps its digits as part of the name. The property is reached
					// as OfficialAssets.Shaders.Projection360, with no nested class in the path.
					__uri_Projection360 = new Uri("resdb:///cbff8605492ce07bb4878d8f86c928229a549762a41c9c3ae78b0c9bfabf9257.unityshader");
				}
				return __uri_Projection360;
			}
		}

		public static Uri Reflection
		{
			get
			{
				if (__uri_Reflection == null)
				{
					__uri_Reflection = new Uri("resdb:///c9c59cf0869698bd689a39f9600a9cfde7b7f128b7ed8887c65c188d2df82a27.unityshader");
				}
				return __uri_Reflection;
			}
		}

		public static Uri Refract
		{
			get
			{
				if (__uri_Refract == null)
				{
					// Refract and Refract_PerObject each cache a separate Uri with a distinct
					// address, so the state of one property's field says nothing about whether the
					// other has been built.
					__uri_Refract = new Uri("resdb:///3c4fda06bc43f4756e4c6b4a184bd1a4d67f38e27b4d8e88a15374dd5ea002fa.unityshader");
				}
				return __uri_Refract;
			}
		}

		public static Uri Refract_PerObject
		{
			get
			{
				if (__uri_Refract_PerObject == null)
				{
					__uri_Refract_PerObject = new Uri("resdb:///1966f478c9a4bd5cb72ca51291e55ec14d84413f88dff7c56371b4fab02c8258.unityshader");
				}
				return __uri_Refract_PerObject;
			}
		}

		public static Uri TextUnlit
		{
			get
			{
				if (__uri_TextUnlit == null)
				{
					// TextUnlit and UI_TextUnlit hold different addresses. Both parse as valid
					// Uris, so using one where the other is meant fails no check here.
					__uri_TextUnlit = new Uri("resdb:///924a8e8161e920c4973965c460944c45ffb3518dab0d01fcf57947181a2050fd.unityshader");
				}
				return __uri_TextUnlit;
			}
		}

		public static Uri TextureDebug
		{
			get
			{
				if (__uri_TextureDebug == null)
				{
					__uri_TextureDebug = new Uri("resdb:///e3bda3d0026b4db3f0800fc6594546a1a62e7f78a90cfbfe6829f4350b3acac4.unityshader");
				}
				return __uri_TextureDebug;
			}
		}

		public static Uri Threshold
		{
			get
			{
				if (__uri_Threshold == null)
				{
					__uri_Threshold = new Uri("resdb:///3d366ade3a5452587914dfb04f4bba8758bee76bc03a9382fc90965e88a0bff7.unityshader");
				}
				return __uri_Threshold;
			}
		}

		public static Uri UI_CircleSegment
		{
			get
			{
				if (__uri_UI_CircleSegment == null)
				{
					// UI_CircleSegment here and LegacyCircleSegment in _06_23_2024 are separate
					// entries, each with its own address and its own field.
					__uri_UI_CircleSegment = new Uri("resdb:///7d3a386e900cabd15ff79e25878facef9fdf81fea42208eecb4ad95baae1fcab.unityshader");
				}
				return __uri_UI_CircleSegment;
			}
		}

		public static Uri UI_TextUnlit
		{
			get
			{
				if (__uri_UI_TextUnlit == null)
				{
					__uri_UI_TextUnlit = new Uri("resdb:///2fd3f158d2c33b3916a051eccd78b63d40edcce8003d2b3be4bb94d0d110777b.unityshader");
				}
				return __uri_UI_TextUnlit;
			}
		}

		public static Uri UI_Unlit
		{
			get
			{
				if (__uri_UI_Unlit == null)
				{
					__uri_UI_Unlit = new Uri("resdb:///36893c77c44cc44adc223ee672ccab5f8ffa7d13c9e671b58666d8b9c0322f70.unityshader");
				}
				return __uri_UI_Unlit;
			}
		}

		public static Uri Unlit
		{
			get
			{
				if (__uri_Unlit == null)
				{
					// The literal has no ? or #, so Query and Fragment come back as empty strings
					// and everything after the scheme lands in the path.
					__uri_Unlit = new Uri("resdb:///8ca7e99de69684dad9edfe48a9cdff9d7798c26d118231db7da3c77f4cf3709f.unityshader");
				}
				return __uri_Unlit;
			}
		}

		public static Uri UnlitDistanceLerp
		{
			get
			{
				if (__uri_UnlitDistanceLerp == null)
				{
					__uri_UnlitDistanceLerp = new Uri("resdb:///28dea4f60f500031f7759124f6aaf337cc639be9ee8a2d75956a64d21b5c3f0b.unityshader");
				}
				return __uri_UnlitDistanceLerp;
			}
		}

		public static Uri UVRect
		{
			get
			{
				if (__uri_UVRect == null)
				{
					__uri_UVRect = new Uri("resdb:///fdf38f7db7a2ea19a573d7dab4627e1318ccc6075a8c7dd5eca943e6c58b1b45.unityshader");
				}
				return __uri_UVRect;
			}
		}

		public static Uri VolumeUnlit
		{
			get
			{
				if (__uri_VolumeUnlit == null)
				{
					__uri_VolumeUnlit = new Uri("resdb:///27fc0aeff8b9c67a30e099e38befba6bb9a9e6cacfb512fbb131ea9385f3293b.unityshader");
				}
				return __uri_VolumeUnlit;
			}
		}

		public static Uri Wireframe
		{
			get
			{
				if (__uri_Wireframe == null)
				{
					// Wireframe and WireframeDoubleSided are built and cached independently; the
					// same holds for XSToon2_0 and XSToon2_0_Outlined below.
					__uri_Wireframe = new Uri("resdb:///08780069363bc05f6676ca7d09e4799ead7aaed52adf2567bd9af73b082f1ed1.unityshader");
				}
				return __uri_Wireframe;
			}
		}

		public static Uri WireframeDoubleSided
		{
			get
			{
				if (__uri_WireframeDoubleSided == null)
				{
					__uri_WireframeDoubleSided = new Uri("resdb:///a1246e9892ae13a4b9c07867f749702b3310de43df0d19c07780a3d5a169f52c.unityshader");
				}
				return __uri_WireframeDoubleSided;
			}
		}

		public static Uri XSToon2_0
		{
			get
			{
				if (__uri_XSToon2_0 == null)
				{
					__uri_XSToon2_0 = new Uri("resdb:///7519292fadb9f0603584f179fc723ae78cedb2e1f76706d1f768c53e269db437.unityshader");
				}
				// Once the field is set, two reads of XSToon2_0 return the identical instance, so
				// ReferenceEquals on the two results is true.
				return __uri_XSToon2_0;
			}
		}

		public static Uri XSToon2_0_Outlined
		{
			get
			{
				if (__uri_XSToon2_0_Outlined == null)
				{
					__uri_XSToon2_0_Outlined = new Uri("resdb:///6aafce7bc174ab922742c34e668a222cd5e27eabb67510f61884ded551ed33fe.unityshader");
				}
				return __uri_XSToon2_0_Outlined;
			}
		}

		/// <summary>
		/// Each nested class holds the shader addresses of one release. A shader name may appear in
		/// more than one class with a different address, as LUT does here and in _06_23_2024.
		/// Content built against an older release must keep resolving through its own class, so an
		/// existing address is never edited in place; a changed shader gets a new entry in a newer
		/// class.
		/// </summary>
		public static class _01_17_2024
		{

			/// <summary>
			/// Starts null and is filled on the first read of LUT. From then on the same Uri
			/// instance is returned.
			/// </summary>
			private static Uri __uri_LUT;

			/// <summary>
			/// _01_17_2024 is not declared partial, so this declaration is its whole body: LUT and
			/// its field are its only members. The property is reached as
			/// OfficialAssets.Shaders._01_17_2024.LUT.
			/// </summary>
			public static Uri LUT
			{
				get
				{
					if (__uri_LUT == null)
					{
						// The path is the fixed identifier of this shader version. Changing it
						// points every caller at a different asset.
						__uri_LUT = new Uri("resdb:///63354ee989d6e4dcf71e616a9d180e25aaebb3526f1ac74129a51b83ae56869c.unityshader");
					}
					return __uri_LUT;
				}
			}
		}
		public static partial class _06_23_2024
		{

			/// <summary>
			/// Each backing field is private to this class, so the cached Uri can only be set
			/// through its own getter.
			/// </summary>
			private static Uri __uri_BillboardUnlit;

			/// <summary>
			/// _06_23_2024 is declared partial, so unlike _01_17_2024, other declarations of it may
			/// add members. This property is reached as
			/// OfficialAssets.Shaders._06_23_2024.BillboardUnlit.
			/// </summary>
			public static Uri BillboardUnlit
			{
				get
				{
					if (__uri_BillboardUnlit == null)
					{
						__uri_BillboardUnlit = new Uri("resdb:///fd81d03ba46252a9ba610a8c96b1dd9bc0a0d110cb8a4906d9a8571683867b30.unityshader");
					}
					return __uri_BillboardUnlit;
				}
			}

			/// <summary>
			/// Like every backing field in this class, this one has no initializer and starts null,
			/// because static reference fields default to null.
			/// </summary>
			private static Uri __uri_Blur;

			public static Uri Blur
			{
				get
				{
					if (__uri_Blur == null)
					{
						__uri_Blur = new Uri("resdb:///4dd6fc591634668016c1926b18af59aa660d44dc95020a4b4d411af4bc8890ee.unityshader");
					}
					return __uri_Blur;
				}
			}

			private static Uri __uri_Blur_PerObject;

			public static Uri Blur_PerObject
			{
				get
				{
					if (__uri_Blur_PerObject == null)
					{
						// Blur and Blur_PerObject have separate addresses. The _PerObject suffix
						// is part of the name and changes which address is returned.
						__uri_Blur_PerObject = new Uri("resdb:///f260dc9617532a5d9b7dad312ba780c7353ba1b30a6bb154ca9d91788343c5f9.unityshader");
					}
					return __uri_Blur_PerObject;
				}
			}

			private static Uri __uri_ChannelMatrix;

			public static Uri ChannelMatrix
			{
				get
				{
					if (__uri_ChannelMatrix == null)
					{
						__uri_ChannelMatrix = new Uri("resdb:///3acf1e606ea2faafba9b7ea9b0c357d832b1842be182cda66e67418b78768aae.unityshader");
					}
					return __uri_ChannelMatrix;
				}
			}

			private static Uri __uri_Debug;

			/// <summary>
			/// Inside _06_23_2024, an unqualified Debug binds to this Uri property. A call such as
			/// Debug.Assert written in this class would therefore not compile;
			/// System.Diagnostics.Debug has to be written in full.
			/// </summary>
			public static Uri Debug
			{
				get
				{
					if (__uri_Debug == null)
					{
						__uri_Debug = new Uri("resdb:///22470f30c0f6d2fc865eccea6444c52d55b86745e9f45ccd2272a24bcbb0a2fa.unityshader");
					}
					return __uri_Debug;
				}
			}

			private static Uri __uri_DepthProjection;

			public static Uri DepthProjection
			{
				get
				{
					if (__uri_DepthProjection == null)
					{
						__uri_DepthProjection = new Uri("resdb:///6894b14a4bc539b7f7967cfc88f2e8d1f88bd8478b0d617c0229bf8a5a0ce2a7.unityshader");
					}
					return __uri_DepthProjection;
				}
			}

			private static Uri __uri_Flat_Lit_Toon;

			public static Uri Flat_Lit_Toon
			{
				get
				{
					if (__uri_Flat_Lit_Toon == null)
					{
						__uri_Flat_Lit_Toon = new Uri("resdb:///2c91c07795c91f29268471874286854147142f6097c41ca7ac20e0ca6fc654cb.unityshader");
					}
					return __uri_Flat_Lit_Toon;
				}
			}

			private static Uri __uri_FogBoxVolume;

			public static Uri FogBoxVolume
			{
				get
				{
					if (__uri_FogBoxVolume == null)
					{
						__uri_FogBoxVolume = new Uri("resdb:///5363e1cae53ae4a80bd62292434f2566438b86034297ac62a409cd64e178de79.unityshader");
					}
					return __uri_FogBoxVolume;
				}
			}

			private static Uri __uri_Fresnel;

			public static Uri Fresnel
			{
				get
				{
					if (__uri_Fresnel == null)
					{
						__uri_Fresnel = new Uri("resdb:///5066539dc26bb1e018f6e748f6e10bf13cb6d2fb5462b536bfb07e51a9b8ed81.unityshader");
					}
					return __uri_Fresnel;
				}
			}

			private static Uri __uri_FresnelLerp;

			public static Uri FresnelLerp
			{
				get
				{
					if (__uri_FresnelLerp == null)
					{
						__uri_FresnelLerp = new Uri("resdb:///bb1963a2f68dc1033850d42bfe5b3f91f64006a658d08d0b65b77ed16298662b.unityshader");
					}
					return __uri_FresnelLerp;
				}
			}

			private static Uri __uri_FurFX_3_0_20Layer;

			/// <summary>
			/// The digits and underscores in FurFX_3_0_20Layer are only part of the identifier; no
			/// value in this code is read from them.
			/// </summary>
			public static Uri FurFX_3_0_20Layer
			{
				get
				{
					if (__uri_FurFX_3_0_20Layer == null)
					{
						__uri_FurFX_3_0_20Layer = new Uri("resdb:///2675d69a61ebbd1e086c13c27ea9371ed4c7221b40d7834dc3129b2f9695f6e7.unityshader");
					}
					return __uri_FurFX_3_0_20Layer;
				}
			}

			private static Uri __uri_Gamma;

			public static Uri Gamma
			{
				get
				{
					if (__uri_Gamma == null)
					{
						__uri_Gamma = new Uri("resdb:///dfd2278bf67a1bc31bfb7037a472d12236805a0f026ace71b1b718ea7fca65b0.unityshader");
					}
					return __uri_Gamma;
				}
			}

			private static Uri __uri_GetDepth;

			/// <summary>
			/// GetDepth is a property, not a method, despite its name: it takes no arguments and
			/// returns the cached Uri like every other entry.
			/// </summary>
			public static Uri GetDepth
			{
				get
				{
					if (__uri_GetDepth == null)
					{
						__uri_GetDepth = new Uri("resdb:///95da69b9b806766a47ca98b2cd6bab48062e90bab966e83b9a0eb318a51c239e.unityshader");
					}
					return __uri_GetDepth;
				}
			}

			private static Uri __uri_GradientSkybox;

			public static Uri GradientSkybox
			{
				get
				{
					if (__uri_GradientSkybox == null)
					{
						__uri_GradientSkybox = new Uri("resdb:///165d459f06fd04482c3a7d7da4dd1de1b57aaacc749c532e8379aae10cf7409d.unityshader");
					}
					return __uri_GradientSkybox;
				}
			}

			private static Uri __uri_Grayscale;

			public static Uri Grayscale
			{
				get
				{
					if (__uri_Grayscale == null)
					{
						__uri_Grayscale = new Uri("resdb:///1208414bb4e0e875ef499db1c8ff3f9d0de6af605c678115a236d03c838211ac.unityshader");
					}
					return __uri_Grayscale;
				}
			}

			private static Uri __uri_HSV;

			public static Uri HSV
			{
				get
				{
					if (__uri_HSV == null)
					{
						__uri_HSV = new Uri("resdb:///b36cbbceedaeefcd8e31a97df7dff4a1a92e7b1ec0778ef13286f4a74804dfe8.unityshader");
					}
					return __uri_HSV;
				}
			}

			private static Uri __uri_Invert;

			public static Uri Invert
			{
				get
				{
					if (__uri_Invert == null)
					{
						__uri_Invert = new Uri("resdb:///78245f454fd1d47a3dab927c8b5d69e76bc7a344cde471018f229265a50488ed.unityshader");
					}
					return __uri_Invert;
				}
			}

			private static Uri __uri_LegacyCircleSegment;

			public static Uri LegacyCircleSegment
			{
				get
				{
					if (__uri_LegacyCircleSegment == null)
					{
						__uri_LegacyCircleSegment = new Uri("resdb:///7053729b0ec6649c2acb5f8c54b8866a851f51c29003419724556ffa71a7c58c.unityshader");
					}
					return __uri_LegacyCircleSegment;
				}
			}

			/// <summary>
			/// This field is separate from the LUT field of _01_17_2024. The two classes cache
			/// different addresses under the same name and never share a value.
			/// </summary>
			private static Uri __uri_LUT;

			public static Uri LUT
			{
				get
				{
					if (__uri_LUT == null)
					{
						// This address differs from the one in _01_17_2024.LUT, so code must pick
						// the class matching the release it targets rather than either LUT.
						__uri_LUT = new Uri("resdb:///19a00063f4c5ad58346256af242313f7c0fd9dc461084a9cf930887d4793608f.unityshader");
					}
					return __uri_LUT;
				}
			}

			private static Uri __uri_Matcap;

			public static Uri Matcap
			{
				get
				{
					if (__uri_Matcap == null)
					{
						__uri_Matcap = new Uri("resdb:///bbd07d26bc3f28bed335d26f879a252ce7b9f9f393f990a7aa9f0c0cfc50d6c3.unityshader");
					}
					return __uri_Matcap;
				}
			}

			/// <summary>
			/// Null is the shader's name here, not a missing value. The getter returns a real
			/// address like any other entry.
			/// </summary>
			private static Uri __uri_Null;

			public static Uri Null
			{
				get
				{
					// The name __uri_Null and the null literal meet in this one comparison. Only
					// the literal decides the outcome, so this field behaves exactly like every
					// other cache.
					if (__uri_Null == null)
					{
						__uri_Null = new Uri("resdb:///3cc00f1d746d6871e06b31148b8c3c506ddd5a0f2b0ca7e9cf5cf36535ef6ff7.unityshader");
					}
					return __uri_Null;
				}
			}

			private static Uri __uri_OverlayFresnel;

			public static Uri OverlayFresnel
			{
				get
				{
					if (__uri_OverlayFresnel == null)
					{
						__uri_OverlayFresnel = new Uri("resdb:///88b102f82c6b76b655d5991362d9e7c6a65a4d772b1df9b03284d99cc347cf7d.unityshader");
					}
					return __uri_OverlayFresnel;
				}
			}

			private static Uri __uri_OverlayUnlit;

			public static Uri OverlayUnlit
			{
				get
				{
					if (__uri_OverlayUnlit == null)
					{
						__uri_OverlayUnlit = new Uri("resdb:///99c167e41324e066182b0943d95aafdb57bf147ee86d64bc4430c5d8708820a2.unityshader");
					}
					return __uri_OverlayUnlit;
				}
			}

			private static Uri __uri_PBSColorMask;

			/// <summary>
			/// Each variant suffix, such as Specular or Transparent, names a separate property with
			/// its own field and address. PBSColorMask and PBSColorMaskSpecular are therefore built
			/// and cached independently.
			/// </summary>
			public static Uri PBSColorMask
			{
				get
				{
					if (__uri_PBSColorMask == null)
					{
						__uri_PBSColorMask = new Uri("resdb:///4423658a787f09c2f809bf3cd996bfb9dd35e74e1bbddee6d518e65c3d0a5199.unityshader");
					}
					return __uri_PBSColorMask;
				}
			}

			private static Uri __uri_PBSColorMaskSpecular;

			public static Uri PBSColorMaskSpecular
			{
				get
				{
					if (__uri_PBSColorMaskSpecular == null)
					{
						__uri_PBSColorMaskSpecular = new Uri("resdb:///137839f2fddeb0d9252c358f7cbf112c48ccb177b8d03d01182f259d8246cb22.unityshader");
					}
					return __uri_PBSColorMaskSpecular;
				}
			}

			private static Uri __uri_PBSColorSplat;

			public static Uri PBSColorSplat
			{
				get
				{
					if (__uri_PBSColorSplat == null)
					{
						__uri_PBSColorSplat = new Uri("resdb:///160bf5f1fbde92c1dd7377093b2c13c0229b102041ce83a820990374cdcbf23a.unityshader");
					}
					return __uri_PBSColorSplat;
				}
			}

			private static Uri __uri_PBSColorSplatSpecular;

			public static Uri PBSColorSplatSpecular
			{
				get
				{
					if (__uri_PBSColorSplatSpecular == null)
					{
						__uri_PBSColorSplatSpecular = new Uri("resdb:///5e8cd6156a09e6fa947b37d9b98bfc353e0e2dc724f1db08a9c46f95f6632f44.unityshader");
					}
					return __uri_PBSColorSplatSpecular;
				}
			}

			private static Uri __uri_PBSDisplace;

			public static Uri PBSDisplace
			{
				get
				{
					if (__uri_PBSDisplace == null)
					{
						__uri_PBSDisplace = new Uri("resdb:///73138302aee3cbed8956cf4a442630933507d9b876be3efbbbdbbabea01d8224.unityshader");
					}
					return __uri_PBSDisplace;
				}
			}

			private static Uri __uri_PBSDisplaceSpecular;

			public static Uri PBSDisplaceSpecular
			{
				get
				{
					if (__uri_PBSDisplaceSpecular == null)
					{
						__uri_PBSDisplaceSpecular = new Uri("resdb:///b22a82d4d1504401701d48baaaae5ed88adce1fa857275e43a5e0e55c80d7849.unityshader");
					}
					return __uri_PBSDisplaceSpecular;
				}
			}

			private static Uri __uri_PBSDisplaceSpecularTransparent;

			/// <summary>
			/// Suffix order is not uniform. PBSDisplaceSpecularTransparent puts Specular first,
			/// while PBSDualSidedTransparentSpecular below puts it last, so a name must be copied
			/// exactly rather than assembled from its parts.
			/// </summary>
			public static Uri PBSDisplaceSpecularTransparent
			{
				get
				{
					if (__uri_PBSDisplaceSpecularTransparent == null)
					{
						__uri_PBSDisplaceSpecularTransparent = new Uri("resdb:///761167f2ea509ef4c063e26ee3f3f52684acb8abc060ea1ea4e5e827a0136225.unityshader");
					}
					return __uri_PBSDisplaceSpecularTransparent;
				}
			}

			private static Uri __uri_PBSDisplaceTransparent;

			public static Uri PBSDisplaceTransparent
			{
				get
				{
					if (__uri_PBSDisplaceTransparent == null)
					{
						__uri_PBSDisplaceTransparent = new Uri("resdb:///f2bd89b23c34c366bb880970295e4dc6231cc28e65d94a3340256e297f18f0d8.unityshader");
					}
					return __uri_PBSDisplaceTransparent;
				}
			}

			private static Uri __uri_PBSDistanceLerp;

			public static Uri PBSDistanceLerp
			{
				get
				{
					if (__uri_PBSDistanceLerp == null)
					{
						__uri_PBSDistanceLerp = new Uri("resdb:///c6f986824af656c5af3cc407962aff08ecc7b4d4bd27d3856654ca4fa0e0839f.unityshader");
					}
					return __uri_PBSDistanceLerp;
				}
			}

			private static Uri __uri_PBSDistanceLerpSpecular;

			public static Uri PBSDistanceLerpSpecular
			{
				get
				{
					if (__uri_PBSDistanceLerpSpecular == null)
					{
						__uri_PBSDistanceLerpSpecular = new Uri("resdb:///0f1bde1c9972f67a9ba6db6c5640f60ce3e29e44ec7f56a2df318c7444a29f55.unityshader");
					}
					return __uri_PBSDistanceLerpSpecular;
				}
			}

			private static Uri __uri_PBSDistanceLerpSpecularTransparent;

			public static Uri PBSDistanceLerpSpecularTransparent
			{
				get
				{
					if (__uri_PBSDistanceLerpSpecularTransparent == null)
					{
						__uri_PBSDistanceLerpSpecularTransparent = new Uri("resdb:///6ce22a7248e8c2b1df9621f7632f80076c0b5898fd8b7755173c2f78cbd145c0.unityshader");
					}
					return __uri_PBSDistanceLerpSpecularTransparent;
				}
			}

			private static Uri __uri_PBSDistanceLerpTransparent;

			public static Uri PBSDistanceLerpTransparent
			{
				get
				{
					if (__uri_PBSDistanceLerpTransparent == null)
					{
						__uri_PBSDistanceLerpTransparent = new Uri("resdb:///bebb5d7b1f66a5f557a24b4b9b2032d68ea0ca146ee6f6d563e0db51aec5617f.unityshader");
					}
					return __uri_PBSDistanceLerpTransparent;
				}
			}

			private static Uri __uri_PBSDualSided;

			public static Uri PBSDualSided
			{
				get
				{
					if (__uri_PBSDualSided == null)
					{
						__uri_PBSDualSided = new Uri("resdb:///0af3b5dbcfabc6a04cb02dbff904af0f3b4c1c4c9280a21e5bf84ea66867e28c.unityshader");
					}
					return __uri_PBSDualSided;
				}
			}

			private static Uri __uri_PBSDualSidedSpecular;

			public static Uri PBSDualSidedSpecular
			{
				get
				{
					if (__uri_PBSDualSidedSpecular == null)
					{
						__uri_PBSDualSidedSpecular = new Uri("resdb:///bd9758358f77579edc10c79a6dba4efda9a21e027690cda58cf7fbcd325bb638.unityshader");
					}
					return __uri_PBSDualSidedSpecular;
				}
			}

			private static Uri __uri_PBSDualSidedTransparent;

			public static Uri PBSDualSidedTransparent
			{
				get
				{
					if (__uri_PBSDualSidedTransparent == null)
					{
						__uri_PBSDualSidedTransparent = new Uri("resdb:///7f76f8a3320a28600b62edcabdd17c9ce246246e04262a58a4409a610d3155d2.unityshader");
					}
					return __uri_PBSDualSidedTransparent;
				}
			}

			private static Uri __uri_PBSDualSidedTransparentSpecular;

			public static Uri PBSDualSidedTransparentSpecular
			{
				get
				{
					if (__uri_PBSDualSidedTransparentSpecular == null)
					{
						__uri_PBSDualSidedTransparentSpecular = new Uri("resdb:///3295d486440212506d4503b9b8a604c19767bdaea9d3272fa4fdda57206f0c21.unityshader");
					}
					return __uri_PBSDualSidedTransparentSpecular;
				}
			}

			private static Uri __uri_PBSIntersect;

			public static Uri PBSIntersect
			{
				get
				{
					if (__uri_PBSIntersect == null)
					{
						__uri_PBSIntersect = new Uri("resdb:///a2c797073f52756ea28aa4832b62cb82dac0d550aef81f54f8c39b0db246b1cc.unityshader");
					}
					return __uri_PBSIntersect;
				}
			}

			private static Uri __uri_PBSIntersectSpecular;

			public static Uri PBSIntersectSpecular
			{
				get
				{
					if (__uri_PBSIntersectSpecular == null)
					{
						__uri_PBSIntersectSpecular = new Uri("resdb:///24d7a1009b433169bb5dc070d403a0ef51d46e13c831a61c79e1f3eb369dafd3.unityshader");
					}
					return __uri_PBSIntersectSpecular;
				}
			}

			private static Uri __uri_PBSLerp;

			public static Uri PBSLerp
			{
				get
				{
					if (__uri_PBSLerp == null)
					{
						__uri_PBSLerp = new Uri("resdb:///8e3330264ba142aab423034afb5eb924477c98fe61d9c6c3a5d48305371629ba.unityshader");
					}
					return __uri_PBSLerp;
				}
			}

			/// <summary>
			/// Fields from here to the end of the class have no getter declared alongside them.
			/// They follow the same rule as the fields above: null until first read, then the
			/// cached Uri.
			/// </summary>
			private static Uri __uri_PBSLerpSpecular;

			/// <summary>
			/// Inside _06_23_2024, an unqualified __uri_PBSMetallic refers to this private field,
			/// and only code within this class can read or set it.
			/// </summary>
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

			/// <summary>
			/// Field names must match their getters exactly, because each getter reads and writes
			/// the field by that name.
			/// </summary>
			private static Uri __uri_PBSStencilSpecular;

			/// <summary>
			/// A class's own members are found before those of its enclosing class, so inside
			/// _06_23_2024 the name __uri_PBSTriplanar refers to this field.
			/// </summary>
			private static Uri __uri_PBSTriplanar;

			private static Uri __uri_PBSTriplanarSpecular;

			private static Uri __uri_PBSTriplanarTransparent;

			private static Uri __uri_PBSTriplanarTransparentSpecular;

			private static Uri __uri_PBSVertexColorTransparent;

			private static Uri __uri_PBSVertexColorTransparentSpecular;

			private static Uri __uri_PBSVoronoiCrystal;

			/// <summary>
			/// The field is private static, so only code inside _06_23_2024 can clear it; forcing a
			/// rebuild from outside would need reflection.
			/// </summary>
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
			/// Each field holds at most one Uri and there is no list or dictionary here, so looking
			/// up a shader by a name known only at run time cannot go through these fields
			/// directly.
			/// </summary>
			private static Uri __uri_Unlit;

			private static Uri __uri_UnlitDistanceLerp;

			private static Uri __uri_UVRect;

			private static Uri __uri_VolumeUnlit;

			private static Uri __uri_Wireframe;

			private static Uri __uri_WireframeDoubleSided;

			private static Uri __uri_XSToon2_0;

			/// <summary>
			/// No field here has an initializer, so declaration order drives no initialization
			/// sequence; inserting or reordering fields changes no behaviour.
			/// </summary>
			private static Uri __uri_XSToon2_0_Outlined;
		}
	}
}
