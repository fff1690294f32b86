using lanvaRen.DB.Model;
using System.Collections.Generic;

namespace lanvaRen.DB.Extend.Model
{
    /// <summary>
    /// Holds one check rule joined with its check function, message and parameters.
    /// </summary>
    public class CheckRuleInfoDto : ModelBase
    {
       /// <summary>
       /// チェックルールID
       /// "CheckRuleID"
       /// </summary>
        public int CheckRuleID { get; set; }

        /// <summary>
        /// 連絡用チェックルールID
        /// "CheckRuleNotificationID"
        /// </summary>
        public string CheckRuleNotificationID { get; set; }

        /// <summary>
        /// エラーメッセージ
        /// "ErrorMessage"
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// ソート番号
        /// "SortNo"
        /// </summary>
        public decimal? SortNo { get; set; }

        /// <summary>
        /// チェック対象XPath
        /// "TargetXPath"
        /// </summary>
        public string TargetXPath { get; set; }

        /// <summary>
        /// チェック対象エレメント
        /// "TargetElement"
        /// </summary>
        public string TargetElement { get; set; }

        /// <summary>
        /// エラー区分
        /// "ErrorKubun"
        /// </summary>
        public int ErrorKubun { get; set; }

        /// <summary>
        /// チェック関数名
        /// "CheckFuncName"
        /// </summary>
        public string CheckFuncName { get; set; }

        /// <summary>
        /// チェック関数クラス
        /// "CheckFuncClass"
        /// </summary>
        public string CheckFuncClass { get; set; }

        /// <summary>
        /// チェック関数区分
        /// "CheckFuncKubun."
        /// </summary>
        public string CheckFuncKubun { get; set; }

        /// <summary>
        /// パラメータ
        /// "Parameter"
        /// </summary>
        public string Parameter { get; set; }

        /// <summary>
        /// ID
        /// "CheckFunctionID"
        /// </summary>
        public string CheckFunctionID { get; set; }

        /// <summary>
        /// 表示用メッセージ文言
        /// "Message"
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 受付不可フラグ
        /// "HoldError"
        /// </summary>
        public bool? ReceiptDisabledFlag { get; set; }

        /// <summary>
        /// パラメータリスト
        /// "CheckRuleParameterDtoList"
        /// </summary>
        public List<CheckRuleParameterDto> CheckRuleParameterDtoList { get; set; } = new List<CheckRuleParameterDto>() { };

    }
}
