using System;

public static partial class OfficialAssets
{
    public static partial class Graphics
    {
        public static partial class Badges
        {
            public static partial class MMC23
            {
                public static partial class Originals
                {
                    /// <summary>
                    /// Trace of a getter: on the first read of ralsavio_MMC23 the field is null, so
                    /// ??= runs new Uri on the literal, stores the result and returns it; on the
                    /// second read the field is non-null and is returned with no parsing. Nothing
                    /// locks the field, so two threads making the first read at the same moment may
                    /// each build a Uri, and one store replaces the other; both objects carry the
                    /// same string.
                    /// </summary>
                    public static Uri ralsavio_MMC23 => __uri_ralsavio_MMC23 ??= new Uri("resdb:///03a9345744c0335cd0459b19fe37fab8713031e9e19e0cc1daf5953f2a1ed7ce.png");

                    /// <summary>
                    /// Because construction is deferred, a malformed literal would raise
                    /// UriFormatException on the first read of this property, not when the class is
                    /// first touched.
                    /// </summary>
                    public static Uri Meme => __uri_Meme ??= new Uri("resdb:///f40efa7d957b73e6686c39e51933c8ce7a8b5b9fe130107a4ccf989957f9d5c6.png");

                    public static Uri Other => __uri_Other ??= new Uri("resdb:///dd51a8e7ab94fa4f12d507bff4d3ec278e21616571fc74aa74730b82f1b8d832.png");

                    /// <summary>
                    /// MMC23 names this entry Participation, while both MMC24 sets name theirs
                    /// Participation_Badge, so code that picks a member by year cannot reuse one
                    /// property name across all years.
                    /// </summary>
                    public static Uri Participation => __uri_Participation ??= new Uri("resdb:///ee9f58aa29ca8493ea16177a3d2db582c7aba008735244fd7762b5e53361dbe5.png");

                    public static Uri World => __uri_World ??= new Uri("resdb:///76538637db5e8ba4d7cb1ccc79dda2d765e756941a83d4741fdc263ab486861c.png");
                }
            }

            /// <summary>
            /// MMC24 holds two sets side by side: the nested Originals class and the members
            /// declared directly on MMC24. Names shared by both, such as Art or Meme, resolve to
            /// different file names depending on the path, so MMC24.Art and MMC24.Originals.Art are
            /// not interchangeable.
            /// </summary>
            public static class MMC24
            {
                /// <summary>
                /// Ten properties, each backed by its own field declared just below, all using the
                /// same lazy ??= pattern.
                /// </summary>
                public static class Originals
                {
                    /// <summary>
                    /// Each property needs its own field. If two getters shared one field,
                    /// whichever getter was read first would fill it, and the other would then
                    /// return that same Uri and never build its own.
                    /// </summary>
                    private static Uri __uri_Art;
                    private static Uri __uri_Avatar;
                    private static Uri __uri_ESD;
                    private static Uri __uri_GiftyMMC24;
                    private static Uri __uri_HonorableMention;
                    private static Uri __uri_Meme;
                    private static Uri __uri_Narrative;
                    private static Uri __uri_Other;
                    private static Uri __uri_Participation_Badge;
                    private static Uri __uri_World;

                    /// <summary>
                    /// Differs from the literal behind the outer MMC24.Art; moving a caller from
                    /// one set to the other changes which file it loads.
                    /// </summary>
                    public static Uri Art => __uri_Art ??= new Uri("resdb:///33542c68fc76c18caae46a0711c8c9c5ddf0e697c23b3c3971f9085f83237de6.png");

                    public static Uri Avatar => __uri_Avatar ??= new Uri("resdb:///9de322f09a94241e89cfd77cd1121532a9cb2c3a1a8b3f1d406174e03953b9dc.png");

                    public static Uri ESD => __uri_ESD ??= new Uri("resdb:///9e0ac2b2c6f3d99dc873e543c78a42076ef1b81fa63944afebca4fc5badf5b75.png");

                    /// <summary>
                    /// The year is part of this member's name (GiftyMMC24), while MMC25 and MMC26
                    /// use GiftyMMC25 and GiftyMMC26, so each year's Gifty entry has a distinct
                    /// name.
                    /// </summary>
                    public static Uri GiftyMMC24 => __uri_GiftyMMC24 ??= new Uri("resdb:///eb834001bd4d549e4a126c044a49125815b1d8c834f7255e1d1eec6dd1207fa0.png");

                    public static Uri HonorableMention => __uri_HonorableMention ??= new Uri("resdb:///80efa068d9c161356f63aa3b8af7ae2b8746463a444acfe2e570eec65e3f8717.png");

                    public static Uri Meme => __uri_Meme ??= new Uri("resdb:///6009280f502bdeefd454108c19094f84ba362d4276bd00e801612012d4d07582.png");

                    public static Uri Narrative => __uri_Narrative ??= new Uri("resdb:///20fb22773306548768d31496b6c41d99af243e23904be48ee98313d7907cd440.png");

                    public static Uri Other => __uri_Other ??= new Uri("resdb:///8791ef602b772c87ae79f6a15bd78566440574216798645147dcf6dfbaf667d2.png");

                    /// <summary>
                    /// Uses the Participation_Badge name, matching the outer MMC24 set rather than
                    /// MMC23 or the later years, which use Participation.
                    /// </summary>
                    public static Uri Participation_Badge => __uri_Participation_Badge ??= new Uri("resdb:///a760b38ab0f694423db7e96d12b1b91a0f085986cdb811382bd9b872ae625eff.png");

                    public static Uri World => __uri_World ??= new Uri("resdb:///600ad83151639fd4baf0865f3f271b1e14635debf8d85ba72dcfce4569170a6b.png");
                }

                /// <summary>
                /// The outer MMC24 set has entries that Originals lacks, such as the Jalvaria
                /// logos, Holy_Water_MMC24, ralsavio_MMC24 and NormeLor_MMC24_doggy. The two sets
                /// are therefore not mirrors of each other.
                /// </summary>
                private static Uri __uri_Art;
                /// <summary>
                /// These fields are static and are never reset once assigned, so a Uri built here
                /// stays cached for as long as the class is loaded and is shared by every caller.
                /// </summary>
                private static Uri __uri_Avatar;
                private static Uri __uri_ESD;
                private static Uri __uri_Jalvaria_Logo_A;
                private static Uri __uri_Jalvaria_Logo_B;
                private static Uri __uri_Jalvaria_Logo_C;
                private static Uri __uri_GiftyMMC24;
                private static Uri __uri_Holy_Water_MMC24;
                private static Uri __uri_HonorableMention;
                private static Uri __uri_ralsavio_MMC24;
                private static Uri __uri_Meme;
                private static Uri __uri_Narrative;
                private static Uri __uri_Other;
                private static Uri __uri_Participation_Badge;
                private static Uri __uri_NormeLor_MMC24_doggy;
                private static Uri __uri_World;

                /// <summary>
                /// Points at a different file than Originals.Art, even though both sit under MMC24
                /// and share the name Art.
                /// </summary>
                public static Uri Art => __uri_Art ??= new Uri("resdb:///276dfbd2513263e54281f32831196b93b4ac7d4a1837e419261f6b589c6e098a.png");

                public static Uri Avatar => __uri_Avatar ??= new Uri("resdb:///75ec4f48e39fe6534cda057f902f001a1418c3236b70c549d024b932e521f7bd.png");

                public static Uri ESD => __uri_ESD ??= new Uri("resdb:///971f05bf7c4786006e29105ce147f5e732c31114c6302fe7d5a3796f3c1e7ef8.png");

                /// <summary>
                /// Jalvaria_Logo_A, Jalvaria_Logo_B and Jalvaria_Logo_C each point at a different
                /// file. The letter suffix is the only thing that tells them apart.
                /// </summary>
                public static Uri Jalvaria_Logo_A => __uri_Jalvaria_Logo_A ??= new Uri("resdb:///04d4e03231a996ab20a6d13609c613c1e6c9986ad3c9e1aa56a6edf999c0d78a.png");

                public static Uri Jalvaria_Logo_B => __uri_Jalvaria_Logo_B ??= new Uri("resdb:///81e92228843fe4fcb71ace1f21dc34c5ee7c4063f6ac26b2ee0602aa7273bdb1.png");

                /// <summary>
                /// Each letter has its own field and getter, so reading Jalvaria_Logo_C first
                /// builds only that Uri and leaves the A and B fields null until they are read.
                /// </summary>
                public static Uri Jalvaria_Logo_C => __uri_Jalvaria_Logo_C ??= new Uri("resdb:///5edfc8d81ef6a0d14efd625773d7d8921c75c2b0d21ad33f1c6e311dfcdd0239.png");

                public static Uri GiftyMMC24 => __uri_GiftyMMC24 ??= new Uri("resdb:///8c68241754813bf4b41ad5db0b38e94a5ca524964caba4a888d69745ddc1689f.png");

                /// <summary>
                /// Appears only in the outer MMC24 set; the Originals class has no Holy_Water_MMC24
                /// member.
                /// </summary>
                public static Uri Holy_Water_MMC24 => __uri_Holy_Water_MMC24 ??= new Uri("resdb:///a4d53ce137d46dac48b6385f70c3942b64dfe93aee066ca2a6b0f39b6294cdbd.png");

                public static Uri HonorableMention => __uri_HonorableMention ??= new Uri("resdb:///2e919e40ca369653c8b35bd4609d506d2d9cbd73401e0cc9d0b7c895e533bb3e.png");

                /// <summary>
                /// Carries the year suffix in its name, as ralsavio_MMC23 does under
                /// MMC23.Originals; the two are separate members on separate classes with different
                /// literals.
                /// </summary>
                public static Uri ralsavio_MMC24 => __uri_ralsavio_MMC24 ??= new Uri("resdb:///065d23b0a83a0c7d6bef01e3c6d2250a7d1edeff702217e4b5763db87d04dee5.png");

                public static Uri Meme => __uri_Meme ??= new Uri("resdb:///44af0cd63b676b616c98f7c3138698d01f1716b02e7d3bd63d4659924424cc6d.png");

                public static Uri Narrative => __uri_Narrative ??= new Uri("resdb:///2ee8668bf120f92b401115d1edee748b11f0b63bb28f05d494fafca24e7a0abd.png");

                public static Uri Other => __uri_Other ??= new Uri("resdb:///f1357514a7cd156c28ad921475db2b7ad5ab6c14d10c9ffcc4dac7af8b12b71c.png");

                public static Uri Participation_Badge => __uri_Participation_Badge ??= new Uri("resdb:///00dd00f8b8c4d62f27934acb20ea8c2ea852d2f75fcfe16de0ce8b2643cfa6de.png");

                /// <summary>
                /// Present only in the outer MMC24 set. Its position near the end of the list has
                /// no effect, since each getter runs independently of the others.
                /// </summary>
                public static Uri NormeLor_MMC24_doggy => __uri_NormeLor_MMC24_doggy ??= new Uri("resdb:///9b8fbfe6ed35a5d71108ba910c4415df12936451be6dc9b4b550ae7802428704.png");

                public static Uri World => __uri_World ??= new Uri("resdb:///9d56330c331f653f8b6f6503d5e2d9bf7ff62f548d968323b66076fe7e99b87f.png");
            }

            /// <summary>
            /// Twelve properties under one level, with no Originals subset. Alongside the names
            /// used by earlier years, it adds two entries, Volunteer_Bun and Volunteer_Rib.
            /// </summary>
            public static class MMC25
            {
                private static Uri __uri_Art;
                private static Uri __uri_Avatar;
                private static Uri __uri_ESD;
                private static Uri __uri_GiftyMMC25;
                private static Uri __uri_HonorableMention;
                private static Uri __uri_Meme;
                private static Uri __uri_Narrative;
                private static Uri __uri_Other;
                private static Uri __uri_Participation;
                /// <summary>
                /// Volunteer_Bun and Volunteer_Rib each have their own field, so the two volunteer
                /// images are cached separately and never overwrite each other.
                /// </summary>
                private static Uri __uri_Volunteer_Bun;
                private static Uri __uri_Volunteer_Rib;
                private static Uri __uri_World;

                public static Uri Art => __uri_Art ??= new Uri("resdb:///3bdb0fe90ebc3267faac506bb576c555d6181dbe1b95ad83b2eb6935fd3c4fd1.png");

                public static Uri Avatar => __uri_Avatar ??= new Uri("resdb:///d1378a2226714bdb0b6bdfdcb90eea905019e78b1f54b34ce4585cba08eff1ac.png");

                public static Uri ESD => __uri_ESD ??= new Uri("resdb:///fea2d49992b8b3c242042c6f3e43e47575e229440963f6775ac75da85ecb1cd5.png");

                /// <summary>
                /// As in the other years, the Gifty member's name includes the year, so a caller
                /// must name GiftyMMC25 explicitly.
                /// </summary>
                public static Uri GiftyMMC25 => __uri_GiftyMMC25 ??= new Uri("resdb:///6581e85267c27bc010d3362c2fc495c5466d204a93a45ec55a40132dc7b2ae3b.png");

                public static Uri HonorableMention => __uri_HonorableMention ??= new Uri("resdb:///a8a29408b5453c22c0263d76020a49b3305511d469731e5ca51178b7ddff5acb.png");

                public static Uri Meme => __uri_Meme ??= new Uri("resdb:///813773c8c26c936f804db06e19cc1b36273ee73c1658df6e0c7c3e771d7fd8b6.png");

                public static Uri Narrative => __uri_Narrative ??= new Uri("resdb:///cc2fbc74ca0e652a8327b4504ea447e9db4ae5b0e5bf01be01375809a86b898e.png");

                public static Uri Other => __uri_Other ??= new Uri("resdb:///48128da7c22307323877a022e7f18f529d51b040fadb625b5a555738e89d7b2d.png");

                public static Uri Participation => __uri_Participation ??= new Uri("resdb:///d18570e373b1b2ad96a0be5bd0e3b38632f40df61fa82e5ff6bb9fd534c0e98e.png");

                /// <summary>
                /// Distinct from Volunteer_Rib below; the two names differ only in their last word
                /// and point at different file names.
                /// </summary>
                public static Uri Volunteer_Bun => __uri_Volunteer_Bun ??= new Uri("resdb:///18ae0d86ba36ea493b7511d87b28f9440502c2882ed6cc3bca3b8ee7a79c0ed3.png");

                public static Uri Volunteer_Rib => __uri_Volunteer_Rib ??= new Uri("resdb:///51eebc62615c5aceb1215a8d8b26fbd074c620d0f99cff1e2d96631ee52e24b6.png");

                public static Uri World => __uri_World ??= new Uri("resdb:///46f32e9ccf1e2a4274081aa16044fd393fd9393cd95598d9ae4b2192f0abfba5.png");
            }

            /// <summary>
            /// Eleven properties in a single set. It has one volunteer entry, Volunteer_But, where
            /// MMC25 has two, so a caller written for MMC25's volunteer names will not find those
            /// names here.
            /// </summary>
            public static class MMC26
            {
                private static Uri __uri_Art;
                private static Uri __uri_Avatar;
                private static Uri __uri_ESD;
                private static Uri __uri_GiftyMMC26;
                private static Uri __uri_HonorableMention;
                private static Uri __uri_Meme;
                private static Uri __uri_Narrative;
                private static Uri __uri_Other;
                private static Uri __uri_Participation;
                private static Uri __uri_Volunteer_But;
                private static Uri __uri_World;

                public static Uri Art => __uri_Art ??= new Uri("resdb:///8336f8e1ee8e0b8f47a3ca4961c23f50bdea376f318002c4f8c08a37eaf8ac3d.png");

                public static Uri Avatar => __uri_Avatar ??= new Uri("resdb:///4e209e86e379b3ad71112a527243aedecf6cfb0e7933d29c1f8aa1b3b4479963.png");

                public static Uri ESD => __uri_ESD ??= new Uri("resdb:///6b12a13db1379374228400eaaed0b253b706d7dac91cb22bbd65270819a66182.png");

                public static Uri GiftyMMC26 => __uri_GiftyMMC26 ??= new Uri("resdb:///b0d378d7e4fb9b46190cdb198fd770623929723827c705c66e84cda1f32a4882.png");

                public static Uri HonorableMention => __uri_HonorableMention ??= new Uri("resdb:///ebdc94bd1eb96a52dfe545afac3a6ce36f4c4cc3f8c1bfdb2dfc4b2a6a360980.png");

                public static Uri Meme => __uri_Meme ??= new Uri("resdb:///6b8ea4d4b30e44758641e8228bf656a6ccb7f24fe3b6ed9bd0f6f386e1118164.png");

                public static Uri Narrative => __uri_Narrative ??= new Uri("resdb:///84f6bd7702fd1656d7a0382e8251875b5d7024797939bcd91dc0ad0b2c1fb3b6.png");

                public static Uri Other => __uri_Other ??= new Uri("resdb:///df558b48f398c5e230f310ff730b944a061bb43d9f7a24883502e2fcbf4ce08e.png");

                public static Uri Participation => __uri_Participation ??= new Uri("resdb:///7a2cf4e6ca309b95017a5d32c3690c30137737c7551d1a079ee8a926284cc2b5.png");

                /// <summary>
                /// The only volunteer member in MMC26; the name and literal are unrelated to
                /// MMC25's Volunteer_Bun and Volunteer_Rib.
                /// </summary>
                public static Uri Volunteer_But => __uri_Volunteer_But ??= new Uri("resdb:///718c56eab1cc1ac4f694c60ddf2247d9f5ea0996b243e10c0ea7956e18f5df2e.png");

                public static Uri World => __uri_World ??= new Uri("resdb:///802bb815692529b5d9c7337c0118951f4f63aa8efdd65dc2195659953c7b6753.png");
            }

            public static partial class Pride
            {
                public static partial class PNGs
                {
                    /// <summary>
                    /// Declared directly on PNGs rather than inside the nested Color_1024 class,
                    /// despite its Color_1024 prefix, so callers reach it as
                    /// PNGs.Color_1024_LizardPear.
                    /// </summary>
                    private static Uri __uri_Color_1024_LizardPear;

                    /// <summary>
                    /// Same lazy pattern as the badge getters: built and stored on the first read,
                    /// then returned from the field on later reads.
                    /// </summary>
                    public static Uri Color_1024_LizardPear => __uri_Color_1024_LizardPear ??= new Uri("resdb:///c29e2bedd6b7fafb58d55c67311be9155d0941d7830bdbbbc0cc37c1dcec6d54.png");

                    public static partial class Color_1024
                    {
                        /// <summary>
                        /// One private static field per flag name, each null until its getter is
                        /// first read. Every field name repeats the Color_1024_PrideFlag_ prefix,
                        /// and each getter must assign only the field whose suffix matches its own,
                        /// or it would return another flag's Uri.
                        /// </summary>
                        private static Uri __uri_Color_1024_PrideFlag_Abrosexual;
                        private static Uri __uri_Color_1024_PrideFlag_Aegosexual;
                        private static Uri __uri_Color_1024_PrideFlag_Agender;
                        private static Uri __uri_Color_1024_PrideFlag_Altersex;
                        private static Uri __uri_Color_1024_PrideFlag_Aroace;
                        private static Uri __uri_Color_1024_PrideFlag_Aromantic;
                        private static Uri __uri_Color_1024_PrideFlag_Asexual;
                        private static Uri __uri_Color_1024_PrideFlag_Bear;
                        private static Uri __uri_Color_1024_PrideFlag_Bigender;
                        private static Uri __uri_Color_1024_PrideFlag_Bisexual;
                        private static Uri __uri_Color_1024_PrideFlag_Demiboy;
                        private static Uri __uri_Color_1024_PrideFlag_Demigender;
                        private static Uri __uri_Color_1024_PrideFlag_Demigirl;
                        private static Uri __uri_Color_1024_PrideFlag_Demisexual;
                        private static Uri __uri_Color_1024_PrideFlag_Disability;
                        private static Uri __uri_Color_1024_PrideFlag_Femboy;
                        private static Uri __uri_Color_1024_PrideFlag_Genderfluid;
                        private static Uri __uri_Color_1024_PrideFlag_Genderqueer;
                        private static Uri __uri_Color_1024_PrideFlag_GilbertBaker;
                        private static Uri __uri_Color_1024_PrideFlag_Graysexual;
                        /// <summary>
                        /// Intersex_InclusiveProgress and Intersex below are separate fields, so
                        /// each name keeps its own cached Uri and reading one never fills the
                        /// other.
                        /// </summary>
                        private static Uri __uri_Color_1024_PrideFlag_Intersex_InclusiveProgress;
                        private static Uri __uri_Color_1024_PrideFlag_Intersex;
                        private static Uri __uri_Color_1024_PrideFlag_Lesbian;
                        private static Uri __uri_Color_1024_PrideFlag_Nonbinary;
                        private static Uri __uri_Color_1024_PrideFlag_Pansexual;
                        private static Uri __uri_Color_1024_PrideFlag_Philadelphia;
                        private static Uri __uri_Color_1024_PrideFlag_Polyamory;
                        private static Uri __uri_Color_1024_PrideFlag_Polysexual;
                        private static Uri __uri_Color_1024_PrideFlag_Progress;
                        private static Uri __uri_Color_1024_PrideFlag_Queer;
                        private static Uri __uri_Color_1024_PrideFlag_QueerPeopleOfColor;
                        private static Uri __uri_Color_1024_PrideFlag_RelationshipAnarchy;
                        private static Uri __uri_Color_1024_PrideFlag_Sapphic;
                        private static Uri __uri_Color_1024_PrideFlag_StraightAlly;
                        private static Uri __uri_Color_1024_PrideFlag_Tomboy;
                        private static Uri __uri_Color_1024_PrideFlag_Traditional;
                        private static Uri __uri_Color_1024_PrideFlag_Transfeminine;
                        private static Uri __uri_Color_1024_PrideFlag_Transgender;
                        private static Uri __uri_Color_1024_PrideFlag_TransInclusiveGayMens;
                        private static Uri __uri_Color_1024_PrideFlag_Transmasculine;
                        private static Uri __uri_Color_1024_PrideFlag_TwoSpirit;

                        /// <summary>
                        /// Every getter in Color_1024 follows the one rule: it checks its own field
                        /// and builds from its own literal only when that field is still null.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Abrosexual => __uri_Color_1024_PrideFlag_Abrosexual ??= new Uri("resdb:///6ef0eef90c12ce903b9061bbd93eb852881e21d656a2a6ed6c0422ec801f777f.png");

                        public static Uri Color_1024_PrideFlag_Aegosexual => __uri_Color_1024_PrideFlag_Aegosexual ??= new Uri("resdb:///631a70338422a46b540c04c9273526e80cce452fbc6ceab703f75a52b7b34fe9.png");

                        public static Uri Color_1024_PrideFlag_Agender => __uri_Color_1024_PrideFlag_Agender ??= new Uri("resdb:///9494f731d30cb024125700665e522f208c9415ed69c4fbe35a06a17333a234b9.png");

                        public static Uri Color_1024_PrideFlag_Altersex => __uri_Color_1024_PrideFlag_Altersex ??= new Uri("resdb:///07e80a39c676ce7b52fc7c72cd3d450a3167c227f233b397f6f437391d5882e0.png");

                        public static Uri Color_1024_PrideFlag_Aroace => __uri_Color_1024_PrideFlag_Aroace ??= new Uri("resdb:///0d65bec8250ca0fd043b737a44b665edd3cdd1483f5138967fe850a706c7ef8b.png");

                        public static Uri Color_1024_PrideFlag_Aromantic => __uri_Color_1024_PrideFlag_Aromantic ??= new Uri("resdb:///9f3559046706b36f5bcfb17bb3b2d4bd4ebf0bfb4539cee5e52775ef93359034.png");

                        public static Uri Color_1024_PrideFlag_Asexual => __uri_Color_1024_PrideFlag_Asexual ??= new Uri("resdb:///33a6050e7010fbd8b6535743454987211a746a842d8c9a2235070a5b7e485947.png");

                        /// <summary>
                        /// Each getter here is independent, so adding or removing one flag needs a
                        /// matching field and getter pair and touches no other member.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Bear => __uri_Color_1024_PrideFlag_Bear ??= new Uri("resdb:///03017439b88978f835ce7f4ed26ee668a960c11684182fb2084c2aa1676ce80a.png");

                        public static Uri Color_1024_PrideFlag_Bigender => __uri_Color_1024_PrideFlag_Bigender ??= new Uri("resdb:///46b8941a46e042c485e5ee27093d18cfcba19b73990609aeaf4bc67541baa326.png");

                        public static Uri Color_1024_PrideFlag_Bisexual => __uri_Color_1024_PrideFlag_Bisexual ??= new Uri("resdb:///1c70c804790ff5ac43525e27ebd9249bc98b9b326ffbd0842dd39bd1cbcecb8e.png");

                        public static Uri Color_1024_PrideFlag_Demiboy => __uri_Color_1024_PrideFlag_Demiboy ??= new Uri("resdb:///e250f2d691746eb4475e5aaf302433e5e4265a8d0bbe2eb48b2b0be7889b996b.png");

                        public static Uri Color_1024_PrideFlag_Demigender => __uri_Color_1024_PrideFlag_Demigender ??= new Uri("resdb:///84873469a9687ef9d07c5411af573be7f44da235bf052976f14d6eb4b1b5bb96.png");

                        public static Uri Color_1024_PrideFlag_Demigirl => __uri_Color_1024_PrideFlag_Demigirl ??= new Uri("resdb:///ad83b80144aa6a819ed15068cfb2580b01fa0780bf82910190b86fbbd48771a2.png");

                        public static Uri Color_1024_PrideFlag_Demisexual => __uri_Color_1024_PrideFlag_Demisexual ??= new Uri("resdb:///9704a90c6ad5f69474e33dcecc1aa2feefc8dc3b9191862c5771d0e446cb5d19.png");

                        /// <summary>
                        /// Last getter in this list. As with the others, its literal is parsed only
                        /// on the first read, so an error in it would surface there and not when
                        /// the class loads.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Disability => __uri_Color_1024_PrideFlag_Disability ??= new Uri("resdb:///1e6bd960033229e3eef9646ce60855c1881775cd2de308074b5b0ec155f2fef9.png");
                    }
                }
            }
        }
    }
}
