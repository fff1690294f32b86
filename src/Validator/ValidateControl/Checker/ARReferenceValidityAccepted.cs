 /*
  * Checks against the database that every application referenced by the newest submission unit has
  * an examination status in the accepted list. It refuses to run when outer access is turned off.
  * Otherwise it reports one C_MSG062 message per failing reference, formatted with that
  * reference's id.
  */
 using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
	/// <summary>
	/// application-contextの各ref-application属性が受付審査完了されていることを確認する。
	/// </summary>
	public class ARReferenceValidityAccepted : AbstractCheckRuleBase
	{
		/// <summary>
		/// メッセージID
		/// </summary>
		private static readonly string msgId = "C_MSG062";
		/// <summary>
		/// 受付審査が完了しているステータス
		/// </summary>
		private static readonly string acceptedExaminationStatus = "01,02,03,04,05";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ARReferenceValidityAccepted() : base()
		{
		}

		/// <summary>
		/// ARReferenceValidityAccepted を実行する
		/// </summary>
		/// <returns></returns>
		public override ErrorInfoDto Validate()
		{
			// 判定結果
			bool result = true;
			// エラーメッセージリスト
			List<string> detailMsgList = new List<string>();

			// This throws rather than passing, so the rule cannot succeed in a run where
			// DoOuterAPCheck equals DoNotOuterAp.
			if (CheckDefine.DoNotOuterAp == DoOuterAPCheck)
			{
				//検証ツールで呼び出されたバリデーションルールの場合は終了
				throw new ValidationException(
					ValidationException.ExceptionType.Others,
					"検証ツールで呼び出されました。");
			}

			// One data access object built on DbAccess serves every lookup in the loop below. A
			// lookup that returns a null table or no rows counts as not accepted, because the
			// nullable row-count comparison is then false. Only the first row's APPLICATION_STATUS
			// is tested.
			lanvaRen.Validator.Control.DataAccess.ApplicationReferenceStatusDataAccess accessAR = new ApplicationReferenceStatusDataAccess(DbAccess);

			// There is no early exit: each reference is checked, so several messages can be
			// produced. References whose id value is null are skipped, not reported.
			foreach (ApplicationReferenceDto appRef in XmlCollectionDto.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().SubmissionDto.ApplicationDto.ApplicationReferenceList)
			{
				//参照しているAPPLICATION毎にチェック
				if (appRef.ReferencedApplicationId.DataValue != null)
				{
					// 参照しているapplicationの受付審査状態を取得
					System.Data.DataTable dt = accessAR.SelectShinsaStatus(appRef.ReferencedApplicationId.DataValue);
					// 対象applicationが未受付のため、事前にチェックをする
					if (0 < dt?.Rows.Count && StringMatch.GetPerfectOrPartialMatch(dt.Rows[0]["APPLICATION_STATUS"].ToString(), acceptedExaminationStatus, "Yes"))
					{
						//OKの場合は何もしない
					}
					else
					{
						//NGの場合はエラーとする
						result = false;
						//システムエラーを格納
						detailMsgList.Add(string.Format(Resources.ResourceManager.GetString(msgId),appRef.ReferencedApplicationId.DataValue));
					}
				}
			}

			//エラー情報取得
			return this.CreateErrorInfo(result, detailMsgList);
		}
	}
}
