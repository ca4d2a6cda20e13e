/*
 * Exposes badge image addresses under the resdb scheme as static Uri properties of MMC23 and of
 * its nested Originals class. Each getter checks a private static field, creates the Uri from a
 * fixed literal on first read, saves it and returns the saved object afterwards. The two classes
 * keep separate fields even where the names match, so an outer property and its Originals
 * counterpart never share a cached object.
 */
using System;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Badges
		{
			public static partial class MMC23
			{
				/// <summary>
				/// Cache for Art, filled on the first read of that property and reused after that.
				/// </summary>
				private static Uri __uri_Art;
				public static Uri Art
				{
					get
					{
						if (__uri_Art == null)
						{
							// The Uri constructor runs only when this branch is taken, so parsing
							// happens at most once per field unless it throws, in which case the
							// next read tries again.
							__uri_Art = new Uri("resdb:///c21dee140cec42742c0b7c5c0adbad42973850a04dc33f20468b6b2e0da60e1c.png");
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
							__uri_Avatar = new Uri("resdb:///918da42cd1da0fe4662aae428da2cb3c65f154ae23194fee450d8697a157529a.png");
						}
						return __uri_Avatar;
					}
				}

				private static Uri __uri_ESD;
				public static Uri ESD
				{
					get
					{
						if (__uri_ESD == null)
						{
							__uri_ESD = new Uri("resdb:///811a6cbf322e6edcf917e1a12da995599315f4fe8f4a5dbbab1060d0517b4a1a.png");
						}
						return __uri_ESD;
					}
				}

				/// <summary>
				/// GiftyMMC and Prime_MMC23 have no counterparts among MMC22's properties; code
				/// that walks badge names year by year has to allow for that.
				/// </summary>
				private static Uri __uri_GiftyMMC;
				public static Uri GiftyMMC
				{
					get
					{
						if (__uri_GiftyMMC == null)
						{
							__uri_GiftyMMC = new Uri("resdb:///1f0b7d8dfff68b8df0e2536103ca54318eac4f822b1e8811ee477c57afc3c010.png");
						}
						return __uri_GiftyMMC;
					}
				}

				/// <summary>
				/// This name carries an MMC23 suffix and underscores, unlike MMC22's HolyWater, so
				/// name-based lookups differ between the two classes.
				/// </summary>
				private static Uri __uri_Holy_Water_MMC23;
				public static Uri Holy_Water_MMC23
				{
					get
					{
						if (__uri_Holy_Water_MMC23 == null)
						{
							__uri_Holy_Water_MMC23 = new Uri("resdb:///fcf3b4bd1d39499d73fbb2184dbee892ea6013cb94519084ed8436b1f7eaac8e.png");
						}
						return __uri_Holy_Water_MMC23;
					}
				}

				private static Uri __uri_HonorableMention;
				public static Uri HonorableMention
				{
					get
					{
						if (__uri_HonorableMention == null)
						{
							__uri_HonorableMention = new Uri("resdb:///82657b927af6ff7cb944d83d19d8e8eff72574642735378fe39dd3b1cf38515f.png");
						}
						return __uri_HonorableMention;
					}
				}

				private static Uri __uri_litalita_MMC23;
				public static Uri litalita_MMC23
				{
					get
					{
						if (__uri_litalita_MMC23 == null)
						{
							__uri_litalita_MMC23 = new Uri("resdb:///60d81b7b519fd3f4936fd87ba0221c9e9c670ed56df8602bf17de89d2236bb58.png");
						}
						return __uri_litalita_MMC23;
					}
				}

				private static Uri __uri_Meme;
				public static Uri Meme
				{
					get
					{
						if (__uri_Meme == null)
						{
							__uri_Meme = new Uri("resdb:///7de6cd4bd8fe6ff33f6e801b5b3bca9008d75aa8737e3e22ced6f85509ff6a6a.png");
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
							__uri_Other = new Uri("resdb:///5452873da954c2e76f153ecb4a7122855ec6c63c63e8a92a5a3bc684ae4aa053.png");
						}
						return __uri_Other;
					}
				}

				/// <summary>
				/// No lock is taken around the check, so two threads on first access can each build
				/// an equal Uri, and the one stored last is kept.
				/// </summary>
				private static Uri __uri_Participation;
				public static Uri Participation
				{
					get
					{
						if (__uri_Participation == null)
						{
							__uri_Participation = new Uri("resdb:///89c544d236ae061dc58e246dd600f0cad5ef4d492393fb65f69c2c9f7e9a2fbe.png");
						}
						return __uri_Participation;
					}
				}

				private static Uri __uri_Prime_MMC23;
				public static Uri Prime_MMC23
				{
					get
					{
						if (__uri_Prime_MMC23 == null)
						{
							__uri_Prime_MMC23 = new Uri("resdb:///423234d2df83bb616408709bf2011b3ea2993d545ac5796bf37a8088d64111e3.png");
						}
						return __uri_Prime_MMC23;
					}
				}

				private static Uri __uri_World;
				public static Uri World
				{
					get
					{
						if (__uri_World == null)
						{
							__uri_World = new Uri("resdb:///c8ba2e7f8eb8e017fd74ac9ac2f8a3f0cfe3c39bcd4e038fb7ef74200c40bf2e.png");
						}
						return __uri_World;
					}
				}


				public static partial class Originals
				{
					/// <summary>
					/// Same name as the outer __uri_Art but a separate field belonging to
					/// Originals, holding its own address.
					/// </summary>
					private static Uri __uri_Art;
					public static Uri Art
					{
						get
						{
							if (__uri_Art == null)
							{
								// Parsed on first read of Originals.Art, whether or not MMC23.Art
								// has been read.
								__uri_Art = new Uri("resdb:///bacb1d7f4b9e2a967a4d2af18d4626c8363a7771f44ba0c718fa5c34ee914a7d.png");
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
								__uri_Avatar = new Uri("resdb:///5d66b22a5b244146e029e5dfc660fb8383afd2cf1006eb54cdd310da4eb0b79f.png");
							}
							return __uri_Avatar;
						}
					}

					private static Uri __uri_ESD;
					public static Uri ESD
					{
						get
						{
							if (__uri_ESD == null)
							{
								__uri_ESD = new Uri("resdb:///fb2899c788e6da8ea3b9574c1358e8369024562863e6e14ca7cd829d2e7c3960.png");
							}
							return __uri_ESD;
						}
					}

					private static Uri __uri_GiftyMMC;
					public static Uri GiftyMMC
					{
						get
						{
							if (__uri_GiftyMMC == null)
							{
								__uri_GiftyMMC = new Uri("resdb:///4e5322983c2155e0ffe3406adf3f4e3e9aad8ec9f69a6c4c6721f81090fcd425.png");
							}
							return __uri_GiftyMMC;
						}
					}

					/// <summary>
					/// The Holy_Water_MMC23 field in Originals caches an address that differs from
					/// the outer one of the same name.
					/// </summary>
					private static Uri __uri_Holy_Water_MMC23;
					public static Uri Holy_Water_MMC23
					{
						get
						{
							if (__uri_Holy_Water_MMC23 == null)
							{
								__uri_Holy_Water_MMC23 = new Uri("resdb:///c2d27f5e7e470a1bfd29e6261861753d1c4b2b19f56cc015e9f94872e11ed2c0.png");
							}
							return __uri_Holy_Water_MMC23;
						}
					}

					private static Uri __uri_HonorableMention;
					public static Uri HonorableMention
					{
						get
						{
							if (__uri_HonorableMention == null)
							{
								// HonorableMention is the last getter in Originals; after its
								// first successful read the field keeps returning the same object.
								__uri_HonorableMention = new Uri("resdb:///d2f91ee36930d54f48936f9a87933a49ce40530bf487cf1532549115781311f2.png");
							}
							return __uri_HonorableMention;
						}
					}

					private static Uri __uri_litalita_MMC23;

					private static Uri __uri_Meme;

					private static Uri __uri_Other;

					private static Uri __uri_Participation;

					private static Uri __uri_World;
				}
			}
		}
	}
}
