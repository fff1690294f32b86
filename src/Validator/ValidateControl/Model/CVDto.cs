using System.Collections.Generic;

namespace lanvaRen.Validator.ValidateControl.Model
{
    /// <summary>
	/// クラス名:CVDto
	/// クラス概要:コントロールドボキャブラリ情報
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class CVDto
    {
        #region メンバ
        /// <summary>
        /// プロパティ名:CVCodeValue
        /// プロパティ概要:CVコード値
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks> 
        public string CVCodeValue { get; set; }

        /// <summary>
        /// プロパティ名:CVOid
        /// プロパティ概要:検証ツール用対象CVのOID
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string CVOid { get; set; }

        /// <summary>
        /// プロパティ名:CVType
        /// プロパティ概要:CVタイプ
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string CVType { get; set; }

        /// <summary>
        /// プロパティ名:CoUKeywordDtoList
        /// プロパティ概要:CoUキーワードDTOリスト
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public List<CoUKeywordDto> CoUKeywordDtoList { get;set; }

        /// <summary>
        /// プロパティ名:Keyword1
        /// プロパティ概要:関連するキーワード項目１つ目
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string Keyword1 { get; set; }

        /// <summary>
        /// プロパティ名:Keyword2
        /// プロパティ概要:関連するキーワード項目２つ目
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string Keyword2 { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
		/// メソッド名：CVDto
		/// メソッド概要：コンストラクタ
		/// 作成者:
		/// 作成日:2020/11/25
		/// </summary>
		/// <remarks>
		/// 更新日:
		/// 更新者:
		/// 更新内容:
		/// </remarks>
        public CVDto()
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
