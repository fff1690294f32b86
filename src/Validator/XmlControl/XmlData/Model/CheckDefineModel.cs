using System;
using System.Collections.Generic;

namespace lanvaRen.Validator.XmlControl.XmlData.Model
{
    /// <summary>
    /// チェック定義モデル
    /// </summary>
    [Serializable]
    public class CheckDefineModel
    {
        /// <summary>
        /// プロパティ：チェック種別
        /// </summary>
        public string CheckType { get; set; }

        /// <summary>
        /// プロパティ：エラーコード
        /// </summary>
        public string AckCode { get; set; }

        /// <summary>
        /// プロパティ：ACK報告分類コード
        /// </summary>
        public string HokokuBunrui { get; set; }

        /// <summary>
        /// プロパティ：チェック内容
        /// </summary>
        public string CheckMethod { get; set; }

        /// <summary>
        /// プロパティ：メソッド呼出情報
        /// </summary>
        public List<string> Parameters { get; set; }

        /// <summary>
        /// AckCodeを再生成するか
        /// </summary>
        public bool IsCancelShihan
        {
            // Both flags default to false. Parameters has no initializer, so it stays null until
            // it is assigned.
            get; set;
        } = false;

        /// <summary>
        /// エラーチェックをキャンセル（対象外行政不能、差戻不要）
        /// </summary>
        public bool IsCancelChiken
        {
            get; set;
        } = false;
    }
}
