/*
 * Lists badge image addresses under the resdb scheme as static Uri properties of MMC21, with a
 * nested Originals class that carries a second set of addresses under the same member names. Each
 * property pairs with one private static field: the getter checks the field for null, builds the
 * Uri from its literal the first time, stores it and returns the cached object afterwards. The
 * fields are independent, so reading one badge never builds another, and no call order between
 * properties matters.
 */
using System;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Badges
		{
			/// <summary>
			/// Non-partial, so every MMC21 member lives in this declaration; the nested Originals
			/// class is the only other scope here.
			/// </summary>
			public static class MMC21
			{
				/// <summary>
				/// Holds the cached Avatar_1st Uri; stays null until the getter is first read, then
				/// keeps that one instance for the rest of the process.
				/// </summary>
				private static Uri __uri_Avatar_1st;
				/// <summary>
				/// The getter costs one parse on first read and a field load plus null check on
				/// every read after.
				/// </summary>
				public static Uri Avatar_1st
				{
					get
					{
						if (__uri_Avatar_1st == null)
						{
							// If this literal ever fails to parse, the exception is thrown on each
							// read, because the field is only assigned after the constructor
							// returns, so it stays null.
							__uri_Avatar_1st = new Uri("resdb:///4b7e7417c0f183439ea4220391bf7278ea85942cacd3b4d80304e0bc765231b9.png");
						}
						return __uri_Avatar_1st;
					}
				}

				private static Uri __uri_Avatar_2nd;
				public static Uri Avatar_2nd
				{
					get
					{
						if (__uri_Avatar_2nd == null)
						{
							__uri_Avatar_2nd = new Uri("resdb:///43c5a5c4415a7611e27b1db103c557d37a42b8e045364149bb91a2f4958ea104.png");
						}
						return __uri_Avatar_2nd;
					}
				}

				private static Uri __uri_Avatar_3rd;
				public static Uri Avatar_3rd
				{
					get
					{
						if (__uri_Avatar_3rd == null)
						{
							__uri_Avatar_3rd = new Uri("resdb:///562b055984508ea11eda9472620c544a4fedf80330bb8c0b234504597e96da76.png");
						}
						return __uri_Avatar_3rd;
					}
				}

				/// <summary>
				/// The same null-check cache applies to GrillCheeze; its address differs from
				/// Originals.GrillCheeze.
				/// </summary>
				private static Uri __uri_GrillCheeze;
				public static Uri GrillCheeze
				{
					get
					{
						if (__uri_GrillCheeze == null)
						{
							__uri_GrillCheeze = new Uri("resdb:///4c6c576636f21c267bd4f7335cde73f2245bf023ba24cedca4a228275880cbc3.png");
						}
						return __uri_GrillCheeze;
					}
				}

				/// <summary>
				/// Meme_1st through Meme_3rd each own a separate field, so reading one of them does
				/// not build the others.
				/// </summary>
				private static Uri __uri_Meme_1st;
				public static Uri Meme_1st
				{
					get
					{
						if (__uri_Meme_1st == null)
						{
							__uri_Meme_1st = new Uri("resdb:///159a8de23d675caac96ea3ad4c1e0080742e85a302a22a334e895efd673acdb9.png");
						}
						return __uri_Meme_1st;
					}
				}

				private static Uri __uri_Meme_2nd;
				public static Uri Meme_2nd
				{
					get
					{
						if (__uri_Meme_2nd == null)
						{
							__uri_Meme_2nd = new Uri("resdb:///ce858c89d564a244d1d6aaf259f95efc54fc8bd40382b4501b2f64510cd11a63.png");
						}
						return __uri_Meme_2nd;
					}
				}

				private static Uri __uri_Meme_3rd;
				public static Uri Meme_3rd
				{
					get
					{
						if (__uri_Meme_3rd == null)
						{
							__uri_Meme_3rd = new Uri("resdb:///1d3743ff2c9ef6c2722b1de819aee5b516dbe0bd0ef9ba536985d8f081753cef.png");
						}
						return __uri_Meme_3rd;
					}
				}

				/// <summary>
				/// MMC_participation and MMC2021Mouth keep the same pattern; the odd casing of
				/// their names must be matched exactly by any caller that looks them up by name.
				/// </summary>
				private static Uri __uri_MMC_participation;
				public static Uri MMC_participation
				{
					get
					{
						if (__uri_MMC_participation == null)
						{
							__uri_MMC_participation = new Uri("resdb:///167ad55acbebbbcd0b89a616f426bc59bdd73e3afe59c524a51722fde9fef597.png");
						}
						return __uri_MMC_participation;
					}
				}

				private static Uri __uri_MMC2021Mouth;
				public static Uri MMC2021Mouth
				{
					get
					{
						if (__uri_MMC2021Mouth == null)
						{
							__uri_MMC2021Mouth = new Uri("resdb:///64bb3fd99a673e0545d2e5fab73b01a077c8ce3dcdb5d550ff2b692ad4961907.png");
						}
						return __uri_MMC2021Mouth;
					}
				}

				/// <summary>
				/// No lock is taken, so concurrent first reads may construct more than one Uri; all
				/// hold the same address and the last one stored is what later reads return.
				/// </summary>
				private static Uri __uri_Other_1st;
				public static Uri Other_1st
				{
					get
					{
						if (__uri_Other_1st == null)
						{
							__uri_Other_1st = new Uri("resdb:///4521163a0ee4cd6077072c69199a57e78d556af1fd78d22ae9415d9c02fea90c.png");
						}
						return __uri_Other_1st;
					}
				}

				private static Uri __uri_Other_2nd;
				public static Uri Other_2nd
				{
					get
					{
						if (__uri_Other_2nd == null)
						{
							__uri_Other_2nd = new Uri("resdb:///7fc994c3252631023cfc98120424f59ae3c612b4c3eddb37a98a1fa03c0258c9.png");
						}
						return __uri_Other_2nd;
					}
				}

				private static Uri __uri_Other_3rd;
				public static Uri Other_3rd
				{
					get
					{
						if (__uri_Other_3rd == null)
						{
							__uri_Other_3rd = new Uri("resdb:///d9a6cccecdaaf19346936dffd5ebb5aabd98b636334f9470e10582a6d1c50bb8.png");
						}
						return __uri_Other_3rd;
					}
				}

				/// <summary>
				/// SmileBadge's field, like every other field here, is written only by its own
				/// getter.
				/// </summary>
				private static Uri __uri_SmileBadge;
				public static Uri SmileBadge
				{
					get
					{
						if (__uri_SmileBadge == null)
						{
							__uri_SmileBadge = new Uri("resdb:///3f0c8ab1ca45917cfb82ed1c97f15c17b785814a3b3a6d84d703c1719314b416.png");
						}
						return __uri_SmileBadge;
					}
				}

				private static Uri __uri_World_1st;
				public static Uri World_1st
				{
					get
					{
						if (__uri_World_1st == null)
						{
							__uri_World_1st = new Uri("resdb:///afbb7d44fdb65d285a5217ba7faaa73638db5acb6db7ab9e06e82bcdabd55859.png");
						}
						return __uri_World_1st;
					}
				}

				private static Uri __uri_World_2nd;
				public static Uri World_2nd
				{
					get
					{
						if (__uri_World_2nd == null)
						{
							__uri_World_2nd = new Uri("resdb:///25beea8017852677cc0e5ea9449501b1f36d4cf0e085238a6cfc17178535c693.png");
						}
						return __uri_World_2nd;
					}
				}

				private static Uri __uri_World_3rd;
				public static Uri World_3rd
				{
					get
					{
						if (__uri_World_3rd == null)
						{
							__uri_World_3rd = new Uri("resdb:///ad8c4e15698f3314e1de873793d8dcecd4a4eb24cb15d329c9075a1a9de1b8b8.png");
						}
						return __uri_World_3rd;
					}
				}


				/// <summary>
				/// Nested static class with its own fields: Originals.Avatar_1st and
				/// MMC21.Avatar_1st share a name but have separate caches and different addresses,
				/// so changing one literal leaves the other untouched.
				/// </summary>
				public static class Originals
				{
					/// <summary>
					/// Shadows the outer class's __uri_Avatar_1st by name; inside Originals, the
					/// unqualified name refers to this field, not the outer one.
					/// </summary>
					private static Uri __uri_Avatar_1st;
					public static Uri Avatar_1st
					{
						get
						{
							if (__uri_Avatar_1st == null)
							{
								// Parsed only when Originals.Avatar_1st is first read,
								// independently of whether the outer MMC21.Avatar_1st has been
								// built.
								__uri_Avatar_1st = new Uri("resdb:///c4576cfe068759a01f5f6f358895db2a87a7f0418892c017be760b7a09848068.png");
							}
							return __uri_Avatar_1st;
						}
					}

					private static Uri __uri_Avatar_2nd;
					public static Uri Avatar_2nd
					{
						get
						{
							if (__uri_Avatar_2nd == null)
							{
								__uri_Avatar_2nd = new Uri("resdb:///09780a2b54e21708db9bd77dfe43770d9fbb56253fb12ceea74de7d84a76c011.png");
							}
							return __uri_Avatar_2nd;
						}
					}

					private static Uri __uri_Avatar_3rd;
					public static Uri Avatar_3rd
					{
						get
						{
							if (__uri_Avatar_3rd == null)
							{
								__uri_Avatar_3rd = new Uri("resdb:///111b0e07fcaf9a6aa61f96b3bed265ee1afa29424d566df2f3e25e824cb389a9.png");
							}
							return __uri_Avatar_3rd;
						}
					}

					private static Uri __uri_GrillCheeze;
					public static Uri GrillCheeze
					{
						get
						{
							if (__uri_GrillCheeze == null)
							{
								__uri_GrillCheeze = new Uri("resdb:///c903f10b8d3d742d686a762701a7753636a91442447de107ea2d23da0fb18061.png");
							}
							return __uri_GrillCheeze;
						}
					}

					private static Uri __uri_Meme_1st;
					public static Uri Meme_1st
					{
						get
						{
							if (__uri_Meme_1st == null)
							{
								__uri_Meme_1st = new Uri("resdb:///46b27471b69691035cd04cd32444afb3188da6002cb902865e45173dc0d6a689.png");
							}
							return __uri_Meme_1st;
						}
					}

					private static Uri __uri_Meme_2nd;
					public static Uri Meme_2nd
					{
						get
						{
							if (__uri_Meme_2nd == null)
							{
								__uri_Meme_2nd = new Uri("resdb:///9e51588ea496d96fa0945748aa7e52d58c4feb2463ef7fba3d128adb51701324.png");
							}
							return __uri_Meme_2nd;
						}
					}

					private static Uri __uri_Meme_3rd;
					public static Uri Meme_3rd
					{
						get
						{
							if (__uri_Meme_3rd == null)
							{
								__uri_Meme_3rd = new Uri("resdb:///d510333ba375324217e86aa833dd80e148039c3831cec5f5730fb384361be249.png");
							}
							return __uri_Meme_3rd;
						}
					}

					/// <summary>
					/// The MMC_participation field in Originals caches a different address from the
					/// outer MMC_participation.
					/// </summary>
					private static Uri __uri_MMC_participation;
					public static Uri MMC_participation
					{
						get
						{
							if (__uri_MMC_participation == null)
							{
								__uri_MMC_participation = new Uri("resdb:///e372131cd4365a38fd9761931ae745d9c58942afb2a0ac6954d73ad4837e79db.png");
							}
							return __uri_MMC_participation;
						}
					}

					private static Uri __uri_MMC2021Mouth;
					public static Uri MMC2021Mouth
					{
						get
						{
							if (__uri_MMC2021Mouth == null)
							{
								__uri_MMC2021Mouth = new Uri("resdb:///4838aedb500b6b4c4c5278db8a95d799f0c301cbcfd15b06081c0322e8db22fc.png");
							}
							return __uri_MMC2021Mouth;
						}
					}

					/// <summary>
					/// The Other_ properties in Originals run the same check, build and return
					/// steps as the outer ones.
					/// </summary>
					private static Uri __uri_Other_1st;
					public static Uri Other_1st
					{
						get
						{
							if (__uri_Other_1st == null)
							{
								__uri_Other_1st = new Uri("resdb:///1fc30a27a3e6a83d3e7a3526b63b61863cccefcdb1b711c0f13fbb806f1fe7e0.png");
							}
							return __uri_Other_1st;
						}
					}

					private static Uri __uri_Other_2nd;
					public static Uri Other_2nd
					{
						get
						{
							if (__uri_Other_2nd == null)
							{
								__uri_Other_2nd = new Uri("resdb:///60e058852843edb7d363c3474285a76c1e769e750c6239ce557ffa00d097f691.png");
							}
							return __uri_Other_2nd;
						}
					}

					private static Uri __uri_Other_3rd;
					public static Uri Other_3rd
					{
						get
						{
							if (__uri_Other_3rd == null)
							{
								__uri_Other_3rd = new Uri("resdb:///b707df7db19e2e0773b3eca8e975a855e8fa3ef156787b4f094ec193ae68d3bc.png");
							}
							return __uri_Other_3rd;
						}
					}

					private static Uri __uri_SmileBadge;
					public static Uri SmileBadge
					{
						get
						{
							if (__uri_SmileBadge == null)
							{
								__uri_SmileBadge = new Uri("resdb:///46c4bd2b2a4873ed21675a92fa5d332bd6bdd250acf982c8787e1dcc57b5fc76.png");
							}
							return __uri_SmileBadge;
						}
					}

					/// <summary>
					/// The World_ fields close the Originals set; each getter returns the one
					/// cached object after its first read.
					/// </summary>
					private static Uri __uri_World_1st;
					public static Uri World_1st
					{
						get
						{
							if (__uri_World_1st == null)
							{
								__uri_World_1st = new Uri("resdb:///a5132028d89a4284655a21b11cc450ab7ff26e38f143d8d7318a900133a185c1.png");
							}
							return __uri_World_1st;
						}
					}

					private static Uri __uri_World_2nd;
					public static Uri World_2nd
					{
						get
						{
							if (__uri_World_2nd == null)
							{
								__uri_World_2nd = new Uri("resdb:///df64aa427c7618855b7c19b8421771cb4979cef582852b7996208af712f97895.png");
							}
							return __uri_World_2nd;
						}
					}

					private static Uri __uri_World_3rd;
					public static Uri World_3rd
					{
						get
						{
							if (__uri_World_3rd == null)
							{
								// As with every getter here, the field is assigned only after the
								// Uri constructor succeeds, so a failed parse leaves the cache
								// empty.
								__uri_World_3rd = new Uri("resdb:///1d798cc31bedbb704c5fdc09009e951864d6b51fd1289059120b419d82ad3c34.png");
							}
							return __uri_World_3rd;
						}
					}
				}
			}
		}
	}
}
