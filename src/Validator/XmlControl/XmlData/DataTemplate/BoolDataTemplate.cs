using System;
using lanvaRen.Validator;

namespace lanvaRen.Validator.XmlControl.XmlData.DataTemplate
{
    /// <summary>
    /// Bool値を扱うデータテンプレートクラスです
    /// </summary>
    [Serializable()]
    public class BoolDataTemplate : BaseDataTemplate
    { 
        #region 定数
        /// <summary>
        /// 論理値trueを意味する明示値定数
        /// </summary>
        public const string TRUE_VALUE = "true";

        /// <summary>
        /// 論理値falseを意味する明示値定数
        /// </summary>
        public const string FALSE_VALUE = "false";
        #endregion 定数
    }
}
