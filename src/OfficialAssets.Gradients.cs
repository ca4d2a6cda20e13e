/*
 * Gives code the location of a single gradient image as a static Uri property,
 * Horizontal_BlackToWhite, which builds its Uri from a resdb .png literal on the first read and
 * returns the cached object on later reads.
 */
using System;
using FenrefenEngine;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Gradients
		{
			private static Uri __uri_Horizontal_BlackToWhite;

			public static Uri Horizontal_BlackToWhite { 
				get {
					if (__uri_Horizontal_BlackToWhite == null)
					{
						__uri_Horizontal_BlackToWhite = new Uri("resdb:///7e43db50f5a3d0cea5314b4cc4b3143c2634a0f93477b7ed3e01c602e7e311fd.png");
					}
					return __uri_Horizontal_BlackToWhite;
				}
			}
		}
	}
}
