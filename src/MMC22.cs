/*
 * Publishes badge image addresses under the resdb scheme as static Uri properties of MMC22, plus a
 * nested Originals class that reuses the same property names with different addresses. Each getter
 * tests its own private static field for null, builds the Uri from a fixed literal on that first
 * read, stores it and returns the stored object from then on. No property depends on another, so
 * they can be read in any order.
 */
using System;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Badges
		{
			/// <summary>
			/// Non-partial, so all of MMC22's members are in this single declaration; its
			/// properties take single names without ordinal suffixes.
			/// </summary>
			public static class MMC22
			{
				/// <summary>
				/// Caches the Art Uri; null until the first read of Art, then the same instance is
				/// returned every time after.
				/// </summary>
				private static Uri __uri_Art;
				public static Uri Art
				{
					get
					{
						if (__uri_Art == null)
						{
							// The address is parsed here on first access, so a bad literal throws
							// from this getter, not when the type loads.
							__uri_Art = new Uri("resdb:///71d987dd3a75b276d00a241008408c33d26537438960e94b3ac418e68dee6596.png");
						}
						return __uri_Art;
					}
				}

				private static Uri __uri_Avatar;
				public static Uri Avatar
				{
					get
					{
						if (__uri_Avatar == null)
						{
							__uri_Avatar = new Uri("resdb:///8ee814db1f0107b127a02f8c22536cd6d0dfb767b88ad6295f392e54d49dce21.png");
						}
						return __uri_Avatar;
					}
				}

				private static Uri __uri_CheeseCoin;
				public static Uri CheeseCoin
				{
					get
					{
						if (__uri_CheeseCoin == null)
						{
							__uri_CheeseCoin = new Uri("resdb:///3a398758b484cf8ac52bfb00b9bc3203b0398186f9dfefbb9f8ca7ff4bbfb3df.png");
						}
						return __uri_CheeseCoin;
					}
				}

				/// <summary>
				/// ESD follows the same cached pattern; because names match across classes,
				/// MMC22.ESD and MMC22.Originals.ESD must be told apart by their enclosing class.
				/// </summary>
				private static Uri __uri_ESD;
				public static Uri ESD
				{
					get
					{
						if (__uri_ESD == null)
						{
							__uri_ESD = new Uri("resdb:///aa0566eb57bbc9192afbcdeec6c6458102223c4ec1c8a858ae1a65040c910a1d.png");
						}
						return __uri_ESD;
					}
				}

				private static Uri __uri_HolyWater;
				public static Uri HolyWater
				{
					get
					{
						if (__uri_HolyWater == null)
						{
							__uri_HolyWater = new Uri("resdb:///6701c8ad48ae433442ec216ff498f8ef70a83df2a33017eed98f91a690aa35b3.png");
						}
						return __uri_HolyWater;
					}
				}

				private static Uri __uri_HonorableMention;
				public static Uri HonorableMention
				{
					get
					{
						if (__uri_HonorableMention == null)
						{
							__uri_HonorableMention = new Uri("resdb:///c5cbb3d6b9ed17539c5ba146d5ec30cfeb5d1ff0423738667b0e6991c8eddd08.png");
						}
						return __uri_HonorableMention;
					}
				}

				/// <summary>
				/// Litalita is spelled with a capital L here, unlike the litalita_MMC23 name in
				/// MMC23; lookups by member name need the exact spelling per class.
				/// </summary>
				private static Uri __uri_Litalita;
				public static Uri Litalita
				{
					get
					{
						if (__uri_Litalita == null)
						{
							__uri_Litalita = new Uri("resdb:///de9be78be80d169af4419aaaf849565a48bc49c24b631a3d15f1ffd4fa9cd1af.png");
						}
						return __uri_Litalita;
					}
				}

				private static Uri __uri_Meme;
				public static Uri Meme
				{
					get
					{
						if (__uri_Meme == null)
						{
							__uri_Meme = new Uri("resdb:///106b696ed2d4a61ef3a27594b3886c9393d1843787a23a33793852385e235401.png");
						}
						return __uri_Meme;
					}
				}

				private static Uri __uri_Other;
				public static Uri Other
				{
					get
					{
						if (__uri_Other == null)
						{
							__uri_Other = new Uri("resdb:///33e59769ce553b09bde7449158e1ebbcc908a3c9cb38561fdb21002a53ef3b21.png");
						}
						return __uri_Other;
					}
				}

				/// <summary>
				/// No lock guards the null check, so simultaneous first reads may build two equal
				/// Uri objects, and only the last one stored is kept.
				/// </summary>
				private static Uri __uri_Participation;
				public static Uri Participation
				{
					get
					{
						if (__uri_Participation == null)
						{
							__uri_Participation = new Uri("resdb:///ebd3c882ec12805b293199f0c5e0d77c7333b524b205f668b65d80aa51c944c8.png");
						}
						return __uri_Participation;
					}
				}

				private static Uri __uri_World;
				public static Uri World
				{
					get
					{
						if (__uri_World == null)
						{
							__uri_World = new Uri("resdb:///f9a58d294185c215b0bbd3b2469927098b02179ec333f4d9802b79d96f321303.png");
						}
						return __uri_World;
					}
				}


				/// <summary>
				/// The nested class owns a separate set of static fields; building a Uri here never
				/// fills the outer class's cache, and the reverse holds too.
				/// </summary>
				public static class Originals
				{
					/// <summary>
					/// Has the same name as the outer __uri_Art but is a distinct field; code
					/// inside Originals that says __uri_Art reaches this one.
					/// </summary>
					private static Uri __uri_Art;
					public static Uri Art
					{
						get
						{
							if (__uri_Art == null)
							{
								// Built the first time Originals.Art is read, independently of
								// MMC22.Art.
								__uri_Art = new Uri("resdb:///14ad66a670f2acb1909a374ef32ff266d1091fd301b5d75732d9c29f166625cb.png");
							}
							return __uri_Art;
						}
					}

					private static Uri __uri_Avatar;
					public static Uri Avatar
					{
						get
						{
							if (__uri_Avatar == null)
							{
								__uri_Avatar = new Uri("resdb:///cff9ec7f8a738edc7360375798a48f93a1a11acdbbba9bc00984595f69b76c48.png");
							}
							return __uri_Avatar;
						}
					}

					private static Uri __uri_CheeseCoin;
					public static Uri CheeseCoin
					{
						get
						{
							if (__uri_CheeseCoin == null)
							{
								__uri_CheeseCoin = new Uri("resdb:///6cd6af3a4527029f39318084c339cd9d895f79459d7ee76609ec4fe111570bf1.png");
							}
							return __uri_CheeseCoin;
						}
					}

					private static Uri __uri_ESD;
					public static Uri ESD
					{
						get
						{
							if (__uri_ESD == null)
							{
								__uri_ESD = new Uri("resdb:///622c322eef3eda53be3338d1d85013cf498e41c1edd7f9461f0147b6adde46a2.png");
							}
							return __uri_ESD;
						}
					}

					private static Uri __uri_HolyWater;
					public static Uri HolyWater
					{
						get
						{
							if (__uri_HolyWater == null)
							{
								__uri_HolyWater = new Uri("resdb:///4d45510f7968aa59df19b6c4428563f8c82ec95cf7c3038831e516ef78659889.png");
							}
							return __uri_HolyWater;
						}
					}

					/// <summary>
					/// The HonorableMention getter in Originals keeps to the same null check,
					/// build, store and return sequence.
					/// </summary>
					private static Uri __uri_HonorableMention;
					public static Uri HonorableMention
					{
						get
						{
							if (__uri_HonorableMention == null)
							{
								__uri_HonorableMention = new Uri("resdb:///6d8ce19e6ce7abd1c9b3d401d116dabc59e33f27cac88587c6140aac34a7b9d3.png");
							}
							return __uri_HonorableMention;
						}
					}

					private static Uri __uri_Litalita;
					public static Uri Litalita
					{
						get
						{
							if (__uri_Litalita == null)
							{
								__uri_Litalita = new Uri("resdb:///a85abdc89235e95a08c47770d4fdeea6ff74034fd1af1bdbfab2e6dab297af0b.png");
							}
							return __uri_Litalita;
						}
					}

					private static Uri __uri_Meme;
					public static Uri Meme
					{
						get
						{
							if (__uri_Meme == null)
							{
								__uri_Meme = new Uri("resdb:///6f5c789120b61f99b72eff5c425b31f4ad26186609dee904b711a40f07c37738.png");
							}
							return __uri_Meme;
						}
					}

					private static Uri __uri_Other;
					public static Uri Other
					{
						get
						{
							if (__uri_Other == null)
							{
								__uri_Other = new Uri("resdb:///36c4edff53b43dd1d961e0e38221a328e6c061502eebf97a27ee06f5edbdd740.png");
							}
							return __uri_Other;
						}
					}

					private static Uri __uri_Participation;
					public static Uri Participation
					{
						get
						{
							if (__uri_Participation == null)
							{
								__uri_Participation = new Uri("resdb:///2062a86a2af382d74ba0281a4a0ef5bebfc7a6edfe82c87a6bddec9689934f9f.png");
							}
							return __uri_Participation;
						}
					}

					/// <summary>
					/// World is the last property in Originals and, like the rest, writes only its
					/// own field.
					/// </summary>
					private static Uri __uri_World;
					public static Uri World
					{
						get
						{
							if (__uri_World == null)
							{
								// After this assignment the field is non-null for good, so later
								// reads of World skip construction.
								__uri_World = new Uri("resdb:///3169436a45b5ed1d778255bf15609b94b49389ca0c44bdd161feb1278f03cccf.png");
							}
							return __uri_World;
						}
					}
				}
			}
		}
	}
}
