namespace lanvaRen.Tool.Models
{
    /// <summary>
    /// 検証結果
    /// </summary>
    public class MKenshoKekka : lanvaRen.DB.Model.ModelBase
    {
        /// <summary>
        /// eCTD受付番号
        /// </summary>
        public string EctdUketsukeBango { get; set; }

        /// <summary>
        /// 連番
        /// </summary>
        public int Renban { get; set; }

        /// <summary>
        /// 連番
        /// </summary>
        public string Ban { get; set; }

        /// <summary>
        /// lifecycle/type属性
        /// </summary>
        public string LifecycleType { get; set; }

        /// <summary>
        /// 検証結果
        /// </summary>
        public decimal ValidationResult { get; set; }
    }
}
