/*
 * Gives code font file locations under OfficialAssets.Graphics.Fonts.Noto_Symbols as static Uri
 * properties. Each property is backed by a private static field that is null until its first read.
 * That read builds a Uri from a .ttf resdb literal and caches it. The properties share no state
 * and can be read in any order.
 */
using System;
using FenrefenEngine;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Fonts
		{
			/// <summary>
			/// Noto_Symbols is static and not partial, so its fields and properties are all
			/// declared here. Only the enclosing classes collect members from other files.
			/// </summary>
			public static class Noto_Symbols
			{
				/// <summary>
				/// Private to Noto_Symbols and written only by the NotoSansSymbols_Black getter.
				/// Its value is null until that getter first succeeds.
				/// </summary>
				private static Uri __uri_NotoSansSymbols_Black;

				public static Uri NotoSansSymbols_Black { 
					get {
						if (__uri_NotoSansSymbols_Black == null)
						{
							// If this literal were malformed, the Uri constructor would throw
							// UriFormatException and the field would stay null. The exception is
							// raised when the property is first read, not at startup.
							__uri_NotoSansSymbols_Black = new Uri("resdb:///ffa0220855128037bb408dd8ce4bccb681f1df878cdf73a7b0b413eafdd615a5.ttf");
						}
						return __uri_NotoSansSymbols_Black;
					}
				}

				private static Uri __uri_NotoSansSymbols_Bold;

				public static Uri NotoSansSymbols_Bold { 
					get {
						if (__uri_NotoSansSymbols_Bold == null)
						{
							__uri_NotoSansSymbols_Bold = new Uri("resdb:///3b527fd036ea468e39f7f1381f97f25fef3a875d28a5e2d2d2cea5394866b2e9.ttf");
						}
						return __uri_NotoSansSymbols_Bold;
					}
				}

				private static Uri __uri_NotoSansSymbols_ExtraBold;

				public static Uri NotoSansSymbols_ExtraBold { 
					get {
						if (__uri_NotoSansSymbols_ExtraBold == null)
						{
							__uri_NotoSansSymbols_ExtraBold = new Uri("resdb:///2740a807d53a00a1e460c70a9bbefa58edc2adaaf2318255712ad4da758bd8a0.ttf");
						}
						return __uri_NotoSansSymbols_ExtraBold;
					}
				}

				private static Uri __uri_NotoSansSymbols_ExtraLight;

				public static Uri NotoSansSymbols_ExtraLight { 
					get {
						if (__uri_NotoSansSymbols_ExtraLight == null)
						{
							__uri_NotoSansSymbols_ExtraLight = new Uri("resdb:///2d2dd8a98617f1baf948195a677045df309265304062fc773c5fff51886823d3.ttf");
						}
						return __uri_NotoSansSymbols_ExtraLight;
					}
				}

				private static Uri __uri_NotoSansSymbols_Light;

				public static Uri NotoSansSymbols_Light { 
					get {
						if (__uri_NotoSansSymbols_Light == null)
						{
							__uri_NotoSansSymbols_Light = new Uri("resdb:///e43084834f893601006a602d536481d4c96975716531fde9a39babe0afe66644.ttf");
						}
						return __uri_NotoSansSymbols_Light;
					}
				}

				private static Uri __uri_NotoSansSymbols_Medium;

				public static Uri NotoSansSymbols_Medium { 
					get {
						if (__uri_NotoSansSymbols_Medium == null)
						{
							__uri_NotoSansSymbols_Medium = new Uri("resdb:///9094f2a55d7b9cb3294a0faf28aa264dad548576c8a0bc724b85be2148017ebd.ttf");
						}
						return __uri_NotoSansSymbols_Medium;
					}
				}

				private static Uri __uri_NotoSansSymbols_Regular;

				public static Uri NotoSansSymbols_Regular { 
					get {
						if (__uri_NotoSansSymbols_Regular == null)
						{
							__uri_NotoSansSymbols_Regular = new Uri("resdb:///7ae5ad23aba13fa7eeb30e53ec00cdc5cc9085e88ee71f499963fc0f830a90c5.ttf");
						}
						return __uri_NotoSansSymbols_Regular;
					}
				}

				private static Uri __uri_NotoSansSymbols_SemiBold;

				public static Uri NotoSansSymbols_SemiBold { 
					get {
						if (__uri_NotoSansSymbols_SemiBold == null)
						{
							__uri_NotoSansSymbols_SemiBold = new Uri("resdb:///a6b88a3e7372bfba06aeb90f9ed6ad38f56f6c9998ff0771281a6f24c7e06ce2.ttf");
						}
						return __uri_NotoSansSymbols_SemiBold;
					}
				}

				private static Uri __uri_NotoSansSymbols_Thin;

				public static Uri NotoSansSymbols_Thin { 
					get {
						if (__uri_NotoSansSymbols_Thin == null)
						{
							__uri_NotoSansSymbols_Thin = new Uri("resdb:///8a46776e377829fd58f56cd3b5a03110bae868c35d8d93f9f0621602a1cfba72.ttf");
						}
						return __uri_NotoSansSymbols_Thin;
					}
				}

				/// <summary>
				/// NotoSansSymbols2_Regular has a different name prefix from the entries above, but
				/// it uses the same private field and getter pattern. Its literal stands on its
				/// own.
				/// </summary>
				private static Uri __uri_NotoSansSymbols2_Regular;

				public static Uri NotoSansSymbols2_Regular { 
					get {
						if (__uri_NotoSansSymbols2_Regular == null)
						{
							// Built on first read only. Every later read returns this same Uri
							// object from the field.
							__uri_NotoSansSymbols2_Regular = new Uri("resdb:///4cac521169034ddd416c6deffe2eb16234863761837df677a910697ec5babd25.ttf");
						}
						return __uri_NotoSansSymbols2_Regular;
					}
				}

			}
		}
	}
}
