namespace lanvaRen.Validator.XmlControl
{
    /// <summary>
    /// 許可された値クラス
    /// </summary>
    public class EnumDefine
    {

        /// <summary>
        /// 項目初期化フラグ
        /// </summary>
        public enum ModelState
        {
            /// <summary>
            /// NotSet means the element was absent. NullFlavor means it was present with a
            /// nullFlavor instead of a value. Set means it carries a value.
            /// </summary>
            NotSet,    // 項目セット無し
            NullFlavor,    // NullFlavor文字セット
            Set       // 値セット
        }
    }
}
