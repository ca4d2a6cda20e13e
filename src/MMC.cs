/*
 * Supplies fixed image addresses under the resdb scheme as static Uri properties nested under
 * OfficialAssets.Graphics.Badges.MMC.Original. Each getter builds its Uri the first time it is
 * read, keeps it in a static field and hands back that same object on every later read. Nothing is
 * parsed until a badge is actually asked for. The getters share no state with one another; each
 * reads and writes only its own field.
 */
using System;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Badges
		{
			public static partial class MMC
			{
				public static partial class Original
				{
					/// <summary>
					/// Reading this property before any other member needs no setup; the getter
					/// fills its own cache on demand.
					/// </summary>
					public static Uri Cow
					{
						get
						{
							// Only a null field counts as "not built yet", so setting the field
							// back to null makes the next read parse the address again and return
							// a new object.
							if (__uri_Cow == null)
							{
								// The Uri constructor parses the literal here, on first read, so a
								// malformed address would surface as a UriFormatException from
								// this getter rather than when the program starts.
								__uri_Cow = new Uri("resdb:///8bdb6b81624da23c4b9fe2c836b620dc4ec8a36e7222156ed41c4ba07e1bc462.png");
							}
							// Later reads skip construction, so every caller receives one shared
							// instance for the life of the process.
							return __uri_Cow;
						}
					}

					public static Uri Lips
					{
						get
						{
							if (__uri_Lips == null)
							{
								__uri_Lips = new Uri("resdb:///08cb993725190584134aa281340c40a880f46faf56b096504ebcdce5fc421e0a.png");
							}
							return __uri_Lips;
						}
					}

					public static Uri Other_1st
					{
						get
						{
							if (__uri_Other_1st == null)
							{
								__uri_Other_1st = new Uri("resdb:///db51179c2e687b2eb2b7dd4f2e4979ccaa58fc08f28b8462a3d4a95ad15490b5.png");
							}
							return __uri_Other_1st;
						}
					}

					public static Uri Other_2nd
					{
						get
						{
							if (__uri_Other_2nd == null)
							{
								__uri_Other_2nd = new Uri("resdb:///35ca4df4e32b7d9a6f6b85200b4c0c2b6c29d9ebf8a4c673c80bc66b0b890b40.png");
							}
							return __uri_Other_2nd;
						}
					}

					public static Uri Other_3rd
					{
						get
						{
							// No lock guards this check, so two threads reading for the first time
							// at once can each build a Uri; both carry the same address, and
							// whichever is stored last stays cached.
							if (__uri_Other_3rd == null)
							{
								__uri_Other_3rd = new Uri("resdb:///7585c1ac5b8756c39b56f10ed077350670687e9559d6c59b71ed6e4002f7d4ab.png");
							}
							return __uri_Other_3rd;
						}
					}

					public static Uri Participation___Copy
					{
						get
						{
							if (__uri_Participation___Copy == null)
							{
								__uri_Participation___Copy = new Uri("resdb:///4ab7af935575d894e7e427b8822c1fc2b8da4e60bbc808176d9e30cfa5247003.png");
							}
							return __uri_Participation___Copy;
						}
					}

					/// <summary>
					/// Participation and Participation___Copy use the same address but separate
					/// fields, so Uri.Equals reports their values equal while ReferenceEquals
					/// reports two objects.
					/// </summary>
					public static Uri Participation
					{
						get
						{
							if (__uri_Participation == null)
							{
								__uri_Participation = new Uri("resdb:///4ab7af935575d894e7e427b8822c1fc2b8da4e60bbc808176d9e30cfa5247003.png");
							}
							return __uri_Participation;
						}
					}

					public static Uri World_1st
					{
						get
						{
							if (__uri_World_1st == null)
							{
								// The World badges follow the same cache-on-first-read pattern,
								// each with its own field.
								__uri_World_1st = new Uri("resdb:///85cb698d6c611da0091bd1e5bb44161ff8039a812cb271feb89e6f5118e8ab35.png");
							}
							return __uri_World_1st;
						}
					}

					public static Uri World_2nd
					{
						get
						{
							if (__uri_World_2nd == null)
							{
								__uri_World_2nd = new Uri("resdb:///b2f2292fdda1faef92a2b72a1e84dee334113f91354f48a20274c017613f124a.png");
							}
							return __uri_World_2nd;
						}
					}

					public static Uri World_3rd
					{
						get
						{
							if (__uri_World_3rd == null)
							{
								__uri_World_3rd = new Uri("resdb:///ffb4608763a8a23d420d204b467bc01250126eb472bc6819359a317d3af58d03.png");
							}
							return __uri_World_3rd;
						}
					}
				}
			}
		}
	}
}
