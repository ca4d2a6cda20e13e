// Part of the engine's official asset list (OfficialAssets): the dash icons that only the copy of
// Graphics.Icons.Dash kept out of the build (Dash.cs) names; OfficialAssets.DashAndGeneralIcons.cs holds the rest.
using System;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Icons
		{
			public static partial class Dash
			{
				private static Uri __uri_Camera;

				private static Uri __uri_CloseWorld;

				private static Uri __uri_Contacts;

				public static Uri Camera => __uri_Camera ??= new Uri("resdb:///102097c55e2055274ad55df6f2177645c77af7c9338b04b29db2f602965600fa.png");

				public static Uri CloseWorld => __uri_CloseWorld ??= new Uri("resdb:///21381de6f99a08e30d4f186ef40b57f79c3a59e51d58ed8b764221f4dc33ad22.png");

				public static Uri Contacts => __uri_Contacts ??= new Uri("resdb:///a8048967b38b53e076ec79810cdbcd442c0142f32b3d0a12299d463eb7fcec05.png");
			}
		}
	}
}
