/*
 * Gives code file locations under OfficialAssets.Graphics.Fonts.Poppins as static Uri properties.
 * Each getter returns a Uri that is built from a resdb literal on the first read and cached in a
 * private static field. Most literals end in .ttf, and OFL's literal ends in .txt. No property
 * depends on another, so they can be read in any order.
 */
using System;
using FenrefenEngine;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Fonts
		{
			public static class Poppins
			{
				/// <summary>
				/// Cache for OFL. It is null until OFL is first read, and only the OFL getter
				/// assigns it, because the field is private to Poppins.
				/// </summary>
				private static Uri __uri_OFL;

				public static Uri OFL { 
					get {
						if (__uri_OFL == null)
						{
							// This literal ends in .txt rather than .ttf. Code that loads every
							// Uri in this class as a font would receive a non-font file here.
							__uri_OFL = new Uri("resdb:///8975bebde6506cc6d42e8f81b0c7c5a7a31e8d24128681a96c216340669ea9c6.txt");
						}
						return __uri_OFL;
					}
				}

				private static Uri __uri_Poppins_Black;

				/// <summary>
				/// Poppins_Black and each weight below follow the same lazy pattern: check the
				/// field for null, build the Uri once, store it and return the stored reference.
				/// </summary>
				public static Uri Poppins_Black { 
					get {
						if (__uri_Poppins_Black == null)
						{
							__uri_Poppins_Black = new Uri("resdb:///3a05787fc423c4d73c2846beebb56378092f17ac6698ed54765b6ca11fabccc0.ttf");
						}
						return __uri_Poppins_Black;
					}
				}

				/// <summary>
				/// Each weight has separate upright and Italic properties with separate fields.
				/// Reading one never builds the other.
				/// </summary>
				private static Uri __uri_Poppins_BlackItalic;

				public static Uri Poppins_BlackItalic { 
					get {
						if (__uri_Poppins_BlackItalic == null)
						{
							__uri_Poppins_BlackItalic = new Uri("resdb:///ba96639e42ae0f89b531e432f90e0618a23af72345e265c610ae1ea09741cbbe.ttf");
						}
						return __uri_Poppins_BlackItalic;
					}
				}

				private static Uri __uri_Poppins_Bold;

				public static Uri Poppins_Bold { 
					get {
						if (__uri_Poppins_Bold == null)
						{
							__uri_Poppins_Bold = new Uri("resdb:///1984efdda0fbe207d7ac20feac2ba7c2768c92a90094b02a206c9d58cc30ff2e.ttf");
						}
						return __uri_Poppins_Bold;
					}
				}

				private static Uri __uri_Poppins_BoldItalic;

				public static Uri Poppins_BoldItalic { 
					get {
						if (__uri_Poppins_BoldItalic == null)
						{
							__uri_Poppins_BoldItalic = new Uri("resdb:///733b74494c0b5856045e34eea8b899f02458ca8e0b7ebd2a887a86b64d99b0d0.ttf");
						}
						return __uri_Poppins_BoldItalic;
					}
				}

				private static Uri __uri_Poppins_ExtraBold;

				public static Uri Poppins_ExtraBold { 
					get {
						if (__uri_Poppins_ExtraBold == null)
						{
							__uri_Poppins_ExtraBold = new Uri("resdb:///5e8a5c3c2a56c3bc1b135645ca9637b9b64dc3fed5fbf85cb5ed144e06bb6d48.ttf");
						}
						return __uri_Poppins_ExtraBold;
					}
				}

				private static Uri __uri_Poppins_ExtraBoldItalic;

				public static Uri Poppins_ExtraBoldItalic { 
					get {
						if (__uri_Poppins_ExtraBoldItalic == null)
						{
							__uri_Poppins_ExtraBoldItalic = new Uri("resdb:///8d85bdf1bf460f930b2845e482d6907aaa55ad704df94e6ca7971b9fdd6a8b60.ttf");
						}
						return __uri_Poppins_ExtraBoldItalic;
					}
				}

				private static Uri __uri_Poppins_ExtraLight;

				public static Uri Poppins_ExtraLight { 
					get {
						if (__uri_Poppins_ExtraLight == null)
						{
							__uri_Poppins_ExtraLight = new Uri("resdb:///57543fa9733173fe1ff8a6449018434810dda00e41c88bceaa0e30e7b2c7f349.ttf");
						}
						return __uri_Poppins_ExtraLight;
					}
				}

				private static Uri __uri_Poppins_ExtraLightItalic;

				public static Uri Poppins_ExtraLightItalic { 
					get {
						if (__uri_Poppins_ExtraLightItalic == null)
						{
							__uri_Poppins_ExtraLightItalic = new Uri("resdb:///7136819b6a71f86d37978045d98c942027a9832684dd4785ce6edaedaaad92a0.ttf");
						}
						return __uri_Poppins_ExtraLightItalic;
					}
				}

				/// <summary>
				/// Poppins_Italic has no weight word in its name. It is a standalone property with
				/// its own literal, not derived from Poppins_Regular.
				/// </summary>
				private static Uri __uri_Poppins_Italic;

				public static Uri Poppins_Italic { 
					get {
						if (__uri_Poppins_Italic == null)
						{
							// If new Uri throws on this literal, the field stays null and the
							// exception goes to the caller. Each later read tries the construction
							// again.
							__uri_Poppins_Italic = new Uri("resdb:///d455310e3d1e4393723dbe5836cb27c351751123b89a74c7034ec60c861d5556.ttf");
						}
						return __uri_Poppins_Italic;
					}
				}

				private static Uri __uri_Poppins_Light;

				public static Uri Poppins_Light { 
					get {
						if (__uri_Poppins_Light == null)
						{
							__uri_Poppins_Light = new Uri("resdb:///da1b33b82f5fb047fc50970643e66a09c28787013b0c7f2b771e5465f9ee6b9e.ttf");
						}
						return __uri_Poppins_Light;
					}
				}

				private static Uri __uri_Poppins_LightItalic;

				public static Uri Poppins_LightItalic { 
					get {
						if (__uri_Poppins_LightItalic == null)
						{
							__uri_Poppins_LightItalic = new Uri("resdb:///0e5364c19f28addfe81e6eedacfc0233cc2b14f196c0ec4364db43249825c0a5.ttf");
						}
						return __uri_Poppins_LightItalic;
					}
				}

				private static Uri __uri_Poppins_Medium;

				public static Uri Poppins_Medium { 
					get {
						if (__uri_Poppins_Medium == null)
						{
							__uri_Poppins_Medium = new Uri("resdb:///fcff04f4bec2b3636f05ed894dc1f9a752c4cb587ee49857ec7a82abaf6ca016.ttf");
						}
						return __uri_Poppins_Medium;
					}
				}

				private static Uri __uri_Poppins_MediumItalic;

				public static Uri Poppins_MediumItalic { 
					get {
						if (__uri_Poppins_MediumItalic == null)
						{
							__uri_Poppins_MediumItalic = new Uri("resdb:///cc581d84062e9ae77b33cc42c3eadc79e44ea845bf8bcf86af4c6f78dea20284.ttf");
						}
						return __uri_Poppins_MediumItalic;
					}
				}

				/// <summary>
				/// Poppins_Regular is cached the same way as the other weights. It is not a default
				/// that other getters fall back on.
				/// </summary>
				private static Uri __uri_Poppins_Regular;

				public static Uri Poppins_Regular { 
					get {
						if (__uri_Poppins_Regular == null)
						{
							__uri_Poppins_Regular = new Uri("resdb:///cdedb1729acac414ed01744a11da7badb86adf13108e7bd3fa161b9323f7fe54.ttf");
						}
						return __uri_Poppins_Regular;
					}
				}

				private static Uri __uri_Poppins_SemiBold;

				public static Uri Poppins_SemiBold { 
					get {
						if (__uri_Poppins_SemiBold == null)
						{
							__uri_Poppins_SemiBold = new Uri("resdb:///dae40ca7b35fe7501bda2e4140a6860b1db47330be5d3c8ab6971fd83a70e9a5.ttf");
						}
						return __uri_Poppins_SemiBold;
					}
				}

				private static Uri __uri_Poppins_SemiBoldItalic;

				public static Uri Poppins_SemiBoldItalic { 
					get {
						if (__uri_Poppins_SemiBoldItalic == null)
						{
							__uri_Poppins_SemiBoldItalic = new Uri("resdb:///b4de1c6c4adfb29175cc846d6fc80bf317f8850aef72707f74601f8910b45436.ttf");
						}
						return __uri_Poppins_SemiBoldItalic;
					}
				}

				private static Uri __uri_Poppins_Thin;

				public static Uri Poppins_Thin { 
					get {
						if (__uri_Poppins_Thin == null)
						{
							__uri_Poppins_Thin = new Uri("resdb:///e8ffb08eb3744757c0ca87f865e6ec781ba960d6c0bbcc6821e76997e692242d.ttf");
						}
						return __uri_Poppins_Thin;
					}
				}

				/// <summary>
				/// Poppins_ThinItalic is the last entry. New entries can go anywhere in the class,
				/// since no field has an initializer and no getter reads another getter's field.
				/// </summary>
				private static Uri __uri_Poppins_ThinItalic;

				public static Uri Poppins_ThinItalic { 
					get {
						if (__uri_Poppins_ThinItalic == null)
						{
							__uri_Poppins_ThinItalic = new Uri("resdb:///345d3644ef75efc6a7b39546a4c5f29fefeaa25a2a49774c4e747ff554305003.ttf");
						}
						return __uri_Poppins_ThinItalic;
					}
				}

			}
		}
	}
}
