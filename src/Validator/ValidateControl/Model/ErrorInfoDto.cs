using lanvaRen.DB.Extend.Model;
using System.Collections.Generic;

namespace lanvaRen.Validator.ValidateControl.Model
{
    /// <summary>
	/// クラス名:ErrorInfoDTO
	/// クラス概要:エラー情報DTO
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class ErrorInfoDto
    {
        #region メンバ
        /// <summary>
        /// プロパティ名:ErrorType
        /// プロパティ概要:エラー種別
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>        
        public int ErrorType { get; set;}

        /// <summary>
        /// プロパティ名:ErrorMessage
        /// プロパティ概要:エラーメッセージ
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public List<string> ErrorMessage { get; set; } = new List<string>();

        #region チェックルール
        /// <summary>
        /// プロパティ名:CheckRule
        /// プロパティ概要:チェックルール情報
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        private CheckRuleInfoDto CheckRule { get; }

        /// <summary>
        /// プロパティ名:CheckRuleID
        /// プロパティ概要:チェックルールID
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public int CheckRuleID
        {
            get
            {
                // CheckRule is fixed at construction, and a null rule makes these getters throw.
                return CheckRule.CheckRuleID;
            }
        }

        /// <summary>
        /// プロパティ名:ReceiptDisabledFlag
        /// プロパティ概要:受付不可フラグ
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public bool ReceiptDisabledFlag
        {
            get
            {
                // The comparison "== true" keeps the result false for a null flag, if the flag is
                // nullable.
                return CheckRule.ReceiptDisabledFlag == true;
            }
        }
        #endregion
        #endregion

        #region コンストラクタ
        /// <summary>
		/// メソッド名：ErrorInfoDto
		/// メソッド概要：コンストラクタ
		/// 作成者:
		/// 作成日:2020/11/25
		/// </summary>
		/// <remarks>
		/// 更新日:
		/// 更新者:
		/// 更新内容:
		/// </remarks>
        /// <param name="checkRule">チェックルール情報DTO</param>
        public ErrorInfoDto(CheckRuleInfoDto checkRule)
        {
            // The rule object is kept, not copied, so later changes to it show in CheckRuleID and
            // ReceiptDisabledFlag.
            CheckRule = checkRule;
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
