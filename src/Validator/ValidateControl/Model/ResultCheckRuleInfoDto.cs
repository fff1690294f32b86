/*
 * Builds a rule-info record for a result entry. It copies the main check's CheckRuleInfoDto fields
 * onto this CheckRuleInfoDto subclass and adds the pre-check's function class, parameter list and
 * target XPath alongside them. The parameterless constructor leaves the pre-check members at their
 * defaults, which are empty strings and an empty list. The two-argument constructor requires a
 * main check and accepts a null pre-check.
 */
using lanvaRen.DB.Extend.Model;
using System.Collections.Generic;

namespace lanvaRen.Validator.ValidateControl.Model
{
    /// <summary>
	/// クラス名:ResultCheckRuleInfoDto
	/// クラス概要:チェック結果でのチェックルール情報DTO
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class ResultCheckRuleInfoDto : CheckRuleInfoDto
    {

        #region メンバ
        /// <summary>
        /// プロパティ名:PreCheckRuleParameterDtoList
        /// プロパティ概要:事前チェック時のチェックルールパラメータリスト
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public List<CheckRuleParameterDto> PreCheckRuleParameterDtoList { get; set; } = new List<CheckRuleParameterDto>();

        /// <summary>
        /// プロパティ名:PreTargetXPath
        /// プロパティ概要:事前チェック時のチェック対象XPath
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string PreTargetXPath { get; set; } = string.Empty;

        /// <summary>
        /// プロパティ名:PreCheckFuncClass
        /// プロパティ概要:事前チェック時のチェック共通関数クラス
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string PreCheckFuncClass { get; set; } = string.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>
		/// メソッド名：ResultCheckRuleInfoDto
		/// メソッド概要：コンストラクタ
		/// 作成者:
		/// 作成日:2020/11/25
		/// </summary>
		/// <remarks>
		/// 更新日:
		/// 更新者:
		/// 更新内容:
		/// </remarks>
        public ResultCheckRuleInfoDto()
        {
        }
        
        /// <summary>
		/// メソッド名：ResultCheckRuleInfoDto
		/// メソッド概要：コンストラクタ
		/// 作成者:
		/// 作成日:2020/11/25
		/// </summary>
		/// <remarks>
		/// 更新日:
		/// 更新者:
		/// 更新内容:
		/// </remarks>
        /// <param name="preCheck">事前チェック</param>
        /// <param name="honCheck">本チェック</param>
        public ResultCheckRuleInfoDto(AbstractCheckRuleBase preCheck, AbstractCheckRuleBase honCheck)
        {
            
            //########################################################
            // 本チェックの情報を格納しておく
            //########################################################
            this.CheckFuncClass = honCheck.CheckRuleInfoDto.CheckFuncClass;
            this.CheckFuncKubun = honCheck.CheckRuleInfoDto.CheckFuncKubun;
            this.CheckFuncName = honCheck.CheckRuleInfoDto.CheckFuncName;
            this.CheckFunctionID = honCheck.CheckRuleInfoDto.CheckFunctionID;
            this.CheckRuleID = honCheck.CheckRuleInfoDto.CheckRuleID;
            this.CheckRuleNotificationID = honCheck.CheckRuleInfoDto.CheckRuleNotificationID;
            // The list is assigned by reference, so this record and the main rule share one list
            // object, and later edits through either are seen by both.
            this.CheckRuleParameterDtoList = honCheck.CheckRuleInfoDto.CheckRuleParameterDtoList;
            this.ErrorKubun = honCheck.CheckRuleInfoDto.ErrorKubun;
            this.ErrorMessage = honCheck.CheckRuleInfoDto.ErrorMessage;
            this.Message = honCheck.CheckRuleInfoDto.Message;
            this.Parameter = honCheck.CheckRuleInfoDto.Parameter;
            this.SortNo = honCheck.CheckRuleInfoDto.SortNo;
            this.TargetElement = honCheck.CheckRuleInfoDto.TargetElement;
            // Copied at construction time, so it holds whatever TargetXPath the main rule has at
            // that moment. For example, it holds the indexed path list produced by
            // ValidationCommonProcess.ResetTargetXPath if that has already run.
            this.TargetXPath = honCheck.CheckRuleInfoDto.TargetXPath;
            this.CreateDate  = honCheck.CheckRuleInfoDto.CreateDate;
            this.UpdateDate = honCheck.CheckRuleInfoDto.UpdateDate;
            // When this record is given to an ErrorInfoDto, only a value equal to true makes that
            // DTO's ReceiptDisabledFlag true.
            this.ReceiptDisabledFlag =honCheck.CheckRuleInfoDto.ReceiptDisabledFlag;

            // A null pre-check yields null here and for PreTargetXPath, replacing the string.Empty
            // defaults, so readers of these two must handle null.
            this.PreCheckFuncClass = preCheck?.CheckRuleInfoDto.CheckFuncClass;
            // Unlike the two strings, the list falls back to a new empty list, so it is never null
            // after this constructor, whether the pre-check is missing or its own list is null.
            this.PreCheckRuleParameterDtoList = preCheck?.CheckRuleInfoDto.CheckRuleParameterDtoList ?? new List<CheckRuleParameterDto>();
            this.PreTargetXPath = preCheck?.CheckRuleInfoDto.TargetXPath;
            #endregion

        }
    }
}
