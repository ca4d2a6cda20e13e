/*
 * Hands out font resource locations as Uri values, one static read-only property per family,
 * width, weight and style, nested under OfficialAssets.Graphics.Fonts.Noto_Sans. Each getter
 * builds its Uri from a fixed resdb string ending in .ttf the first time it is read. It stores
 * that Uri in a static field of its own and returns the stored object on later reads. No property
 * reads another, so there is no call order to keep, and reading one never builds the rest.
 * Properties are kept in ordinal order of their names, with the Thai family first and each width
 * grouped together.
 */
using System;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Fonts
		{
			public static partial class Noto_Sans
			{
				/// <summary>
				/// First of the Thai family's ExtraCondensed entries. Every property below has this
				/// same shape and differs only in its field name and its resdb string, so any
				/// change to the caching rule has to be repeated in each getter by hand.
				/// </summary>
				public static Uri NotoSansThai_ExtraCondensed_SemiBold
				{
					// The getter takes no input and does nothing besides filling its own field. It
					// therefore needs no setup and can be read from any point in the program,
					// including other static initialisation.
					get
					{
						// A null field marks a Uri that has not been built yet. Nothing here sets
						// the field back to null, so after the first successful read this branch
						// is skipped and no new Uri is allocated. For example, three reads give
						// one construction and three returns of the same reference.
						if (__uri_NotoSansThai_ExtraCondensed_SemiBold == null)
						{
							// Building the Uri parses the literal string. If the Uri constructor
							// threw a UriFormatException, the assignment would not happen and the
							// field would stay null, so the next read would try again instead of
							// caching a failure. The triple slash leaves the authority empty, so
							// the whole file name sits in the path.
							__uri_NotoSansThai_ExtraCondensed_SemiBold = new Uri("resdb:///290b87bdddc0334c6c85238ec2dc700bba7d03a782f71697bd54a19d586a5073.ttf");
						}
						// Returns the stored object rather than a fresh one, so repeated reads are
						// reference-equal. Uri cannot be changed after construction, so one caller
						// cannot alter what another caller receives from this shared object.
						return __uri_NotoSansThai_ExtraCondensed_SemiBold;
					}
				}

				/// <summary>
				/// Thin sorts after SemiBold in ordinal order, which puts it second among the Thai
				/// ExtraCondensed entries. The Thai SemiCondensed group follows directly because
				/// its prefix sorts after ExtraCondensed.
				/// </summary>
				public static Uri NotoSansThai_ExtraCondensed_Thin
				{
					get
					{
						if (__uri_NotoSansThai_ExtraCondensed_Thin == null)
						{
							__uri_NotoSansThai_ExtraCondensed_Thin = new Uri("resdb:///9605c9ff803449599624da600e9578f9fa8a33ddab910cac0751c94a0da88a76.ttf");
						}
						return __uri_NotoSansThai_ExtraCondensed_Thin;
					}
				}

				/// <summary>
				/// Start of the Thai SemiCondensed weights, listed from Black through Thin. This
				/// list has no Italic members, unlike the plain family's groups further down, so a
				/// name built from a weight plus Italic matches nothing in this group.
				/// </summary>
				public static Uri NotoSansThai_SemiCondensed_Black
				{
					get
					{
						if (__uri_NotoSansThai_SemiCondensed_Black == null)
						{
							__uri_NotoSansThai_SemiCondensed_Black = new Uri("resdb:///5e2713f49d8dd71ba096adbeaa2553d61ad2ca321b2bd1d8957b79088f7f047a.ttf");
						}
						return __uri_NotoSansThai_SemiCondensed_Black;
					}
				}

				public static Uri NotoSansThai_SemiCondensed_Bold
				{
					get
					{
						if (__uri_NotoSansThai_SemiCondensed_Bold == null)
						{
							__uri_NotoSansThai_SemiCondensed_Bold = new Uri("resdb:///28a70d701f776674d0f39d996a82825f439de8347a6a555d99f657174d54ff29.ttf");
						}
						return __uri_NotoSansThai_SemiCondensed_Bold;
					}
				}

				/// <summary>
				/// ExtraBold comes before ExtraLight because B precedes L in ordinal comparison. A
				/// new weight added to any group should be placed by the same rule so the list
				/// stays searchable by eye.
				/// </summary>
				public static Uri NotoSansThai_SemiCondensed_ExtraBold
				{
					get
					{
						if (__uri_NotoSansThai_SemiCondensed_ExtraBold == null)
						{
							__uri_NotoSansThai_SemiCondensed_ExtraBold = new Uri("resdb:///baed2c461d920e2faf821a22253e65fb1f7e227fc2095c916bcd4d8bbe8c42aa.ttf");
						}
						return __uri_NotoSansThai_SemiCondensed_ExtraBold;
					}
				}

				/// <summary>
				/// Reading this property builds only this Thai ExtraLight Uri. The neighbouring
				/// ExtraBold and Light fields stay null until their own getters run.
				/// </summary>
				public static Uri NotoSansThai_SemiCondensed_ExtraLight
				{
					get
					{
						if (__uri_NotoSansThai_SemiCondensed_ExtraLight == null)
						{
							__uri_NotoSansThai_SemiCondensed_ExtraLight = new Uri("resdb:///f7abc48ed6e768f633ac9afb9ab6ba8330618364ed584b5207fa106ac95b3a0f.ttf");
						}
						return __uri_NotoSansThai_SemiCondensed_ExtraLight;
					}
				}

				public static Uri NotoSansThai_SemiCondensed_Light
				{
					get
					{
						if (__uri_NotoSansThai_SemiCondensed_Light == null)
						{
							__uri_NotoSansThai_SemiCondensed_Light = new Uri("resdb:///2f00859dccf5bebeb5af12b9101bd64146c80b1886f7fb4ef229eddf3b75f751.ttf");
						}
						return __uri_NotoSansThai_SemiCondensed_Light;
					}
				}

				public static Uri NotoSansThai_SemiCondensed_Medium
				{
					get
					{
						if (__uri_NotoSansThai_SemiCondensed_Medium == null)
						{
							__uri_NotoSansThai_SemiCondensed_Medium = new Uri("resdb:///7df30b95f543416f389d73d24d6bbf347d2c7a728e5e115d6d2fd883154553ac.ttf");
						}
						return __uri_NotoSansThai_SemiCondensed_Medium;
					}
				}

				/// <summary>
				/// The upright normal-weight Thai SemiCondensed face. Its name spells out Regular,
				/// and it sits between Medium and SemiBold in ordinal order rather than at the head
				/// of the group.
				/// </summary>
				public static Uri NotoSansThai_SemiCondensed_Regular
				{
					get
					{
						if (__uri_NotoSansThai_SemiCondensed_Regular == null)
						{
							__uri_NotoSansThai_SemiCondensed_Regular = new Uri("resdb:///8b154608ec0cdc67eddf3a6e12fb015b8b762a20c600ce00bc1ab898d9c112e8.ttf");
						}
						return __uri_NotoSansThai_SemiCondensed_Regular;
					}
				}

				public static Uri NotoSansThai_SemiCondensed_SemiBold
				{
					get
					{
						if (__uri_NotoSansThai_SemiCondensed_SemiBold == null)
						{
							__uri_NotoSansThai_SemiCondensed_SemiBold = new Uri("resdb:///58fe73369f3802e590aecd58711103d2340e81e080dd30d21d12e8e19adb5c4c.ttf");
						}
						return __uri_NotoSansThai_SemiCondensed_SemiBold;
					}
				}

				public static Uri NotoSansThai_SemiCondensed_Thin
				{
					get
					{
						if (__uri_NotoSansThai_SemiCondensed_Thin == null)
						{
							__uri_NotoSansThai_SemiCondensed_Thin = new Uri("resdb:///14f64e2e972006a8aa7ee587506f62072604db010cdda9c1b1a46a13381bbdbf.ttf");
						}
						return __uri_NotoSansThai_SemiCondensed_Thin;
					}
				}

				/// <summary>
				/// First plain-family Condensed entry. From here on, each weight comes as a pair of
				/// upright then Italic, such as Black followed by BlackItalic. Each member of a
				/// pair points at its own .ttf resource, so the two styles are two separate files.
				/// </summary>
				public static Uri NotoSans_Condensed_Black
				{
					get
					{
						if (__uri_NotoSans_Condensed_Black == null)
						{
							// The field name appears three times in every getter: in the null
							// check, in the assignment and in the return. When a getter is copied
							// to add a font, all three copies and the literal must be changed.
							// Otherwise two properties end up sharing one cache, and whichever is
							// read first decides the Uri both return.
							__uri_NotoSans_Condensed_Black = new Uri("resdb:///d4e6a54cc837fc2e2c0366d560d8678e030ee5e1965a2bc0aefc8548dfa1e543.ttf");
						}
						return __uri_NotoSans_Condensed_Black;
					}
				}

				public static Uri NotoSans_Condensed_BlackItalic
				{
					get
					{
						if (__uri_NotoSans_Condensed_BlackItalic == null)
						{
							__uri_NotoSans_Condensed_BlackItalic = new Uri("resdb:///b71afc0d99fe9349152a806e8c2f064ecba81cb8aa9189737595110ce8bf0593.ttf");
						}
						return __uri_NotoSans_Condensed_BlackItalic;
					}
				}

				/// <summary>
				/// Bold and BoldItalic are separate properties with separate fields. Reading Bold
				/// leaves BoldItalic unbuilt, and the reverse holds as well.
				/// </summary>
				public static Uri NotoSans_Condensed_Bold
				{
					get
					{
						if (__uri_NotoSans_Condensed_Bold == null)
						{
							__uri_NotoSans_Condensed_Bold = new Uri("resdb:///cbca5f9ffe2ad7bbaad8a6225f248647cdb10936fcf86bbcd01b1c2565c104dd.ttf");
						}
						return __uri_NotoSans_Condensed_Bold;
					}
				}

				public static Uri NotoSans_Condensed_BoldItalic
				{
					get
					{
						if (__uri_NotoSans_Condensed_BoldItalic == null)
						{
							__uri_NotoSans_Condensed_BoldItalic = new Uri("resdb:///53fd716f66ef244d4564a9184cc0fbdaa1eb692264e176ae71f9cf7b7fe39736.ttf");
						}
						return __uri_NotoSans_Condensed_BoldItalic;
					}
				}

				public static Uri NotoSans_Condensed_ExtraBold
				{
					get
					{
						if (__uri_NotoSans_Condensed_ExtraBold == null)
						{
							__uri_NotoSans_Condensed_ExtraBold = new Uri("resdb:///15537917f6f324a5afdab3b660cbd95d93ec29a6a197159043da8db3354acc35.ttf");
						}
						return __uri_NotoSans_Condensed_ExtraBold;
					}
				}

				public static Uri NotoSans_Condensed_ExtraBoldItalic
				{
					get
					{
						if (__uri_NotoSans_Condensed_ExtraBoldItalic == null)
						{
							__uri_NotoSans_Condensed_ExtraBoldItalic = new Uri("resdb:///43a5f6c2bc9d9140caf5e23628d67e1602f245b26bfbbae5e8a0d0771966e5d0.ttf");
						}
						return __uri_NotoSans_Condensed_ExtraBoldItalic;
					}
				}

				public static Uri NotoSans_Condensed_ExtraLight
				{
					get
					{
						if (__uri_NotoSans_Condensed_ExtraLight == null)
						{
							__uri_NotoSans_Condensed_ExtraLight = new Uri("resdb:///fa3752205613830cf475cc7ec354965f890f9dd4af3ddbd6500ad7e4ebc4677a.ttf");
						}
						return __uri_NotoSans_Condensed_ExtraLight;
					}
				}

				public static Uri NotoSans_Condensed_ExtraLightItalic
				{
					get
					{
						if (__uri_NotoSans_Condensed_ExtraLightItalic == null)
						{
							__uri_NotoSans_Condensed_ExtraLightItalic = new Uri("resdb:///3e1443492dc167ccc3c777edb7f9139cef131ae07c61eb6e314e9a36548ae03e.ttf");
						}
						return __uri_NotoSans_Condensed_ExtraLightItalic;
					}
				}

				/// <summary>
				/// This is the italic partner of Regular. It is named plain Italic, not
				/// RegularItalic, so code that composes names from a weight plus Italic has to
				/// treat Regular as a special case in every plain-family width.
				/// </summary>
				public static Uri NotoSans_Condensed_Italic
				{
					get
					{
						if (__uri_NotoSans_Condensed_Italic == null)
						{
							__uri_NotoSans_Condensed_Italic = new Uri("resdb:///27e8d5b0c37e83082b41f8363ec9ebebea3fcf963bdf4c641ddcb3d7a74f4bd6.ttf");
						}
						return __uri_NotoSans_Condensed_Italic;
					}
				}

				public static Uri NotoSans_Condensed_Light
				{
					get
					{
						if (__uri_NotoSans_Condensed_Light == null)
						{
							__uri_NotoSans_Condensed_Light = new Uri("resdb:///0f076eef86987fc4839b2774c975d1bb14d86f51a596fb7f4294304a35f5babc.ttf");
						}
						return __uri_NotoSans_Condensed_Light;
					}
				}

				public static Uri NotoSans_Condensed_LightItalic
				{
					get
					{
						if (__uri_NotoSans_Condensed_LightItalic == null)
						{
							__uri_NotoSans_Condensed_LightItalic = new Uri("resdb:///9f9fd26aad8050e9cc590ba08ea66f2e50fda12deafc2442ac68286b09ed7b09.ttf");
						}
						return __uri_NotoSans_Condensed_LightItalic;
					}
				}

				public static Uri NotoSans_Condensed_Medium
				{
					get
					{
						if (__uri_NotoSans_Condensed_Medium == null)
						{
							__uri_NotoSans_Condensed_Medium = new Uri("resdb:///bfb8ee80eadec80dc6357e8d2a0bd1ea9f403129646cce5b3dab51b504af62b0.ttf");
						}
						return __uri_NotoSans_Condensed_Medium;
					}
				}

				public static Uri NotoSans_Condensed_MediumItalic
				{
					get
					{
						if (__uri_NotoSans_Condensed_MediumItalic == null)
						{
							__uri_NotoSans_Condensed_MediumItalic = new Uri("resdb:///3847291b7557afddb610f9658666c423e92da565f21ef8a933d159839d019130.ttf");
						}
						return __uri_NotoSans_Condensed_MediumItalic;
					}
				}

				/// <summary>
				/// Regular sorts after MediumItalic and before SemiBold, so it sits far from its
				/// italic partner at the Italic entry above. Anyone comparing the two has to look
				/// in both places.
				/// </summary>
				public static Uri NotoSans_Condensed_Regular
				{
					get
					{
						if (__uri_NotoSans_Condensed_Regular == null)
						{
							__uri_NotoSans_Condensed_Regular = new Uri("resdb:///a33452e68cae1307a4b168c501e12d143e18c210db45102d2e8d852ce7986bb5.ttf");
						}
						return __uri_NotoSans_Condensed_Regular;
					}
				}

				public static Uri NotoSans_Condensed_SemiBold
				{
					get
					{
						if (__uri_NotoSans_Condensed_SemiBold == null)
						{
							__uri_NotoSans_Condensed_SemiBold = new Uri("resdb:///7a2ec9cffe619a861286a729734edf962c84e2c16ce58f9c8ba0897dcdfeae7d.ttf");
						}
						return __uri_NotoSans_Condensed_SemiBold;
					}
				}

				public static Uri NotoSans_Condensed_SemiBoldItalic
				{
					get
					{
						if (__uri_NotoSans_Condensed_SemiBoldItalic == null)
						{
							__uri_NotoSans_Condensed_SemiBoldItalic = new Uri("resdb:///73d37a9719fc26cf39bfca2aafba2b72a5164b0dd263b0af1e215163abbd3924.ttf");
						}
						return __uri_NotoSans_Condensed_SemiBoldItalic;
					}
				}

				/// <summary>
				/// Thin and ThinItalic close the Condensed group because they are the last names in
				/// ordinal order for that width. The ExtraCondensed group begins right after them.
				/// </summary>
				public static Uri NotoSans_Condensed_Thin
				{
					get
					{
						if (__uri_NotoSans_Condensed_Thin == null)
						{
							__uri_NotoSans_Condensed_Thin = new Uri("resdb:///4c8b2bb4932934738bf013d79cc7ee1badb2294048a3339c3c6af5a0c41d5b4b.ttf");
						}
						return __uri_NotoSans_Condensed_Thin;
					}
				}

				public static Uri NotoSans_Condensed_ThinItalic
				{
					get
					{
						if (__uri_NotoSans_Condensed_ThinItalic == null)
						{
							__uri_NotoSans_Condensed_ThinItalic = new Uri("resdb:///cd23e852d9aaececaf51425e70b003eac8ed30cc104a6e35bcdd20f2b5f1db01.ttf");
						}
						return __uri_NotoSans_Condensed_ThinItalic;
					}
				}

				/// <summary>
				/// Start of the ExtraCondensed group. It mirrors the Condensed group weight for
				/// weight and style for style: eighteen properties in the same order, each with its
				/// own field and resource string.
				/// </summary>
				public static Uri NotoSans_ExtraCondensed_Black
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_Black == null)
						{
							__uri_NotoSans_ExtraCondensed_Black = new Uri("resdb:///6ed599e6203bfcc28ed374a0c921ceb5b183d53b59eabd7c4869c09bf9469810.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_Black;
					}
				}

				public static Uri NotoSans_ExtraCondensed_BlackItalic
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_BlackItalic == null)
						{
							__uri_NotoSans_ExtraCondensed_BlackItalic = new Uri("resdb:///6ef128cd518102939d3696962da065f4bd1c9d5c6eeecf353ebef181f9f0200e.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_BlackItalic;
					}
				}

				/// <summary>
				/// Bold in the ExtraCondensed width. Its resource string differs from the Condensed
				/// Bold, so the same weight name yields a different Uri for each width.
				/// </summary>
				public static Uri NotoSans_ExtraCondensed_Bold
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_Bold == null)
						{
							__uri_NotoSans_ExtraCondensed_Bold = new Uri("resdb:///51541fef79cf92b8b0b25374868574af175f650ec5b0f63649285cda7a1f011e.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_Bold;
					}
				}

				public static Uri NotoSans_ExtraCondensed_BoldItalic
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_BoldItalic == null)
						{
							__uri_NotoSans_ExtraCondensed_BoldItalic = new Uri("resdb:///3417441ac0cb86fac65f5c253a70bc4cfad95910aa2cfa373987f29c28577afa.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_BoldItalic;
					}
				}

				public static Uri NotoSans_ExtraCondensed_ExtraBold
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_ExtraBold == null)
						{
							__uri_NotoSans_ExtraCondensed_ExtraBold = new Uri("resdb:///59f47e6cd4ccf7f18b4fdff8bd7db7e4c655cd0593a7a2ab681af0181a8a696c.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_ExtraBold;
					}
				}

				public static Uri NotoSans_ExtraCondensed_ExtraBoldItalic
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_ExtraBoldItalic == null)
						{
							__uri_NotoSans_ExtraCondensed_ExtraBoldItalic = new Uri("resdb:///773ae9d864d2a73de65f384fcd5f33df2ac11f6c118611334fa94ee1d8ad95c4.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_ExtraBoldItalic;
					}
				}

				public static Uri NotoSans_ExtraCondensed_ExtraLight
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_ExtraLight == null)
						{
							__uri_NotoSans_ExtraCondensed_ExtraLight = new Uri("resdb:///4efabb51d138d988a51e5302d5f332208ec310d9193ce36775be9da25d3fca14.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_ExtraLight;
					}
				}

				public static Uri NotoSans_ExtraCondensed_ExtraLightItalic
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_ExtraLightItalic == null)
						{
							__uri_NotoSans_ExtraCondensed_ExtraLightItalic = new Uri("resdb:///5bde7ba5de5cc3ab66ed11a169ec8cba7341209cd7d58ac04dc44e47661a7ae5.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_ExtraLightItalic;
					}
				}

				/// <summary>
				/// The ExtraCondensed italic of Regular, following the same naming as its Condensed
				/// counterpart. No getter here substitutes one width or style for another. Each
				/// returns exactly the resource written in its own literal.
				/// </summary>
				public static Uri NotoSans_ExtraCondensed_Italic
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_Italic == null)
						{
							__uri_NotoSans_ExtraCondensed_Italic = new Uri("resdb:///afe8b36c7d0de33dd323b280de2673ced63ab451c174d7e56f39ca1906e3606e.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_Italic;
					}
				}

				public static Uri NotoSans_ExtraCondensed_Light
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_Light == null)
						{
							__uri_NotoSans_ExtraCondensed_Light = new Uri("resdb:///c9402a1efd68e73af70c332f29458ae901f46fec4d0474ee687c37789190ad8f.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_Light;
					}
				}

				public static Uri NotoSans_ExtraCondensed_LightItalic
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_LightItalic == null)
						{
							__uri_NotoSans_ExtraCondensed_LightItalic = new Uri("resdb:///4380ce388118f0fe38ed07dcaec835f53d9783f45bebe2ba07da2169e49694b7.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_LightItalic;
					}
				}

				/// <summary>
				/// Medium for ExtraCondensed. Like every entry, the first read pays for one Uri
				/// parse and later reads cost only the null comparison and the return.
				/// </summary>
				public static Uri NotoSans_ExtraCondensed_Medium
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_Medium == null)
						{
							__uri_NotoSans_ExtraCondensed_Medium = new Uri("resdb:///48fd2261a59194538b1717c630c231098f18eefbf014117182b06d2f6332e713.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_Medium;
					}
				}

				public static Uri NotoSans_ExtraCondensed_MediumItalic
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_MediumItalic == null)
						{
							__uri_NotoSans_ExtraCondensed_MediumItalic = new Uri("resdb:///50a3fa96cb6d5d3122496b82b045091d3584426b0c0ca5e6deee95df479b483b.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_MediumItalic;
					}
				}

				/// <summary>
				/// Regular ExtraCondensed. It follows MediumItalic in ordinal order, which places
				/// it mid-group rather than first.
				/// </summary>
				public static Uri NotoSans_ExtraCondensed_Regular
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_Regular == null)
						{
							__uri_NotoSans_ExtraCondensed_Regular = new Uri("resdb:///5e46ac24773d0f82054acd0ade8912a6d677bde5c8af158910cd229d58068d46.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_Regular;
					}
				}

				public static Uri NotoSans_ExtraCondensed_SemiBold
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_SemiBold == null)
						{
							__uri_NotoSans_ExtraCondensed_SemiBold = new Uri("resdb:///025641032e53d52f6c59fc03e2dab293bab5f6838e4b1595aaab1141897c290f.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_SemiBold;
					}
				}

				public static Uri NotoSans_ExtraCondensed_SemiBoldItalic
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_SemiBoldItalic == null)
						{
							__uri_NotoSans_ExtraCondensed_SemiBoldItalic = new Uri("resdb:///9af76d336e85b86b574909fbf74c24a9eb8ca37da0a53de2ae57f216dc99918a.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_SemiBoldItalic;
					}
				}

				public static Uri NotoSans_ExtraCondensed_Thin
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_Thin == null)
						{
							__uri_NotoSans_ExtraCondensed_Thin = new Uri("resdb:///21d0b5b3d25f7350569ee11b769d80265a2b553fe311a13db4e123576bdf8b74.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_Thin;
					}
				}

				public static Uri NotoSans_ExtraCondensed_ThinItalic
				{
					get
					{
						if (__uri_NotoSans_ExtraCondensed_ThinItalic == null)
						{
							__uri_NotoSans_ExtraCondensed_ThinItalic = new Uri("resdb:///17e7315cb69352c3ca724a46f8d6bfee7c3e2ecd7794517b6d4a73c4dce43c0a.ttf");
						}
						return __uri_NotoSans_ExtraCondensed_ThinItalic;
					}
				}

				/// <summary>
				/// Start of the SemiCondensed group for the plain family. It holds the same
				/// eighteen names as the other two plain widths, while the Thai SemiCondensed group
				/// above holds nine upright weights.
				/// </summary>
				public static Uri NotoSans_SemiCondensed_Black
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_Black == null)
						{
							__uri_NotoSans_SemiCondensed_Black = new Uri("resdb:///b320968da64e1470d207b6f4db1be7878ae97aa71ab73859f7395730519c39ab.ttf");
						}
						return __uri_NotoSans_SemiCondensed_Black;
					}
				}

				public static Uri NotoSans_SemiCondensed_BlackItalic
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_BlackItalic == null)
						{
							__uri_NotoSans_SemiCondensed_BlackItalic = new Uri("resdb:///7408528d2f541fb4ab233f430a782b11bbdbc8773438ceac5385f9e6f1175ec5.ttf");
						}
						return __uri_NotoSans_SemiCondensed_BlackItalic;
					}
				}

				/// <summary>
				/// Bold SemiCondensed. It sits after BlackItalic, keeping the upright-then-italic
				/// pairing used throughout the plain-family groups.
				/// </summary>
				public static Uri NotoSans_SemiCondensed_Bold
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_Bold == null)
						{
							__uri_NotoSans_SemiCondensed_Bold = new Uri("resdb:///27dde1c45537d89a6a582228cc09b0ee59949def679614b30e8d69f625cafa90.ttf");
						}
						return __uri_NotoSans_SemiCondensed_Bold;
					}
				}

				public static Uri NotoSans_SemiCondensed_BoldItalic
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_BoldItalic == null)
						{
							__uri_NotoSans_SemiCondensed_BoldItalic = new Uri("resdb:///d299aa14112196e337636d3c9b05ec7167d7ec49553e62af6da0b472c06fadfc.ttf");
						}
						return __uri_NotoSans_SemiCondensed_BoldItalic;
					}
				}

				public static Uri NotoSans_SemiCondensed_ExtraBold
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_ExtraBold == null)
						{
							__uri_NotoSans_SemiCondensed_ExtraBold = new Uri("resdb:///b8f5ae444a1315b5edfdb62c7e3dcf44298c098274358cd7e91550d57338a353.ttf");
						}
						return __uri_NotoSans_SemiCondensed_ExtraBold;
					}
				}

				public static Uri NotoSans_SemiCondensed_ExtraBoldItalic
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_ExtraBoldItalic == null)
						{
							__uri_NotoSans_SemiCondensed_ExtraBoldItalic = new Uri("resdb:///2eabf3af235464475e2a97bfcf204ee3fe70ef5c64af63324e0b6419dffdbd08.ttf");
						}
						return __uri_NotoSans_SemiCondensed_ExtraBoldItalic;
					}
				}

				public static Uri NotoSans_SemiCondensed_ExtraLight
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_ExtraLight == null)
						{
							__uri_NotoSans_SemiCondensed_ExtraLight = new Uri("resdb:///58219c8f867fedd6685a720594e4e3b2faa86416bd47e5128049a7d21d53095d.ttf");
						}
						return __uri_NotoSans_SemiCondensed_ExtraLight;
					}
				}

				public static Uri NotoSans_SemiCondensed_ExtraLightItalic
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_ExtraLightItalic == null)
						{
							__uri_NotoSans_SemiCondensed_ExtraLightItalic = new Uri("resdb:///802f26194c4342c170e4d749cc9ea4da01f81b6a0c9b724fb9f6b76dabc5c68e.ttf");
						}
						return __uri_NotoSans_SemiCondensed_ExtraLightItalic;
					}
				}

				/// <summary>
				/// The SemiCondensed italic of Regular. Like the Italic entries in the other two
				/// plain widths, it is named without the word Regular.
				/// </summary>
				public static Uri NotoSans_SemiCondensed_Italic
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_Italic == null)
						{
							__uri_NotoSans_SemiCondensed_Italic = new Uri("resdb:///a99721d0254be0c81faa7ddfd3398ff472dcb8cca4bc85f249a3dbaf14c9ee96.ttf");
						}
						return __uri_NotoSans_SemiCondensed_Italic;
					}
				}

				public static Uri NotoSans_SemiCondensed_Light
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_Light == null)
						{
							__uri_NotoSans_SemiCondensed_Light = new Uri("resdb:///de4117e9aead4cdd2ba8eeba2b6f461ac0d0d5c0282462dd6a699760350bc9fa.ttf");
						}
						return __uri_NotoSans_SemiCondensed_Light;
					}
				}

				public static Uri NotoSans_SemiCondensed_LightItalic
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_LightItalic == null)
						{
							__uri_NotoSans_SemiCondensed_LightItalic = new Uri("resdb:///7616c1d69083f1af6fe1f5bc3c09184f37de24dbb50bc3a5a990cc64beef41b5.ttf");
						}
						return __uri_NotoSans_SemiCondensed_LightItalic;
					}
				}

				/// <summary>
				/// Medium SemiCondensed. Its field starts null and is filled only by this getter's
				/// first read.
				/// </summary>
				public static Uri NotoSans_SemiCondensed_Medium
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_Medium == null)
						{
							__uri_NotoSans_SemiCondensed_Medium = new Uri("resdb:///bba073a268061c361acf2d03b750a7e031aae420e8586b02ad4b03574d7ad9d5.ttf");
						}
						return __uri_NotoSans_SemiCondensed_Medium;
					}
				}

				public static Uri NotoSans_SemiCondensed_MediumItalic
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_MediumItalic == null)
						{
							__uri_NotoSans_SemiCondensed_MediumItalic = new Uri("resdb:///45744ce11e17fd1a4b77970ab986754e8a257b1d321d507646efee3c9fc389cc.ttf");
						}
						return __uri_NotoSans_SemiCondensed_MediumItalic;
					}
				}

				public static Uri NotoSans_SemiCondensed_Regular
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_Regular == null)
						{
							__uri_NotoSans_SemiCondensed_Regular = new Uri("resdb:///2b14055773e4c5290f67e1e70dfa83945e0c30545af4fcea4cebae96efc34d25.ttf");
						}
						return __uri_NotoSans_SemiCondensed_Regular;
					}
				}

				public static Uri NotoSans_SemiCondensed_SemiBold
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_SemiBold == null)
						{
							__uri_NotoSans_SemiCondensed_SemiBold = new Uri("resdb:///4fdfba39effc433afe35165f0eee1d27ed53516b6bbc7308777a12fc6205b661.ttf");
						}
						return __uri_NotoSans_SemiCondensed_SemiBold;
					}
				}

				public static Uri NotoSans_SemiCondensed_SemiBoldItalic
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_SemiBoldItalic == null)
						{
							__uri_NotoSans_SemiCondensed_SemiBoldItalic = new Uri("resdb:///21290d35f3a55bf6ae58a3927571eec6df57f34052de86a05ab72af189cb787b.ttf");
						}
						return __uri_NotoSans_SemiCondensed_SemiBoldItalic;
					}
				}

				public static Uri NotoSans_SemiCondensed_Thin
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_Thin == null)
						{
							__uri_NotoSans_SemiCondensed_Thin = new Uri("resdb:///ac77c82ed19e468adbb8ce0446be2de459d1b36391cd54a8086893750996b588.ttf");
						}
						return __uri_NotoSans_SemiCondensed_Thin;
					}
				}

				/// <summary>
				/// Last property in this nesting, since NotoSans_SemiCondensed_ThinItalic sorts
				/// after every other name here. A new entry whose name sorts later would go below
				/// it, with a static field of its own for the cache.
				/// </summary>
				public static Uri NotoSans_SemiCondensed_ThinItalic
				{
					get
					{
						if (__uri_NotoSans_SemiCondensed_ThinItalic == null)
						{
							__uri_NotoSans_SemiCondensed_ThinItalic = new Uri("resdb:///692ce1e5a1333b315c213c4cd600bc59e642bb898b844ce787353c482e7c3373.ttf");
						}
						return __uri_NotoSans_SemiCondensed_ThinItalic;
					}
				}
			}
		}
	}
}
