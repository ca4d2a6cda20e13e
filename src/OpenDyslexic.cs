/*
 * Gives code font file locations under OfficialAssets.Graphics.Fonts.OpenDyslexic as static Uri
 * properties. Each getter checks its own private static field, builds the Uri from an .otf resdb
 * literal if the field is null, stores it and returns it. The properties share nothing.
 */
using System;
using FenrefenEngine;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Fonts
		{
			public static class OpenDyslexic
			{
				/// <summary>
				/// OpenDyslexic_Bold_Italic separates its style words with an underscore, unlike
				/// the other names here. It is still an ordinary property with its own field.
				/// </summary>
				private static Uri __uri_OpenDyslexic_Bold_Italic;

				public static Uri OpenDyslexic_Bold_Italic { 
					get {
						if (__uri_OpenDyslexic_Bold_Italic == null)
						{
							// A malformed literal would make new Uri throw at first read. The
							// field would then stay null, and a later read would retry.
							__uri_OpenDyslexic_Bold_Italic = new Uri("resdb:///214a86e8d9b45811cadc211fa1b370b95792061e4f11ef338fcd5d9a23a0d3c2.otf");
						}
						return __uri_OpenDyslexic_Bold_Italic;
					}
				}

				private static Uri __uri_OpenDyslexic_Bold;

				public static Uri OpenDyslexic_Bold { 
					get {
						if (__uri_OpenDyslexic_Bold == null)
						{
							__uri_OpenDyslexic_Bold = new Uri("resdb:///0901b984a2c3fdc67e3fb8e2d7e1d373bd6d54c3fab9c6b5017f736a25d8ff13.otf");
						}
						return __uri_OpenDyslexic_Bold;
					}
				}

				private static Uri __uri_OpenDyslexic_Italic;

				public static Uri OpenDyslexic_Italic { 
					get {
						if (__uri_OpenDyslexic_Italic == null)
						{
							__uri_OpenDyslexic_Italic = new Uri("resdb:///e8efc68ec6e871096fba9de132770b27bf6dffd3e258c077ce83407c4045f982.otf");
						}
						return __uri_OpenDyslexic_Italic;
					}
				}

				private static Uri __uri_OpenDyslexic_Regular;

				public static Uri OpenDyslexic_Regular { 
					get {
						if (__uri_OpenDyslexic_Regular == null)
						{
							__uri_OpenDyslexic_Regular = new Uri("resdb:///c1a0cbf814a75a61abdf0f18143d347222b85e51209f47f8b685a1e0ca594b88.otf");
						}
						return __uri_OpenDyslexic_Regular;
					}
				}

			}
		}
	}
}
