using System;
using lanvaRen.Validator;
using lanvaRen.Validator.XmlControl.XmlData.Model;

namespace lanvaRen.Validator.XmlControl.XmlData.DataTemplate
{
    /// <summary>
    /// 値を扱う基底クラスです。
    /// </summary>
    [Serializable]
    public abstract class BaseDataTemplate
    {
        #region プロパティ

        /// <summary>
        /// データ値を保持します
        /// </summary>
        public String DataValue { get; set; }

        /// <summary>
        /// 親モデルを保持します
        /// </summary>
        public ModelBase ParentModel { get; set; }

        /// <summary>
        /// アイテム名を保持します
        /// </summary>
        public String ItemName { get; set; }

        #endregion プロパティ
    }
}
