namespace lanvaRen.Tool.Models
{
    /// <summary>
    /// ルール更新確認の入力
    /// </summary>
    public class UpdateInput
    {
        /// <summary>
        /// バリデーションルールの最終更新日
        /// </summary>
        public string ValidationRuleUpdateDate { get; set; }

        /// <summary>
        /// ルール更新確認の入力の構築
        /// </summary>
        /// <param name="validationRuleUpdateDate">バリデーションルールの最終更新日</param>
        public UpdateInput(string validationRuleUpdateDate)
        {
            // The date is stored as the string given; no parsing or format check happens here.
            this.ValidationRuleUpdateDate = validationRuleUpdateDate;
        }
    }
}
