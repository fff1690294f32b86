/*
 * Checks that each application reference in the most recent submission unit whose reason codes
 * match the two rule parameters points to an application whose status in the database is "03"
 * (accepted). The rule refuses to run when outer-AP checks are switched off, and it throws when
 * its parameters are missing or empty. Matching references are collected from the XML collection
 * and each referenced ID is looked up through ApplicationReferenceStatusDataAccess. Every failing
 * ID adds one formatted message to the error info that CreateErrorInfo builds.
 */
using lanvaRen.Validator.ValidateControl.Checker;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.Control.DataAccess;
using System.Linq;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Data;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
	/// クラス名:ARReferenceValidityApproved
	/// クラス概要:申請の引用の有効性確認（承認済み）
	///            「パラメータ１」「パラメータ２」に一致する引用理由コードを持つ申請の引用について、
	///            引用先の申請IDに該当する申請情報が以下の条件であることを確認する。
	/// 　　　　　　申請ステータス「03:受理」
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class ARReferenceValidityApproved : AbstractCheckRuleBase
    {
        #region メソッド
        private static readonly string msgId = "C_MSG063";

        // 申請ステータス：03受理
        private static readonly string statusAccepted = "03";

        /// <summary>
		/// メッソド名:Validate
		/// メッソド概要:エラー情報DTO作成前の前処理
		/// 作成者:
		/// 作成日:2020/11/25
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
		/// </summary>
		/// 
		/// <returns>エラー情報</returns>
        public override ErrorInfoDto Validate()
        {
            bool isSuccess = true;
            var messages = new List<string>();

            #region チェック
            //外部APチェック呼び出し可否不正チェック
            if (this.DoOuterAPCheck == CheckDefine.DoNotOuterAp)
            {
                // Running with outer-AP checks disabled throws instead of returning a result, so
                // this rule must only be included when DoOuterAPCheck allows it; the check below
                // depends on a database lookup.
                throw new ValidationException(ValidationException.ExceptionType.Others, "検証ツールで呼び出されました。");
            }

            //####################################################
            // パラメータチェック
            //####################################################
            //パラメータ判定：[R]
            if (!(this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1)
            || this.CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // At least two parameters are required and none may be null or empty; a null list
                // makes the Count test false and also throws. Only the first two are used below,
                // as the arguments to StringMatch.GetPerfectOrPartialMatch.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            //####################################################
            // チェック
            // ⇒「パラメータ１」に完全一致/前方一致する申請種別コードを含む要素を取得
            var refList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationReferenceList
                                .Where(row => row.ApplicationReferenceReasonList
                                .Any(x => StringMatch.GetPerfectOrPartialMatch(x.ReasonCode.DataValue, this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)))
                                .ToList();

            var applicationReferenceStatusDataAccess = new ApplicationReferenceStatusDataAccess(this.DbAccess);

            // refList comes from the last entry of SubmissionUnitXmlDtoList (Last() throws if that
            // list is empty), and a reference is kept when any of its reason codes matches. With
            // no matching reference the loop is skipped and the rule succeeds with no messages.
            foreach (ApplicationReferenceDto applicationReference in refList)
            {
                DataTable applicationReferenceStatusDt = applicationReferenceStatusDataAccess.SelectShinsaStatus(applicationReference.ReferencedApplicationId.DataValue);

                // Fails when the query returns null or no rows, or when the first row's
                // APPLICATION_STATUS is not "03"; any further rows are ignored. For example, a
                // first row with status "02" adds one message for that referenced ID.
                if (!((applicationReferenceStatusDt?.Rows.Count > 0)
                            && (applicationReferenceStatusDt.Rows[0]["APPLICATION_STATUS"].ToString() == statusAccepted)))
                {
                    isSuccess = false;
                    messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), applicationReference.ReferencedApplicationId.DataValue));
                }
            }


            return this.CreateErrorInfo(isSuccess, messages);
            #endregion
        }
        #endregion
    }
}
