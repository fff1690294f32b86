namespace lanvaRen.Common.Models
{
    /// <summary>
    /// CVを表すクラス。
    /// </summary>
    public class CV
    {
        /// <summary>
        /// GenericodeのIdentification.CanonicalUriを補った値。
        /// https://www.ich.org/page/ectd-cv-registry/
        /// </summary>
        public CodeSystem CodeSystem { get; set; }

        /// <summary>
        /// GenericodeのIdentification.Versionの値。
        /// ただし、16進数ではなく、10進数の形式となっている。
        /// https://www.ich.org/page/ectd-cv-registry/
        /// </summary>
        public decimal GenericodeVersion { get; set; }

        /// <summary>
        /// CodeのValueの値。
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// CodeのColumnRef[@Ref="CV_SET_VAL"]のValueの値。
        /// </summary>
        public string KeywordType2 { get; set; }

        /// <summary>
        /// CodeのColumnRef[@Ref="LongName_EN"]のValueの値。
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// CodeのColumnRef[@Ref="LongName_JP"]のValueの値。
        /// </summary>
        public string DisplayNameJp { get; set; }
    }
}
