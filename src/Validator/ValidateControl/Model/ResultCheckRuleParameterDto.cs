using lanvaRen.DB.Extend.Model;

namespace lanvaRen.Validator.ValidateControl.Model
{
    /// <summary>
	/// クラス名:ResultCheckRuleParameterDto
	/// クラス概要:チェック結果でのチェックルールパラメータDTO
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class ResultCheckRuleParameterDto : CheckRuleParameterDto
    {
        /// <summary>
        /// プロパティ名:PreParameter
        /// プロパティ概要:事前チェックルールパラメータ
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string PreParameter { get; set; }

        /// <summary>
        /// プロパティ名:PreParameterNo
        /// プロパティ概要:チェックルールパラメータ(事前)の順番号
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public int PreParameterNo { get; set; }
    }
}
