namespace lanvaRen.Validator.ValidateControl.Model
{
    /// <summary>
	/// クラス名:CoUKeywordDto
	/// クラス概要:CoUキーワード情報
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class CoUKeywordDto
    {
        #region メンバ
        /// <summary>
        /// プロパティ名:RelatedKeywordType
        /// プロパティ概要:関連キーワードタイプ
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string RelatedKeywordType { get; set; }
        /// <summary>
        /// プロパティ名:Optionality
        /// プロパティ概要:
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string Optionality { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
		/// メソッド名：CoUKeywordDto
		/// メソッド概要：コンストラクタ
		/// 作成者:
		/// 作成日:2020/11/25
		/// </summary>
		/// <remarks>
		/// 更新日:
		/// 更新者:
		/// 更新内容:
		/// </remarks>
        public CoUKeywordDto()
        {
        }
        #endregion

        #region メソッド
        #region 再初期化
        #endregion

        #region 判定
        #endregion

        #region チェック
        #endregion
        #endregion
    }
}
