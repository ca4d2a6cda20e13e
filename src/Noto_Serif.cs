/*
 * Gives code font file locations under OfficialAssets.Graphics.Fonts.Noto_Serif as static Uri
 * properties. Each property builds its Uri from a constant resdb literal on the first read and
 * returns the cached object after that. Noto_Serif is partial, and the __uri_ fields these getters
 * read and write are static members of that partial class as a whole. Most literals end in .ttf,
 * while those in the NotoSerifCJKjp_ group end in .otf. No getter reads another getter's field.
 */
using System;
using FenrefenEngine;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Fonts
		{
			public static partial class Noto_Serif
			{
				/// <summary>
				/// The getter checks __uri_NotoSerif_SemiCondensedExtraBold for null, builds the
				/// Uri once, stores it and returns the stored reference. Each property below
				/// follows the same three steps with its own field.
				/// </summary>
				public static Uri NotoSerif_SemiCondensedExtraBold { 
					get {
						if (__uri_NotoSerif_SemiCondensedExtraBold == null)
						{
							// new Uri parses the resdb literal as an absolute URI. Malformed text
							// would throw UriFormatException on this first read and leave the
							// field null, so the next read would try again.
							__uri_NotoSerif_SemiCondensedExtraBold = new Uri("resdb:///e3f4dd14436722a5af4c0e5da9a1894e4ac00eb18fb6dd395d1625fc45a82ce6.ttf");
						}
						return __uri_NotoSerif_SemiCondensedExtraBold;
					}
				}

				/// <summary>
				/// The upright and Italic variants of each weight are separate properties with
				/// separate fields and literals. Reading the italic one does not build the upright
				/// one.
				/// </summary>
				public static Uri NotoSerif_SemiCondensedExtraBoldItalic { 
					get {
						if (__uri_NotoSerif_SemiCondensedExtraBoldItalic == null)
						{
							__uri_NotoSerif_SemiCondensedExtraBoldItalic = new Uri("resdb:///64e024f4a2c9cbb36540c9c8e681af668b57552eaf5845221448156849b43ae4.ttf");
						}
						return __uri_NotoSerif_SemiCondensedExtraBoldItalic;
					}
				}

				public static Uri NotoSerif_SemiCondensedExtraLight { 
					get {
						if (__uri_NotoSerif_SemiCondensedExtraLight == null)
						{
							__uri_NotoSerif_SemiCondensedExtraLight = new Uri("resdb:///509d962ccfec4619937e95bb8be4192ae0f583efe519131ca0b8c412113917cb.ttf");
						}
						return __uri_NotoSerif_SemiCondensedExtraLight;
					}
				}

				public static Uri NotoSerif_SemiCondensedExtraLightItalic { 
					get {
						if (__uri_NotoSerif_SemiCondensedExtraLightItalic == null)
						{
							__uri_NotoSerif_SemiCondensedExtraLightItalic = new Uri("resdb:///3563a1808b7e04af3c8e1922cf6bbe2aba817fb822c23cda6c0a20f00c470d8c.ttf");
						}
						return __uri_NotoSerif_SemiCondensedExtraLightItalic;
					}
				}

				/// <summary>
				/// NotoSerif_SemiCondensedItalic has no weight word in its name. It is still a
				/// standalone property with its own literal, not a fallback for the weighted
				/// italics.
				/// </summary>
				public static Uri NotoSerif_SemiCondensedItalic { 
					get {
						if (__uri_NotoSerif_SemiCondensedItalic == null)
						{
							__uri_NotoSerif_SemiCondensedItalic = new Uri("resdb:///f99157bc1574743dcac36361ef4de81300f8a80edb3d83d5d24bfe648e94550e.ttf");
						}
						return __uri_NotoSerif_SemiCondensedItalic;
					}
				}

				public static Uri NotoSerif_SemiCondensedLight { 
					get {
						if (__uri_NotoSerif_SemiCondensedLight == null)
						{
							__uri_NotoSerif_SemiCondensedLight = new Uri("resdb:///c5114c4185bba882467a09031f80dabf9e7712cb061da295cd6bb966b1b1bfc5.ttf");
						}
						return __uri_NotoSerif_SemiCondensedLight;
					}
				}

				public static Uri NotoSerif_SemiCondensedLightItalic { 
					get {
						if (__uri_NotoSerif_SemiCondensedLightItalic == null)
						{
							__uri_NotoSerif_SemiCondensedLightItalic = new Uri("resdb:///28379f9e99e6f525a4f648cbb71676ff09dbd5afe62e8c50b28fff4d9c819e7b.ttf");
						}
						return __uri_NotoSerif_SemiCondensedLightItalic;
					}
				}

				public static Uri NotoSerif_SemiCondensedMedium { 
					get {
						if (__uri_NotoSerif_SemiCondensedMedium == null)
						{
							__uri_NotoSerif_SemiCondensedMedium = new Uri("resdb:///62c54413976ead9d46470023d2617e942e2ebdc0fdd5d3ce661563a9a2ecaf23.ttf");
						}
						return __uri_NotoSerif_SemiCondensedMedium;
					}
				}

				public static Uri NotoSerif_SemiCondensedMediumItalic { 
					get {
						if (__uri_NotoSerif_SemiCondensedMediumItalic == null)
						{
							__uri_NotoSerif_SemiCondensedMediumItalic = new Uri("resdb:///807194ad7a417f25fe2454cbdf68391bba4d190e147166fd6f49b13a4ea8319a.ttf");
						}
						return __uri_NotoSerif_SemiCondensedMediumItalic;
					}
				}

				/// <summary>
				/// Because the fields belong to the partial class rather than to the getter, any
				/// member of Noto_Serif can assign them. The getter only treats a non-null value as
				/// already built.
				/// </summary>
				public static Uri NotoSerif_SemiCondensedSemiBold { 
					get {
						if (__uri_NotoSerif_SemiCondensedSemiBold == null)
						{
							__uri_NotoSerif_SemiCondensedSemiBold = new Uri("resdb:///c1f21cb62ef0db99ee65d557ff070f0e2bac324d08bcab4fbf6c37dd85c2c4f2.ttf");
						}
						return __uri_NotoSerif_SemiCondensedSemiBold;
					}
				}

				public static Uri NotoSerif_SemiCondensedSemiBoldItalic { 
					get {
						if (__uri_NotoSerif_SemiCondensedSemiBoldItalic == null)
						{
							__uri_NotoSerif_SemiCondensedSemiBoldItalic = new Uri("resdb:///0ee7bf523acd637a591dcb36a3a34801af6daf8dbc2d7b415d96b76b68fec310.ttf");
						}
						return __uri_NotoSerif_SemiCondensedSemiBoldItalic;
					}
				}

				public static Uri NotoSerif_SemiCondensedThin { 
					get {
						if (__uri_NotoSerif_SemiCondensedThin == null)
						{
							__uri_NotoSerif_SemiCondensedThin = new Uri("resdb:///6f8d6f697dfddc5bd56497ac146bf64136a6ad8f4cc282632e0b2eb45564b52c.ttf");
						}
						return __uri_NotoSerif_SemiCondensedThin;
					}
				}

				public static Uri NotoSerif_SemiCondensedThinItalic { 
					get {
						if (__uri_NotoSerif_SemiCondensedThinItalic == null)
						{
							__uri_NotoSerif_SemiCondensedThinItalic = new Uri("resdb:///15daae65d9455e2018ec50de79111e8871a01495d3332c6fc56fb0b7d6733c66.ttf");
						}
						return __uri_NotoSerif_SemiCondensedThinItalic;
					}
				}

				/// <summary>
				/// NotoSerif_Thin and NotoSerif_ThinItalic drop the SemiCondensed part of the name.
				/// They still follow the same lazy pattern, with literals of their own.
				/// </summary>
				public static Uri NotoSerif_Thin { 
					get {
						if (__uri_NotoSerif_Thin == null)
						{
							__uri_NotoSerif_Thin = new Uri("resdb:///326fc078b1298277bf2e8c0d442eb1daf524986900a25837ebb7f84a84d7cc19.ttf");
						}
						return __uri_NotoSerif_Thin;
					}
				}

				public static Uri NotoSerif_ThinItalic { 
					get {
						if (__uri_NotoSerif_ThinItalic == null)
						{
							__uri_NotoSerif_ThinItalic = new Uri("resdb:///88faec57d1a2ac1c0d0e932c4f2c599014e9c11fed3c1bb9107f9cd7eabcc958.ttf");
						}
						return __uri_NotoSerif_ThinItalic;
					}
				}

				/// <summary>
				/// From here on, the literals end in .otf instead of .ttf. The getter code does not
				/// look at the extension, so the format matters only to whoever loads the file
				/// behind the URI.
				/// </summary>
				public static Uri NotoSerifCJKjp_Black { 
					get {
						if (__uri_NotoSerifCJKjp_Black == null)
						{
							__uri_NotoSerifCJKjp_Black = new Uri("resdb:///0db4bdcfe6e0a7cf0fd4fa532d1dd7c33cb2de90197f5c1fcaa33d5ffa1bd1f7.otf");
						}
						return __uri_NotoSerifCJKjp_Black;
					}
				}

				public static Uri NotoSerifCJKjp_Bold { 
					get {
						if (__uri_NotoSerifCJKjp_Bold == null)
						{
							__uri_NotoSerifCJKjp_Bold = new Uri("resdb:///58934baab3edc7196d7e2b79a07c8e0377699fa61708b87be8711315dbc2ccf3.otf");
						}
						return __uri_NotoSerifCJKjp_Bold;
					}
				}

				public static Uri NotoSerifCJKjp_ExtraLight { 
					get {
						if (__uri_NotoSerifCJKjp_ExtraLight == null)
						{
							__uri_NotoSerifCJKjp_ExtraLight = new Uri("resdb:///c1e56e2ad421217782e6cb18ef88533efb0d99523249b6ebd987c3f958bd8e92.otf");
						}
						return __uri_NotoSerifCJKjp_ExtraLight;
					}
				}

				public static Uri NotoSerifCJKjp_Light { 
					get {
						if (__uri_NotoSerifCJKjp_Light == null)
						{
							__uri_NotoSerifCJKjp_Light = new Uri("resdb:///485ec27ad7c2ae6eb44af1a6b5f0a603577a886b04f8cc4c0e5db219e2978715.otf");
						}
						return __uri_NotoSerifCJKjp_Light;
					}
				}

				public static Uri NotoSerifCJKjp_Medium { 
					get {
						if (__uri_NotoSerifCJKjp_Medium == null)
						{
							__uri_NotoSerifCJKjp_Medium = new Uri("resdb:///481cec1d1c2b12c8c2504134393e480b6c0a34af0120c130603c55dc0ba938f0.otf");
						}
						return __uri_NotoSerifCJKjp_Medium;
					}
				}

				/// <summary>
				/// NotoSerifCJKjp_Regular is cached like every other property. Its first read
				/// parses the literal, and later reads return the same Uri object.
				/// </summary>
				public static Uri NotoSerifCJKjp_Regular { 
					get {
						if (__uri_NotoSerifCJKjp_Regular == null)
						{
							__uri_NotoSerifCJKjp_Regular = new Uri("resdb:///79c0247b9bd2bcb68d011b0b32d00f575743cb69b308c57625371c1b457cdf88.otf");
						}
						return __uri_NotoSerifCJKjp_Regular;
					}
				}

				public static Uri NotoSerifCJKjp_SemiBold { 
					get {
						if (__uri_NotoSerifCJKjp_SemiBold == null)
						{
							__uri_NotoSerifCJKjp_SemiBold = new Uri("resdb:///5a60025b47c0583ba4f0977c8c8da66a586b547365af6ef9776b720a027821da.otf");
						}
						// This returns the cached reference. Repeated reads of
						// NotoSerifCJKjp_SemiBold give one object, so comparisons by reference
						// match.
						return __uri_NotoSerifCJKjp_SemiBold;
					}
				}

			}
		}
	}
}
