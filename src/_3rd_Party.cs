/*
 * Gives code icon image locations under OfficialAssets.Graphics.Icons._3rd_Party as static Uri
 * properties. Each property lazily builds its Uri from a .png resdb literal on first read and
 * caches it in a private static field.
 */
using System;
using FenrefenEngine;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Icons
		{
			/// <summary>
			/// _3rd_Party is a separate static class nested in the same partial Icons class as
			/// Dash. Its fields are private to it, so its getters cannot share a cache with Dash's
			/// getters.
			/// </summary>
			public static class _3rd_Party
			{
				private static Uri __uri_Dice;

				public static Uri Dice { 
					get {
						if (__uri_Dice == null)
						{
							__uri_Dice = new Uri("resdb:///4d2de6a476b5dbf82d1e21db8bd7f264326c61ab86bb8f1fb02b6f40c699b744.png");
						}
						return __uri_Dice;
					}
				}

				private static Uri __uri_MealKey;

				public static Uri MealKey { 
					get {
						if (__uri_MealKey == null)
						{
							__uri_MealKey = new Uri("resdb:///be020cb3f798be0cecc32d53f807383787b52b8e388807c615182b044e05ed25.png");
						}
						return __uri_MealKey;
					}
				}

				private static Uri __uri_MMC_alt03;

				public static Uri MMC_alt03 { 
					get {
						if (__uri_MMC_alt03 == null)
						{
							// MMC_alt03 is cached like the others. The first read parses the
							// literal, and later reads return the same object.
							__uri_MMC_alt03 = new Uri("resdb:///9b9122e18f17f8f8021fafece456b717c3a29c4d512909a44980792710bed205.png");
						}
						return __uri_MMC_alt03;
					}
				}

				private static Uri __uri_WindowsLogo;

				public static Uri WindowsLogo { 
					get {
						if (__uri_WindowsLogo == null)
						{
							__uri_WindowsLogo = new Uri("resdb:///f5d67e2ae8a3ba851a8f51f3a39f5c93e93121d61f5962d69d633a9f731b0f1b.png");
						}
						return __uri_WindowsLogo;
					}
				}

			}
		}
	}
}
