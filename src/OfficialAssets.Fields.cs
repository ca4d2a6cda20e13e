// Part of the engine's official asset list (OfficialAssets): the backing fields in which each
// getter caches its Uri (__uri_<name>), which the files declaring the getters leave out.
#pragma warning disable 1591

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Badges
		{
			public static partial class MMC
			{
				public static partial class Original
				{
					private static System.Uri __uri_Cow;
					private static System.Uri __uri_Lips;
					private static System.Uri __uri_Other_1st;
					private static System.Uri __uri_Other_2nd;
					private static System.Uri __uri_Other_3rd;
					private static System.Uri __uri_Participation;
					private static System.Uri __uri_Participation___Copy;
					private static System.Uri __uri_World_1st;
					private static System.Uri __uri_World_2nd;
					private static System.Uri __uri_World_3rd;
				}
			}

			public static partial class MMC23
			{
				public static partial class Originals
				{
					private static System.Uri __uri_ralsavio_MMC23;
				}
			}
		}

		public static partial class Fonts
		{
			public static partial class Noto_Sans
			{
				private static System.Uri __uri_NotoSansCJKjp_Black;
				private static System.Uri __uri_NotoSansCJKjp_Bold;
				private static System.Uri __uri_NotoSansCJKjp_DemiLight;
				private static System.Uri __uri_NotoSansCJKjp_Light;
				private static System.Uri __uri_NotoSansCJKjp_Medium;
				private static System.Uri __uri_NotoSansCJKjp_Regular;
				private static System.Uri __uri_NotoSansCJKjp_Thin;
				private static System.Uri __uri_NotoSansHebrew_VariableFont_wdth_wght;
				private static System.Uri __uri_NotoSansThai_Black;
				private static System.Uri __uri_NotoSansThai_Bold;
				private static System.Uri __uri_NotoSansThai_Condensed_Black;
				private static System.Uri __uri_NotoSansThai_Condensed_Bold;
				private static System.Uri __uri_NotoSansThai_Condensed_ExtraBold;
				private static System.Uri __uri_NotoSansThai_Condensed_ExtraLight;
				private static System.Uri __uri_NotoSansThai_Condensed_Light;
				private static System.Uri __uri_NotoSansThai_Condensed_Medium;
				private static System.Uri __uri_NotoSansThai_Condensed_Regular;
				private static System.Uri __uri_NotoSansThai_Condensed_SemiBold;
				private static System.Uri __uri_NotoSansThai_Condensed_Thin;
				private static System.Uri __uri_NotoSansThai_ExtraBold;
				private static System.Uri __uri_NotoSansThai_ExtraCondensed_Black;
				private static System.Uri __uri_NotoSansThai_ExtraCondensed_Bold;
				private static System.Uri __uri_NotoSansThai_ExtraCondensed_ExtraBold;
				private static System.Uri __uri_NotoSansThai_ExtraCondensed_ExtraLight;
				private static System.Uri __uri_NotoSansThai_ExtraCondensed_Light;
				private static System.Uri __uri_NotoSansThai_ExtraCondensed_Medium;
				private static System.Uri __uri_NotoSansThai_ExtraCondensed_Regular;
				private static System.Uri __uri_NotoSansThai_ExtraCondensed_SemiBold;
				private static System.Uri __uri_NotoSansThai_ExtraCondensed_Thin;
				private static System.Uri __uri_NotoSansThai_ExtraLight;
				private static System.Uri __uri_NotoSansThai_Light;
				private static System.Uri __uri_NotoSansThai_Medium;
				private static System.Uri __uri_NotoSansThai_Regular;
				private static System.Uri __uri_NotoSansThai_SemiBold;
				private static System.Uri __uri_NotoSansThai_SemiCondensed_Black;
				private static System.Uri __uri_NotoSansThai_SemiCondensed_Bold;
				private static System.Uri __uri_NotoSansThai_SemiCondensed_ExtraBold;
				private static System.Uri __uri_NotoSansThai_SemiCondensed_ExtraLight;
				private static System.Uri __uri_NotoSansThai_SemiCondensed_Light;
				private static System.Uri __uri_NotoSansThai_SemiCondensed_Medium;
				private static System.Uri __uri_NotoSansThai_SemiCondensed_Regular;
				private static System.Uri __uri_NotoSansThai_SemiCondensed_SemiBold;
				private static System.Uri __uri_NotoSansThai_SemiCondensed_Thin;
				private static System.Uri __uri_NotoSansThai_Thin;
				private static System.Uri __uri_NotoSans_Black;
				private static System.Uri __uri_NotoSans_BlackItalic;
				private static System.Uri __uri_NotoSans_Bold;
				private static System.Uri __uri_NotoSans_BoldItalic;
				private static System.Uri __uri_NotoSans_Condensed;
				private static System.Uri __uri_NotoSans_CondensedBlack;
				private static System.Uri __uri_NotoSans_CondensedBlackItalic;
				private static System.Uri __uri_NotoSans_CondensedBold;
				private static System.Uri __uri_NotoSans_CondensedBoldItalic;
				private static System.Uri __uri_NotoSans_CondensedExtraBold;
				private static System.Uri __uri_NotoSans_CondensedExtraBoldItalic;
				private static System.Uri __uri_NotoSans_CondensedExtraLight;
				private static System.Uri __uri_NotoSans_CondensedExtraLightItalic;
				private static System.Uri __uri_NotoSans_CondensedItalic;
				private static System.Uri __uri_NotoSans_CondensedLight;
				private static System.Uri __uri_NotoSans_CondensedLightItalic;
				private static System.Uri __uri_NotoSans_CondensedMedium;
				private static System.Uri __uri_NotoSans_CondensedMediumItalic;
				private static System.Uri __uri_NotoSans_CondensedSemiBold;
				private static System.Uri __uri_NotoSans_CondensedSemiBoldItalic;
				private static System.Uri __uri_NotoSans_CondensedThin;
				private static System.Uri __uri_NotoSans_CondensedThinItalic;
				private static System.Uri __uri_NotoSans_Condensed_Black;
				private static System.Uri __uri_NotoSans_Condensed_BlackItalic;
				private static System.Uri __uri_NotoSans_Condensed_Bold;
				private static System.Uri __uri_NotoSans_Condensed_BoldItalic;
				private static System.Uri __uri_NotoSans_Condensed_ExtraBold;
				private static System.Uri __uri_NotoSans_Condensed_ExtraBoldItalic;
				private static System.Uri __uri_NotoSans_Condensed_ExtraLight;
				private static System.Uri __uri_NotoSans_Condensed_ExtraLightItalic;
				private static System.Uri __uri_NotoSans_Condensed_Italic;
				private static System.Uri __uri_NotoSans_Condensed_Light;
				private static System.Uri __uri_NotoSans_Condensed_LightItalic;
				private static System.Uri __uri_NotoSans_Condensed_Medium;
				private static System.Uri __uri_NotoSans_Condensed_MediumItalic;
				private static System.Uri __uri_NotoSans_Condensed_Regular;
				private static System.Uri __uri_NotoSans_Condensed_SemiBold;
				private static System.Uri __uri_NotoSans_Condensed_SemiBoldItalic;
				private static System.Uri __uri_NotoSans_Condensed_Thin;
				private static System.Uri __uri_NotoSans_Condensed_ThinItalic;
				private static System.Uri __uri_NotoSans_ExtraBold;
				private static System.Uri __uri_NotoSans_ExtraBoldItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensed;
				private static System.Uri __uri_NotoSans_ExtraCondensedBlack;
				private static System.Uri __uri_NotoSans_ExtraCondensedBlackItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensedBold;
				private static System.Uri __uri_NotoSans_ExtraCondensedBoldItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensedExtraBold;
				private static System.Uri __uri_NotoSans_ExtraCondensedExtraBoldItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensedExtraLight;
				private static System.Uri __uri_NotoSans_ExtraCondensedExtraLightItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensedItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensedLight;
				private static System.Uri __uri_NotoSans_ExtraCondensedLightItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensedMedium;
				private static System.Uri __uri_NotoSans_ExtraCondensedMediumItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensedSemiBold;
				private static System.Uri __uri_NotoSans_ExtraCondensedSemiBoldItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensedThin;
				private static System.Uri __uri_NotoSans_ExtraCondensedThinItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensed_Black;
				private static System.Uri __uri_NotoSans_ExtraCondensed_BlackItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensed_Bold;
				private static System.Uri __uri_NotoSans_ExtraCondensed_BoldItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensed_ExtraBold;
				private static System.Uri __uri_NotoSans_ExtraCondensed_ExtraBoldItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensed_ExtraLight;
				private static System.Uri __uri_NotoSans_ExtraCondensed_ExtraLightItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensed_Italic;
				private static System.Uri __uri_NotoSans_ExtraCondensed_Light;
				private static System.Uri __uri_NotoSans_ExtraCondensed_LightItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensed_Medium;
				private static System.Uri __uri_NotoSans_ExtraCondensed_MediumItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensed_Regular;
				private static System.Uri __uri_NotoSans_ExtraCondensed_SemiBold;
				private static System.Uri __uri_NotoSans_ExtraCondensed_SemiBoldItalic;
				private static System.Uri __uri_NotoSans_ExtraCondensed_Thin;
				private static System.Uri __uri_NotoSans_ExtraCondensed_ThinItalic;
				private static System.Uri __uri_NotoSans_ExtraLight;
				private static System.Uri __uri_NotoSans_ExtraLightItalic;
				private static System.Uri __uri_NotoSans_Italic;
				private static System.Uri __uri_NotoSans_Light;
				private static System.Uri __uri_NotoSans_LightItalic;
				private static System.Uri __uri_NotoSans_Medium;
				private static System.Uri __uri_NotoSans_MediumItalic;
				private static System.Uri __uri_NotoSans_Regular;
				private static System.Uri __uri_NotoSans_SemiBold;
				private static System.Uri __uri_NotoSans_SemiBoldItalic;
				private static System.Uri __uri_NotoSans_SemiCondensed;
				private static System.Uri __uri_NotoSans_SemiCondensedBlack;
				private static System.Uri __uri_NotoSans_SemiCondensedBlackItalic;
				private static System.Uri __uri_NotoSans_SemiCondensedBold;
				private static System.Uri __uri_NotoSans_SemiCondensedBoldItalic;
				private static System.Uri __uri_NotoSans_SemiCondensedExtraBold;
				private static System.Uri __uri_NotoSans_SemiCondensedExtraBoldItalic;
				private static System.Uri __uri_NotoSans_SemiCondensedExtraLight;
				private static System.Uri __uri_NotoSans_SemiCondensedExtraLightItalic;
				private static System.Uri __uri_NotoSans_SemiCondensedItalic;
				private static System.Uri __uri_NotoSans_SemiCondensedLight;
				private static System.Uri __uri_NotoSans_SemiCondensedLightItalic;
				private static System.Uri __uri_NotoSans_SemiCondensedMedium;
				private static System.Uri __uri_NotoSans_SemiCondensedMediumItalic;
				private static System.Uri __uri_NotoSans_SemiCondensedSemiBold;
				private static System.Uri __uri_NotoSans_SemiCondensedSemiBoldItalic;
				private static System.Uri __uri_NotoSans_SemiCondensedThin;
				private static System.Uri __uri_NotoSans_SemiCondensedThinItalic;
				private static System.Uri __uri_NotoSans_SemiCondensed_Black;
				private static System.Uri __uri_NotoSans_SemiCondensed_BlackItalic;
				private static System.Uri __uri_NotoSans_SemiCondensed_Bold;
				private static System.Uri __uri_NotoSans_SemiCondensed_BoldItalic;
				private static System.Uri __uri_NotoSans_SemiCondensed_ExtraBold;
				private static System.Uri __uri_NotoSans_SemiCondensed_ExtraBoldItalic;
				private static System.Uri __uri_NotoSans_SemiCondensed_ExtraLight;
				private static System.Uri __uri_NotoSans_SemiCondensed_ExtraLightItalic;
				private static System.Uri __uri_NotoSans_SemiCondensed_Italic;
				private static System.Uri __uri_NotoSans_SemiCondensed_Light;
				private static System.Uri __uri_NotoSans_SemiCondensed_LightItalic;
				private static System.Uri __uri_NotoSans_SemiCondensed_Medium;
				private static System.Uri __uri_NotoSans_SemiCondensed_MediumItalic;
				private static System.Uri __uri_NotoSans_SemiCondensed_Regular;
				private static System.Uri __uri_NotoSans_SemiCondensed_SemiBold;
				private static System.Uri __uri_NotoSans_SemiCondensed_SemiBoldItalic;
				private static System.Uri __uri_NotoSans_SemiCondensed_Thin;
				private static System.Uri __uri_NotoSans_SemiCondensed_ThinItalic;
				private static System.Uri __uri_NotoSans_Thin;
				private static System.Uri __uri_NotoSans_ThinItalic;
			}
		}

		public static partial class Icons
		{
			public static partial class General
			{
				private static System.Uri __uri_AudioPlayback;
				private static System.Uri __uri_BoxClosed;
				private static System.Uri __uri_BoxCross;
				private static System.Uri __uri_BoxIn;
				private static System.Uri __uri_BoxOut;
				private static System.Uri __uri_BroadcastAudio;
				private static System.Uri __uri_Cancel;
				private static System.Uri __uri_CancelCircle;
				private static System.Uri __uri_Chainlink;
				private static System.Uri __uri_ClosedBook;
				private static System.Uri __uri_Closed_Book;
				private static System.Uri __uri_CreateAccount;
				private static System.Uri __uri_Desktop;
				private static System.Uri __uri_Duplicate;
				private static System.Uri __uri_EditText;
				private static System.Uri __uri_Eject;
				private static System.Uri __uri_EnterAvatarAnchor;
				private static System.Uri __uri_ExclamationPoint;
				private static System.Uri __uri_ExitAvatarAnchor;
				private static System.Uri __uri_ExportScreenshot;
				private static System.Uri __uri_EyeDropper;
				private static System.Uri __uri_FastForward;
				private static System.Uri __uri_Fist;
				private static System.Uri __uri_GreenPlus;
				private static System.Uri __uri_HandDropping;
				private static System.Uri __uri_HandInteract;
				private static System.Uri __uri_Home;
				private static System.Uri __uri_LightBluePlus;
				private static System.Uri __uri_Loop;
				private static System.Uri __uri_Minimize;
				private static System.Uri __uri_Mirror;
				private static System.Uri __uri_MuteAudio;
				private static System.Uri __uri_NewCustom;
				private static System.Uri __uri_Pause;
				private static System.Uri __uri_Play;
				private static System.Uri __uri_PlayThrough;
				private static System.Uri __uri_QuestionMark;
				private static System.Uri __uri_Redo;
				private static System.Uri __uri_ResetScale;
				private static System.Uri __uri_Save;
				private static System.Uri __uri_SaveScreenshot;
				private static System.Uri __uri_Seated;
				private static System.Uri __uri_Send;
				private static System.Uri __uri_Sparks;
				private static System.Uri __uri_SpatializedAudio;
				private static System.Uri __uri_StandardTools;
				private static System.Uri __uri_Stop;
				private static System.Uri __uri_Streaming;
				private static System.Uri __uri_Teleporter;
				private static System.Uri __uri_Undo;
				private static System.Uri __uri_Unseated;
				private static System.Uri __uri_VR_Headset;
			}

			public static partial class Gizmo
			{
				private static System.Uri __uri_EditAsset;
				private static System.Uri __uri_RotationMode;
				private static System.Uri __uri_ScalingMode;
				private static System.Uri __uri_SelectParent;
				private static System.Uri __uri_TransformGlobal;
				private static System.Uri __uri_TransformLocal;
				private static System.Uri __uri_TranslateMode;
			}

			public static partial class Inspector
			{
				private static System.Uri __uri_AddChild;
				private static System.Uri __uri_Close;
				private static System.Uri __uri_Destroy;
				private static System.Uri __uri_DestroyPreservingAssets;
				private static System.Uri __uri_Duplicate;
				private static System.Uri __uri_Help;
				private static System.Uri __uri_InsertParent;
				private static System.Uri __uri_ObjectRoot;
				private static System.Uri __uri_Pin;
				private static System.Uri __uri_RootUp;
				private static System.Uri __uri_SetRoot;
			}

			public static partial class Item
			{
				private static System.Uri __uri_Add;
				private static System.Uri __uri_Deselect;
				private static System.Uri __uri_DestroySelect;
				private static System.Uri __uri_Duplicate;
				private static System.Uri __uri_MultiSelect;
				private static System.Uri __uri_Selection;
			}

			public static partial class Laser
			{
				private static System.Uri __uri_Cursor;
				private static System.Uri __uri_GrabCursor;
				private static System.Uri __uri_GrabHoverCursor;
				private static System.Uri __uri_InteractCursor;
				private static System.Uri __uri_SliderBothCursor;
				private static System.Uri __uri_SliderHorizontalCursor;
				private static System.Uri __uri_SliderVerticalCursor;
				private static System.Uri __uri_TypingCursor;
			}

			public static partial class Locomotion
			{
				private static System.Uri __uri_Fly;
				private static System.Uri __uri_GrabWorld;
				private static System.Uri __uri_NoClip;
				private static System.Uri __uri_Teleport;
				private static System.Uri __uri_Walk;
				private static System.Uri __uri_ZeroG;
			}

			public static partial class OnlineStatus
			{
				private static System.Uri __uri_Away;
				private static System.Uri __uri_Busy;
				private static System.Uri __uri_Invisible;
				private static System.Uri __uri_Online;
			}

			public static partial class ProtoFlux
			{
				private static System.Uri __uri_Drive;
				private static System.Uri __uri_Reference;
				private static System.Uri __uri_Source;
			}

			public static partial class SessionVisibility
			{
				private static System.Uri __uri_Anyone;
				private static System.Uri __uri_Contacts;
				private static System.Uri __uri_ContactsPlus;
				private static System.Uri __uri_Invite;
				private static System.Uri __uri_LAN;
				private static System.Uri __uri_RegisteredUser;
			}

			public static partial class Tool
			{
				private static System.Uri __uri_AddMaterial;
				private static System.Uri __uri_AreaMode;
				private static System.Uri __uri_ConvertMaterial;
				private static System.Uri __uri_DisableLasers;
				private static System.Uri __uri_DontChangeShadows;
				private static System.Uri __uri_DragMode;
				private static System.Uri __uri_Drive;
				private static System.Uri __uri_DuplicateMaterial;
				private static System.Uri __uri_EjectOrb;
				private static System.Uri __uri_EnableLasers;
				private static System.Uri __uri_EnterSeat;
				private static System.Uri __uri_ExitSeat;
				private static System.Uri __uri_HardShadows;
				private static System.Uri __uri_InspectorPanel;
				private static System.Uri __uri_LockScale;
				private static System.Uri __uri_Material;
				private static System.Uri __uri_MaterialObject;
				private static System.Uri __uri_MaterialPanel;
				private static System.Uri __uri_MaterialScene;
				private static System.Uri __uri_MeasureInObjectSpace;
				private static System.Uri __uri_MeasureInWorldSpace;
				private static System.Uri __uri_MeshPanel;
				private static System.Uri __uri_MeterTip_Ray;
				private static System.Uri __uri_MultiplePoints;
				private static System.Uri __uri_NoShadows;
				private static System.Uri __uri_NodePanel;
				private static System.Uri __uri_PerpendicularRay;
				private static System.Uri __uri_PointLight;
				private static System.Uri __uri_RayMode;
				private static System.Uri __uri_RayMode2;
				private static System.Uri __uri_SetNotScalable;
				private static System.Uri __uri_SetScalable;
				private static System.Uri __uri_ShadowsDouble;
				private static System.Uri __uri_ShadowsOnly;
				private static System.Uri __uri_SoftShadows;
				private static System.Uri __uri_Spotlight;
				private static System.Uri __uri_Sun;
				private static System.Uri __uri_TwoPoints;
			}
		}

		public static partial class UI
		{
			public static partial class Circle
			{
				public static partial class Black_Border
				{
					private static System.Uri __uri_Circle_Phi6;
				}
			}
		}
	}

	public static partial class Shaders
	{
		private static System.Uri __uri_PBSStencilSpecular;
		private static System.Uri __uri_PBSTriplanar;
		private static System.Uri __uri_PBSTriplanarSpecular;
		private static System.Uri __uri_PBSTriplanarTransparent;
		private static System.Uri __uri_PBSTriplanarTransparentSpecular;
		private static System.Uri __uri_PBSVertexColorTransparent;
		private static System.Uri __uri_PBSVertexColorTransparentSpecular;
		private static System.Uri __uri_PBSVoronoiCrystal;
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
		private static System.Uri __uri_UI_TextUnlit;
		private static System.Uri __uri_UI_Unlit;
		private static System.Uri __uri_UVRect;
		private static System.Uri __uri_Unlit;
		private static System.Uri __uri_UnlitDistanceLerp;
		private static System.Uri __uri_VolumeUnlit;
		private static System.Uri __uri_Wireframe;
		private static System.Uri __uri_WireframeDoubleSided;
		private static System.Uri __uri_XSToon2_0;
		private static System.Uri __uri_XSToon2_0_Outlined;
	}
}

#pragma warning restore 1591
