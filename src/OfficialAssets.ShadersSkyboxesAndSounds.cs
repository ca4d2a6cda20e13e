/*
 * Maps named assets to fixed resdb URIs, grouped into nested static classes for shaders, skyboxes,
 * sounds and test items. Every property uses the same pattern. Its getter checks a private static
 * Uri field. If that field is still null, it builds the Uri from a constant string and stores it.
 * It then returns the field. Later reads get that same cached instance. Properties share no state
 * beyond their own field, and they can be read in any order. Some of the classes are partial, so
 * other declarations of those names merge with these.
 */
using System;

public static partial class OfficialAssets
{
	public static partial class Shaders
	{
		public static partial class _30_07_2023
		{
			/// <summary>
			/// The first read finds the field null, constructs the Uri and stores it. Each later
			/// read skips construction and returns the identical object, so ReferenceEquals on two
			/// reads of this property is true.
			/// </summary>
			public static Uri PBSDisplace
			{
				get
				{
					// A static reference field starts as null, so this branch runs only on the
					// first read, as long as nothing else writes the field.
					if(__uri_PBSDisplace == null){
						// Uri's constructor parses the string here. A malformed string would throw
						// UriFormatException at the first access of this property, not when the
						// class loads.
						__uri_PBSDisplace = new Uri("resdb:///ad741c07debc1b02e237e3ca991eb6eb7c7fa465598ecc7d6b728b5cc45e1d66.unityshader");
					}
					// Returning the field rather than a fresh object keeps every caller on the one
					// cached instance.
					return __uri_PBSDisplace;
				}
			}

			/// <summary>
			/// Same caching rule, but with its own field. Filling one property's cache never fills
			/// another's.
			/// </summary>
			public static Uri PBSDisplaceSpecular
			{
				get
				{
					if(__uri_PBSDisplaceSpecular == null){
						// The scheme is resdb and the authority is empty, so the triple slash puts
						// the hex name and extension straight into the path. AbsolutePath is a
						// slash followed by that name, and Scheme reports resdb.
						__uri_PBSDisplaceSpecular = new Uri("resdb:///e22ca97ee6934b5123b65c163d4b2e5289565c5283dec0adfdc67629c29ac3e9.unityshader");
					}
					return __uri_PBSDisplaceSpecular;
				}
			}

			public static Uri PBSDisplaceSpecularTransparent
			{
				get
				{
					if(__uri_PBSDisplaceSpecularTransparent == null){
						__uri_PBSDisplaceSpecularTransparent = new Uri("resdb:///a348b7d4889925a71d9d71b3dbf8550c57031246fe9ae80566c6671a7bc95b8f.unityshader");
					}
					return __uri_PBSDisplaceSpecularTransparent;
				}
			}

			/// <summary>
			/// Every property in this class resolves to a path ending in .unityshader.
			/// Path.GetExtension applied to AbsolutePath would return that suffix.
			/// </summary>
			public static Uri PBSDisplaceTransparent
			{
				get
				{
					if(__uri_PBSDisplaceTransparent == null){
						__uri_PBSDisplaceTransparent = new Uri("resdb:///41cf0a45dba3dfc7d7fb2716bda934f4da7a33ea72951fdbdf409efd83cf2d66.unityshader");
					}
					return __uri_PBSDisplaceTransparent;
				}
			}

			public static Uri PBSDistanceLerp
			{
				get
				{
					if(__uri_PBSDistanceLerp == null){
						// To point a property at a different asset, replace only the string. The
						// null check, assignment and return must all name the same field as the
						// property. Otherwise the getter would test one field and fill another,
						// and it would rebuild the Uri on every read or return null.
						__uri_PBSDistanceLerp = new Uri("resdb:///a427e5a2e4a9cf1e7a93cfa52f3e3f37571a391b65c4789cf33f6d86d0697720.unityshader");
					}
					return __uri_PBSDistanceLerp;
				}
			}

			public static Uri PBSDistanceLerpSpecular
			{
				get
				{
					if(__uri_PBSDistanceLerpSpecular == null){
						__uri_PBSDistanceLerpSpecular = new Uri("resdb:///f59c5e5c0fd121c244b123104b4792df43f7da673b42a5b34a374f1db56f0dbb.unityshader");
					}
					return __uri_PBSDistanceLerpSpecular;
				}
			}

			public static Uri PBSDistanceLerpSpecularTransparent
			{
				get
				{
					if(__uri_PBSDistanceLerpSpecularTransparent == null){
						__uri_PBSDistanceLerpSpecularTransparent = new Uri("resdb:///af3295741f1bc2718d89d0ea61370ade9bb808c59cbbebab3c088e242dc3d689.unityshader");
					}
					return __uri_PBSDistanceLerpSpecularTransparent;
				}
			}

			public static Uri PBSDistanceLerpTransparent
			{
				get
				{
					if(__uri_PBSDistanceLerpTransparent == null){
						__uri_PBSDistanceLerpTransparent = new Uri("resdb:///37bd1063a6ae2e1d856d3ec57873ddeeddd2f49be57ce110d0601192ac53c01b.unityshader");
					}
					return __uri_PBSDistanceLerpTransparent;
				}
			}

			/// <summary>
			/// Two Uri objects built from the same string are different references but compare
			/// equal through Equals. Callers that compare assets should use Equals rather than
			/// reference identity.
			/// </summary>
			public static Uri PBSDualSided
			{
				get
				{
					if(__uri_PBSDualSided == null){
						__uri_PBSDualSided = new Uri("resdb:///ca4a24012196fbc97d7a0762d0e0cbba08757c07d5e8eb043c0340cb39c72244.unityshader");
					}
					return __uri_PBSDualSided;
				}
			}

			public static Uri PBSDualSidedSpecular
			{
				get
				{
					if(__uri_PBSDualSidedSpecular == null){
						__uri_PBSDualSidedSpecular = new Uri("resdb:///3f30d6aa35aca3a040065082847742d025bbda0ee0eb1cfef2b13874b65e9072.unityshader");
					}
					return __uri_PBSDualSidedSpecular;
				}
			}

			public static Uri PBSDualSidedTransparent
			{
				get
				{
					if(__uri_PBSDualSidedTransparent == null){
						__uri_PBSDualSidedTransparent = new Uri("resdb:///b45fc2554a286aaee02e587d8965129953e57a3e3a6cbc29943cb68c323706e4.unityshader");
					}
					return __uri_PBSDualSidedTransparent;
				}
			}

			public static Uri PBSDualSidedTransparentSpecular
			{
				get
				{
					if(__uri_PBSDualSidedTransparentSpecular == null){
						__uri_PBSDualSidedTransparentSpecular = new Uri("resdb:///b974f85e294a2df8486eda89b9d6bf90cbacd7520435f91c50496c87706faf27.unityshader");
					}
					return __uri_PBSDualSidedTransparentSpecular;
				}
			}

			/// <summary>
			/// The getter takes no arguments and does no I/O. It only produces an identifier;
			/// loading what it names is up to whatever consumes the Uri.
			/// </summary>
			public static Uri PBSIntersect
			{
				get
				{
					if(__uri_PBSIntersect == null){
						__uri_PBSIntersect = new Uri("resdb:///2ead7484e977823bbf6c586d9b3939bf4dabb6d885154e3183ae8fd696183dc7.unityshader");
					}
					return __uri_PBSIntersect;
				}
			}

			public static Uri PBSIntersectSpecular
			{
				get
				{
					if(__uri_PBSIntersectSpecular == null){
						__uri_PBSIntersectSpecular = new Uri("resdb:///07aa48df899384d7a6959b363fcea88c1dafb9f09aacf08a08fcf19c82d602f9.unityshader");
					}
					return __uri_PBSIntersectSpecular;
				}
			}

			public static Uri PBSLerp
			{
				get
				{
					if(__uri_PBSLerp == null){
						__uri_PBSLerp = new Uri("resdb:///672c9d04dc255a7bdd90765262242a5860574502ea97a6678f1fa5913e34b78b.unityshader");
					}
					return __uri_PBSLerp;
				}
			}

			public static Uri PBSLerpSpecular
			{
				get
				{
					if(__uri_PBSLerpSpecular == null){
						__uri_PBSLerpSpecular = new Uri("resdb:///e549d04c25a3d5555bfacce1e677f426934b8ab25e56d6704eeb120acbcb82da.unityshader");
					}
					return __uri_PBSLerpSpecular;
				}
			}

			/// <summary>
			/// Uri exposes no setters. So one consumer cannot alter the cached instance that all
			/// other readers of this property receive.
			/// </summary>
			public static Uri PBSMetallic
			{
				get
				{
					if(__uri_PBSMetallic == null){
						__uri_PBSMetallic = new Uri("resdb:///9ac1d1b2c139006b3de9e98fac185df8c2a0db74f1afae60c2eff322c0dc9a43.unityshader");
					}
					return __uri_PBSMetallic;
				}
			}

			public static Uri PBSMultiUV
			{
				get
				{
					if(__uri_PBSMultiUV == null){
						__uri_PBSMultiUV = new Uri("resdb:///3b8c22e1068b75d5c65cc1f660228db87d98d2f9c15c8761e6b81fdc725642f1.unityshader");
					}
					return __uri_PBSMultiUV;
				}
			}

			public static Uri PBSMultiUVSpecular
			{
				get
				{
					if(__uri_PBSMultiUVSpecular == null){
						__uri_PBSMultiUVSpecular = new Uri("resdb:///3430553b112438d0fde9b5a8d11b190900b05bba214f8d13a076aabc7c47e3a3.unityshader");
					}
					return __uri_PBSMultiUVSpecular;
				}
			}

			/// <summary>
			/// Uri overloads ==, but with null on one side it reduces to a null test. The check is
			/// therefore true only until the first assignment.
			/// </summary>
			public static Uri PBSRim
			{
				get
				{
					if(__uri_PBSRim == null){
						__uri_PBSRim = new Uri("resdb:///e995a17968bebcfb38f68b6b568130b31117a8b2901e85a6ff3df50cae0a4c71.unityshader");
					}
					return __uri_PBSRim;
				}
			}

			public static Uri PBSRimSpecular
			{
				get
				{
					if(__uri_PBSRimSpecular == null){
						__uri_PBSRimSpecular = new Uri("resdb:///73d0207e3fc8e094608c8f0ecfef55674589bec754b70c097fba8f05304e3ae6.unityshader");
					}
					return __uri_PBSRimSpecular;
				}
			}

			public static Uri PBSRimTransparent
			{
				get
				{
					if(__uri_PBSRimTransparent == null){
						__uri_PBSRimTransparent = new Uri("resdb:///93f7bfff94a3484d0bbd7c6c3072ccc65cb40856a92f5eb9e5c9aaf372ea623f.unityshader");
					}
					return __uri_PBSRimTransparent;
				}
			}

			public static Uri PBSRimTransparentSpecular
			{
				get
				{
					if(__uri_PBSRimTransparentSpecular == null){
						__uri_PBSRimTransparentSpecular = new Uri("resdb:///304b6a557e3403f57cb024da6924c621fd605bffc13e25a749dc6a923df65935.unityshader");
					}
					return __uri_PBSRimTransparentSpecular;
				}
			}

			public static Uri PBSRimTransparentZWrite
			{
				get
				{
					if(__uri_PBSRimTransparentZWrite == null){
						__uri_PBSRimTransparentZWrite = new Uri("resdb:///71a8b28b3e7dcbbcce7461184e79888f1d9c322327d9d7c6505074b481562a43.unityshader");
					}
					return __uri_PBSRimTransparentZWrite;
				}
			}

			public static Uri PBSRimTransparentZWriteSpecular
			{
				get
				{
					if(__uri_PBSRimTransparentZWriteSpecular == null){
						__uri_PBSRimTransparentZWriteSpecular = new Uri("resdb:///f83afce15fb7b12472ee9b75b6d5c8e3dc1c29cbc97f4e03bd0bd718d4fade25.unityshader");
					}
					return __uri_PBSRimTransparentZWriteSpecular;
				}
			}

			/// <summary>
			/// Static fields live as long as the loaded type does. Nothing here resets them, so a
			/// cached Uri persists for the rest of the process after its first read.
			/// </summary>
			public static Uri PBSSlice
			{
				get
				{
					if(__uri_PBSSlice == null){
						__uri_PBSSlice = new Uri("resdb:///17fe881c223caedd9aa8a06d3b164934caadcdf1f4df5f9d116f92205b5bb6f8.unityshader");
					}
					return __uri_PBSSlice;
				}
			}

			public static Uri PBSSliceSpecular
			{
				get
				{
					if(__uri_PBSSliceSpecular == null){
						__uri_PBSSliceSpecular = new Uri("resdb:///06f0510318f49228dcfd4c934f88dcbda7ec1857f8872deec909e42f83c61b1a.unityshader");
					}
					return __uri_PBSSliceSpecular;
				}
			}

			public static Uri PBSSliceTransparent
			{
				get
				{
					if(__uri_PBSSliceTransparent == null){
						__uri_PBSSliceTransparent = new Uri("resdb:///5da0e540b281dce27868264ee7ad4395ac16382947f58fdd8fc077efa394a841.unityshader");
					}
					return __uri_PBSSliceTransparent;
				}
			}

			public static Uri PBSSliceTransparentSpecular
			{
				get
				{
					if(__uri_PBSSliceTransparentSpecular == null){
						__uri_PBSSliceTransparentSpecular = new Uri("resdb:///4f780582f4e3d9a6286664118d586949b326ae14b2f536c5f3094c72fe7a6e58.unityshader");
					}
					return __uri_PBSSliceTransparentSpecular;
				}
			}

			public static Uri PBSSpecular
			{
				get
				{
					if(__uri_PBSSpecular == null){
						__uri_PBSSpecular = new Uri("resdb:///de6166ee374e23a9879ef69c132e875b652e1e6040051e493b5ea14012265146.unityshader");
					}
					return __uri_PBSSpecular;
				}
			}

			/// <summary>
			/// OriginalString on the returned Uri gives back the exact constant text passed to the
			/// constructor. ToString may present it in canonical form.
			/// </summary>
			public static Uri PBSStencil
			{
				get
				{
					if(__uri_PBSStencil == null){
						__uri_PBSStencil = new Uri("resdb:///c84939b1ed4030d507ce0a93e03e3306ade743ee861e3f067730aa84b1956ec0.unityshader");
					}
					return __uri_PBSStencil;
				}
			}

			public static Uri PBSStencilSpecular
			{
				get
				{
					if(__uri_PBSStencilSpecular == null){
						__uri_PBSStencilSpecular = new Uri("resdb:///998ff0ce9ccdee9e79a9b638cd18e930198753995e522d3b62e107c8b1052784.unityshader");
					}
					return __uri_PBSStencilSpecular;
				}
			}

			public static Uri PBSTriplanar
			{
				get
				{
					if(__uri_PBSTriplanar == null){
						__uri_PBSTriplanar = new Uri("resdb:///d8c0efc16969b45c4a96e4e5be0dd0beb25c91cdc5f68289d6ccca752e4e650a.unityshader");
					}
					return __uri_PBSTriplanar;
				}
			}

			public static Uri PBSTriplanarSpecular
			{
				get
				{
					if(__uri_PBSTriplanarSpecular == null){
						__uri_PBSTriplanarSpecular = new Uri("resdb:///da4823130bed34444fcfcd4f954b5570a0d3337dcd4fba7cb51f2eb7cb8c7f28.unityshader");
					}
					return __uri_PBSTriplanarSpecular;
				}
			}

			public static Uri PBSTriplanarTransparent
			{
				get
				{
					if(__uri_PBSTriplanarTransparent == null){
						__uri_PBSTriplanarTransparent = new Uri("resdb:///385386d1ee1b839e5dff9635affa18cb2f48d7c16f91157807e53aa017d50329.unityshader");
					}
					return __uri_PBSTriplanarTransparent;
				}
			}

			public static Uri PBSTriplanarTransparentSpecular
			{
				get
				{
					if(__uri_PBSTriplanarTransparentSpecular == null){
						__uri_PBSTriplanarTransparentSpecular = new Uri("resdb:///45814de92bbdcb6b253bbc994a4a1d2d9ddc81bad68bfcc3575e0ba06c714c17.unityshader");
					}
					return __uri_PBSTriplanarTransparentSpecular;
				}
			}

			public static Uri PBSVertexColorTransparent
			{
				get
				{
					if(__uri_PBSVertexColorTransparent == null){
						__uri_PBSVertexColorTransparent = new Uri("resdb:///8ceb48d3c832b7a1a22ec32bec1e60aa263775c75d972047ae8b687b68329334.unityshader");
					}
					return __uri_PBSVertexColorTransparent;
				}
			}

			public static Uri PBSVertexColorTransparentSpecular
			{
				get
				{
					if(__uri_PBSVertexColorTransparentSpecular == null){
						__uri_PBSVertexColorTransparentSpecular = new Uri("resdb:///3dde3876c381084e2b82cbc192c6a239841d086b56b0f4036640566e98efc8f3.unityshader");
					}
					return __uri_PBSVertexColorTransparentSpecular;
				}
			}

			public static Uri PBSVoronoiCrystal
			{
				get
				{
					if(__uri_PBSVoronoiCrystal == null){
						__uri_PBSVoronoiCrystal = new Uri("resdb:///988b5e8f41b4abe2faabe5d911662c9de784afb50f6715ebf783c3bdbe0267a1.unityshader");
					}
					return __uri_PBSVoronoiCrystal;
				}
			}

			/// <summary>
			/// For names with an underscore, like this one, the field is still the __uri_ prefix
			/// plus the full property name.
			/// </summary>
			public static Uri Pixelate
			{
				get
				{
					if(__uri_Pixelate == null){
						__uri_Pixelate = new Uri("resdb:///d044fb1638f89fa946924fb7b78390d6692f5d692239c439268abec33af93739.unityshader");
					}
					return __uri_Pixelate;
				}
			}

			public static Uri Pixelate_PerObject
			{
				get
				{
					if(__uri_Pixelate_PerObject == null){
						__uri_Pixelate_PerObject = new Uri("resdb:///13b859615606a656a6ea63e0bd4e37f7fa7c4ae06e6f72e63882451fcdf08dbd.unityshader");
					}
					return __uri_Pixelate_PerObject;
				}
			}

			public static Uri Posterize
			{
				get
				{
					if(__uri_Posterize == null){
						__uri_Posterize = new Uri("resdb:///e58f78c2307222cd0614b3ceebb0206c705cd2167f68133ea0a63717ea1db383.unityshader");
					}
					return __uri_Posterize;
				}
			}

			/// <summary>
			/// This entry sits among the shaders, and its path ends in .unityshader like its
			/// neighbours. The image entries are in the Skyboxes class further down.
			/// </summary>
			public static Uri ProceduralSkybox
			{
				get
				{
					if(__uri_ProceduralSkybox == null){
						__uri_ProceduralSkybox = new Uri("resdb:///33de35350a2d16122f9025d2e4c0b758edebac5314e10c14a2824649a40d48fc.unityshader");
					}
					return __uri_ProceduralSkybox;
				}
			}

			public static Uri Projection360
			{
				get
				{
					if(__uri_Projection360 == null){
						__uri_Projection360 = new Uri("resdb:///11fa5d8a780cdf049823554e68144c42e6c97b32d1bbf5d5a9162ab82969dbf9.unityshader");
					}
					return __uri_Projection360;
				}
			}

			public static Uri Reflection
			{
				get
				{
					if(__uri_Reflection == null){
						__uri_Reflection = new Uri("resdb:///57421b6fa72696f738b4e22869a5f5c59107eb0c18e5ed266326d9d64aae4ef2.unityshader");
					}
					return __uri_Reflection;
				}
			}

			public static Uri Refract
			{
				get
				{
					if(__uri_Refract == null){
						__uri_Refract = new Uri("resdb:///c254268f20ce3fe9bfaf1d8720fc1e9e69feb79a16466b275ee57ba17af37db6.unityshader");
					}
					return __uri_Refract;
				}
			}

			public static Uri Refract_PerObject
			{
				get
				{
					if(__uri_Refract_PerObject == null){
						__uri_Refract_PerObject = new Uri("resdb:///2532b3b112582da9b1ceaf4ace6464181c263395a66b0d63d79bb568eefce01f.unityshader");
					}
					return __uri_Refract_PerObject;
				}
			}

			/// <summary>
			/// Each getter stands alone. Reading TextUnlit does not build UI_TextUnlit, so only the
			/// assets actually requested ever get a Uri object.
			/// </summary>
			public static Uri TextUnlit
			{
				get
				{
					if(__uri_TextUnlit == null){
						__uri_TextUnlit = new Uri("resdb:///a5820e656f36a31880adebb99e7e9a1311ec0bbedfcca2e84347c9a2f8451b4a.unityshader");
					}
					return __uri_TextUnlit;
				}
			}

			public static Uri TextureDebug
			{
				get
				{
					if(__uri_TextureDebug == null){
						__uri_TextureDebug = new Uri("resdb:///b208c6680ede588b83f8e5467c206be9fb92c88d24da74f510131fa0b2e46b06.unityshader");
					}
					return __uri_TextureDebug;
				}
			}

			public static Uri Threshold
			{
				get
				{
					if(__uri_Threshold == null){
						__uri_Threshold = new Uri("resdb:///1124f53120735fdf4e057710a145c4481dd3a28a3b0ca3eafe46ce3dbfe5f3d3.unityshader");
					}
					return __uri_Threshold;
				}
			}

			public static Uri UI_CircleSegment
			{
				get
				{
					if(__uri_UI_CircleSegment == null){
						__uri_UI_CircleSegment = new Uri("resdb:///19f11f6a9e7739872232f8b3243d5d3349630f0b4fd39613d0582631195dc2d9.unityshader");
					}
					return __uri_UI_CircleSegment;
				}
			}

			public static Uri UI_TextUnlit
			{
				get
				{
					if(__uri_UI_TextUnlit == null){
						__uri_UI_TextUnlit = new Uri("resdb:///ff7324f889bb01ea302c8f03c59ee80e6a2f9d6330620a14737c9dc1f01c486a.unityshader");
					}
					return __uri_UI_TextUnlit;
				}
			}

			public static Uri UI_Unlit
			{
				get
				{
					if(__uri_UI_Unlit == null){
						__uri_UI_Unlit = new Uri("resdb:///7aaca0a370e3db4b15a2311d08ef8ed49ce35ccbb59c41d7683eedf10d37bd12.unityshader");
					}
					return __uri_UI_Unlit;
				}
			}

			/// <summary>
			/// Deleting a property drops its asset from this table. Any code that reads it by name
			/// would then fail to compile, which makes removals easy to find.
			/// </summary>
			public static Uri Unlit
			{
				get
				{
					if(__uri_Unlit == null){
						__uri_Unlit = new Uri("resdb:///f643e3d7e3d8e2db99c21770246f0c81a029846f7c5a3bc7b757556b94dcefc8.unityshader");
					}
					return __uri_Unlit;
				}
			}

			public static Uri UnlitDistanceLerp
			{
				get
				{
					if(__uri_UnlitDistanceLerp == null){
						__uri_UnlitDistanceLerp = new Uri("resdb:///389472f46ed883edcfbde998fc6ea373c0117944b140b980250c793b68f582d9.unityshader");
					}
					return __uri_UnlitDistanceLerp;
				}
			}

			public static Uri UVRect
			{
				get
				{
					if(__uri_UVRect == null){
						__uri_UVRect = new Uri("resdb:///eff0b28a2caf06e1812aa7196e3d8d3250fdcf0eba4f836533a540ea0d7ebe4f.unityshader");
					}
					return __uri_UVRect;
				}
			}

			public static Uri VolumeUnlit
			{
				get
				{
					if(__uri_VolumeUnlit == null){
						__uri_VolumeUnlit = new Uri("resdb:///3a60368ebbaa433b5b7bd1a47489b3ea0cc6acc8752255157c9feed1af829f6c.unityshader");
					}
					return __uri_VolumeUnlit;
				}
			}

			public static Uri Wireframe
			{
				get
				{
					if(__uri_Wireframe == null){
						__uri_Wireframe = new Uri("resdb:///c5f4afbdb6069b36d2cee398eaf4ee5495ae1a03bb0b82e76b7e83e15963d6f6.unityshader");
					}
					return __uri_Wireframe;
				}
			}

			public static Uri WireframeDoubleSided
			{
				get
				{
					if(__uri_WireframeDoubleSided == null){
						__uri_WireframeDoubleSided = new Uri("resdb:///f0932c6b1c34b7287ce22e50d30a099f7aa753ffebe48281ea1400d429f454bc.unityshader");
					}
					return __uri_WireframeDoubleSided;
				}
			}

			public static Uri XSToon2_0
			{
				get
				{
					if(__uri_XSToon2_0 == null){
						__uri_XSToon2_0 = new Uri("resdb:///54904cfe95a36330cf84a4d9adad4b6319151e0d0c07069db41d767409822c9c.unityshader");
					}
					return __uri_XSToon2_0;
				}
			}

			/// <summary>
			/// Last shader entry, same cache pattern. Its string and field are independent of the
			/// one above despite the shared name prefix.
			/// </summary>
			public static Uri XSToon2_0_Outlined
			{
				get
				{
					if(__uri_XSToon2_0_Outlined == null){
						__uri_XSToon2_0_Outlined = new Uri("resdb:///3f6f942700e5febef6f1f5e3de3528cf61774baf45c7bb4707067931d6378e4c.unityshader");
					}
					return __uri_XSToon2_0_Outlined;
				}
			}
		}
	}

	/// <summary>
	/// Groups image assets. Unlike Shaders, these classes are not partial, so their members are
	/// exactly the ones declared here. Each class keeps its private cache fields after its
	/// properties.
	/// </summary>
	public static class Skyboxes
	{
		public static class Custom
		{
			/// <summary>
			/// C# identifiers cannot start with a digit, so this class name has a leading
			/// underscore. Code reaches its property as Skyboxes.Custom._2K.Space.
			/// </summary>
			public static class _2K
			{
				public static Uri Space
				{
					get
					{
						if(__uri_Space == null){
							// This path ends in .png, so the resulting Uri names an image, not a
							// shader.
							__uri_Space = new Uri("resdb:///9cfa8db78f9885072d741b600775db8db47c546b32206976e12f217e5314c762.png");
						}
						return __uri_Space;
					}
				}

				/// <summary>
				/// Cache for the Space property in this class only. Thumbnails declares its own
				/// field with the same name, and the two never overwrite each other.
				/// </summary>
				private static Uri __uri_Space;
			}
		}

		public static class Thumbnails
		{
			/// <summary>
			/// NoThumbnail resolves to a .png path, while the other two thumbnails end in .webp. A
			/// consumer choosing a decoder by extension must handle both.
			/// </summary>
			public static Uri NoThumbnail
			{
				get
				{
					if(__uri_NoThumbnail == null){
						__uri_NoThumbnail = new Uri("resdb:///c80f79e7f9055c6e29691ac7836e3b0b24fc4ff2b0c52c4411199c60a1096d14.png");
					}
					return __uri_NoThumbnail;
				}
			}

			public static Uri Procedural_Sky
			{
				get
				{
					if(__uri_Procedural_Sky == null){
						// Same lazy build as the other properties. The .webp extension in the path
						// is the only thing that sets this entry apart from the .png ones.
						__uri_Procedural_Sky = new Uri("resdb:///077aa45ee12519ec1ad15f4491717533cbf5ebaf60c3dbe169c3db33622b6e92.webp");
					}
					return __uri_Procedural_Sky;
				}
			}

			public static Uri Space
			{
				get
				{
					if(__uri_Space == null){
						// Shares its name with Custom._2K.Space, but it is a separate property
						// with its own field and a different string. The two return Uris that are
						// not Equal.
						__uri_Space = new Uri("resdb:///d22171664656a3d4994a608812d193978f409401d9d002f7d2ac157c64f7be0e.webp");
					}
					return __uri_Space;
				}
			}

			/// <summary>
			/// One cache field per property in this class. Each stays null until its own getter
			/// first runs.
			/// </summary>
			private static Uri __uri_NoThumbnail;
			private static Uri __uri_Procedural_Sky;
			private static Uri __uri_Space;
		}
	}

	/// <summary>
	/// Audio entries end in .wav. Interactions also holds a .txt entry, so not every Uri under
	/// Sounds names an audio file.
	/// </summary>
	public static class Sounds
	{
		public static class Interactions
		{
			/// <summary>
			/// This property name starts with an underscore because it begins with digits. Its
			/// field adds the __uri_ prefix in front, which gives two adjacent underscores.
			/// </summary>
			public static Uri _520684__tonik1105__contarex_camera_shutter
			{
				get
				{
					if(__uri__520684__tonik1105__contarex_camera_shutter == null){
						__uri__520684__tonik1105__contarex_camera_shutter = new Uri("resdb:///eedc27a796fb5a3a7c942eeb938dfdda8747d7aaf46787fa04dafb9718af5955.wav");
					}
					return __uri__520684__tonik1105__contarex_camera_shutter;
				}
			}

			public static Uri Attribution
			{
				get
				{
					if(__uri_Attribution == null){
						// This path ends in .txt, so it names a text resource rather than a sound.
						// A loader that expects audio for every Sounds entry would get text here.
						__uri_Attribution = new Uri("resdb:///f7e90aa9701cfaa572ba73a4ab5364a21b2cb78a32a109b568afb1eda79c03f3.txt");
					}
					return __uri_Attribution;
				}
			}

			/// <summary>
			/// Caches for the two Interactions properties. Each is set once, by its own getter's
			/// first read.
			/// </summary>
			private static Uri __uri__520684__tonik1105__contarex_camera_shutter;
			private static Uri __uri_Attribution;
		}

		/// <summary>
		/// Eleven notification sounds, each cached in its own field listed at the end of the class.
		/// Declaring the fields after the properties has no effect on when they are set.
		/// </summary>
		public static class RadiantUI
		{
			/// <summary>
			/// Transmit_End and Transmit_Start hold different strings. Swapping the strings swaps
			/// which sound each name resolves to, with nothing else changed.
			/// </summary>
			public static Uri Transmit_End
			{
				get
				{
					if(__uri_Transmit_End == null){
						__uri_Transmit_End = new Uri("resdb:///065836e6afc1b242c3b2429a3ca90fb86c7c9bbe526643f580e86fbe9e8d2a72.wav");
					}
					return __uri_Transmit_End;
				}
			}

			public static Uri Transmit_Start
			{
				get
				{
					if(__uri_Transmit_Start == null){
						__uri_Transmit_Start = new Uri("resdb:///a6aa0068898e1fd173c54159ef0074bf771c9bbb17784de71c3fd10de5251ee5.wav");
					}
					return __uri_Transmit_Start;
				}
			}

			public static Uri User_Join
			{
				get
				{
					if(__uri_User_Join == null){
						__uri_User_Join = new Uri("resdb:///a8199a88afc3beb1f4d96c5da644fa8fa1cf86235606bd401e95a603ebabacdb.wav");
					}
					return __uri_User_Join;
				}
			}

			public static Uri User_Leave
			{
				get
				{
					if(__uri_User_Leave == null){
						__uri_User_Leave = new Uri("resdb:///76512b9835ae223e6586e7cfe610880a34e7574f6c0d507512c8632b2c517475.wav");
					}
					return __uri_User_Leave;
				}
			}

			/// <summary>
			/// Names are used exactly as spelled here. Renaming one needs its field renamed to
			/// match and every reader updated, or the build breaks.
			/// </summary>
			public static Uri User_Recieve_Contact_Request
			{
				get
				{
					if(__uri_User_Recieve_Contact_Request == null){
						__uri_User_Recieve_Contact_Request = new Uri("resdb:///c089e829188a818db0b3bbc10891fc3a4a9e8faa98882ba75673046549fdcd37.wav");
					}
					return __uri_User_Recieve_Contact_Request;
				}
			}

			public static Uri User_Recieve_Invite
			{
				get
				{
					if(__uri_User_Recieve_Invite == null){
						__uri_User_Recieve_Invite = new Uri("resdb:///e02d440f5c1b8915f07912c4c4a085a34247eef138fac6ba048197ba19ac019d.wav");
					}
					return __uri_User_Recieve_Invite;
				}
			}

			/// <summary>
			/// Its name extends User_Recieve_Invite, but it has its own field and string. Reading
			/// either never fills the other's cache.
			/// </summary>
			public static Uri User_Recieve_Invite_Request
			{
				get
				{
					if(__uri_User_Recieve_Invite_Request == null){
						__uri_User_Recieve_Invite_Request = new Uri("resdb:///9bfec5459dca05b652526598cb2557e854fef5da25d354bdcd3b347fcb0ce5a7.wav");
					}
					return __uri_User_Recieve_Invite_Request;
				}
			}

			public static Uri User_Recieve_Message
			{
				get
				{
					if(__uri_User_Recieve_Message == null){
						__uri_User_Recieve_Message = new Uri("resdb:///0c16a15ee354db1ccdf125bb4d84d08b34882f10b6dc0b7ad71769aff8d46642.wav");
					}
					return __uri_User_Recieve_Message;
				}
			}

			public static Uri User_Sociable
			{
				get
				{
					if(__uri_User_Sociable == null){
						__uri_User_Sociable = new Uri("resdb:///b708fda843669e58eeb9bb21e569eacdbbc4847fd0ed4a95b35cc541c2f28ad5.wav");
					}
					return __uri_User_Sociable;
				}
			}

			/// <summary>
			/// Voice_Muted and Voice_UnMuted are independent entries. Reading one never builds the
			/// other's Uri.
			/// </summary>
			public static Uri Voice_Muted
			{
				get
				{
					if(__uri_Voice_Muted == null){
						__uri_Voice_Muted = new Uri("resdb:///4bbe0592fc0350d4bfb25c09098710d9e7e1a9474b27331439e18f5a90989605.wav");
					}
					return __uri_Voice_Muted;
				}
			}

			public static Uri Voice_UnMuted
			{
				get
				{
					if(__uri_Voice_UnMuted == null){
						__uri_Voice_UnMuted = new Uri("resdb:///322929454e549ad1af17127f3bd7d6c6650d6a1848b2204bc9f9e7ae70b7a717.wav");
					}
					return __uri_Voice_UnMuted;
				}
			}

			/// <summary>
			/// One cache field per RadiantUI property. Each is null until its property is first
			/// read, and after that it keeps the same Uri.
			/// </summary>
			private static Uri __uri_Transmit_End;
			private static Uri __uri_Transmit_Start;
			private static Uri __uri_User_Join;
			private static Uri __uri_User_Leave;
			private static Uri __uri_User_Recieve_Contact_Request;
			private static Uri __uri_User_Recieve_Invite;
			private static Uri __uri_User_Recieve_Invite_Request;
			private static Uri __uri_User_Recieve_Message;
			private static Uri __uri_User_Sociable;
			private static Uri __uri_Voice_Muted;
			private static Uri __uri_Voice_UnMuted;
		}
	}

	public static partial class Testing
	{
		public static partial class April_Fools
		{
			/// <summary>
			/// First read builds the Uri from the .png path and stores it in __uri_Derponymous.
			/// Later reads return that stored object.
			/// </summary>
			public static Uri Derponymous
			{
				get
				{
					if(__uri_Derponymous == null){
						__uri_Derponymous = new Uri("resdb:///fe512e0a87db279e878924220e7f4147a70821f4e76f04c99229f808eb0186ad.png");
					}
					return __uri_Derponymous;
				}
			}

			/// <summary>
			/// Resolves to a .wav path. Like every getter here, it builds the Uri only on the first
			/// read.
			/// </summary>
			public static Uri Plpt
			{
				get
				{
					if(__uri_Plpt == null){
						__uri_Plpt = new Uri("resdb:///ae6b6a663b83caad53941d1bf6f969c0c841f62fb86d22e4c2c6bf4f6664dcef.wav");
					}
					return __uri_Plpt;
				}
			}

			public static Uri Pop
			{
				get
				{
					if(__uri_Pop == null){
						__uri_Pop = new Uri("resdb:///f94cebad67d20368be8888d941af2231d61adde7997c07a2e632f99fa4eff8b8.wav");
					}
					return __uri_Pop;
				}
			}

			/// <summary>
			/// Cache for Derponymous. It stays null until that property is first read.
			/// </summary>
			private static Uri __uri_Derponymous;
			private static Uri __uri_Plpt;
			private static Uri __uri_Pop;
			private static Uri __uri_Slurp;
		}
	}
}
