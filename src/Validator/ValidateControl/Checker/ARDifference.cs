 /*
  * Compares the application references of the newest submission unit with those of the unit just
  * before it, and fails with one C_MSG061 message at the first difference. A first edition, or a
  * list with fewer than two units, passes without any comparison. Two references match when their
  * referenced application ids are equal, their reason lists have the same length, and every
  * current reason has a previous reason with the same code and code oid.
  */
 using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
	/// <summary>
	/// application-contextのref-applicationの組み合わせに差分がないこと
	/// </summary>
	public class ARDifference : AbstractCheckRuleBase
	{
		/// <summary>
		/// メッセージID
		/// </summary>
		private static readonly string msgId = "C_MSG061";
		/// <summary>
		/// シーケンス番号の初期値
		/// </summary>
		private static readonly string firstEdition = "1";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ARDifference() : base()
		{
		}

		/// <summary>
		/// ARDifference を実行する
		/// </summary>
		/// <returns></returns>
		public override ErrorInfoDto Validate()
		{
			// 判定結果
			bool result = true;
			// エラーメッセージリスト
			List<string> detailMsgList = new List<string>();

			//現在のバージョンが初版の場合、チェック終了
			if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().SubmissionDto.SequenceNumber.DataValue == firstEdition)
			{
				// The sequence number is compared as text, so only the exact string "1" ends the
				// check here.
				return CreateErrorInfo(result,detailMsgList);
			}
			//前版が無い場合、チェック終了
			if (XmlCollectionDto.SubmissionUnitXmlDtoList.Count() < 2)
			{
				return CreateErrorInfo(result, detailMsgList);
			}

			SubmissionUnitXmlDto now = XmlCollectionDto.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>();                       // 今回版
			// The previous edition is the second-to-last entry, so the list is read in submission
			// order; with 3 units this is index 1.
			SubmissionUnitXmlDto preUnit = XmlCollectionDto.SubmissionUnitXmlDtoList[XmlCollectionDto.SubmissionUnitXmlDtoList.Count() - 2];  // 前回版

			//今回版と前回版でreferenceの数が等しいこと
			if (now.SubmissionDto.ApplicationDto.ApplicationReferenceList.Count != preUnit.SubmissionDto.ApplicationDto.ApplicationReferenceList.Count)
			{
				//今回と前回で、reference数が異なる
				detailMsgList.Add(Resources.ResourceManager.GetString(msgId));
				result = false;
				// A count mismatch returns at once with a single message, so the per-reference
				// comparison below can assume both lists are equally long.
				return CreateErrorInfo(result, detailMsgList);
			}

			//今回版のApplication-contextのrefer-applicationが、前回版のApplication-contextのrefer-applicationと等しい組み合わせ」であること
			//     Applicationの属性は、　ref-application　の属性であり、要素はreference-reasonで、属性にreasonCodeを持つ
			foreach (ApplicationReferenceDto appRef in now.SubmissionDto.ApplicationDto.ApplicationReferenceList)
			{
				bool boolrefApp = false;
				// All previous references are scanned for one that matches, so reference order
				// does not matter; e.g. current [A, B] against previous [B, A] passes.
				foreach (ApplicationReferenceDto preAppRef in preUnit.SubmissionDto.ApplicationDto.ApplicationReferenceList)
				{
					//属性とその数を比較する
					if (appRef.ReferencedApplicationId.DataValue == preAppRef.ReferencedApplicationId.DataValue && appRef.ApplicationReferenceReasonList.Count == preAppRef.ApplicationReferenceReasonList.Count)
					{
						//相違を拾うため要素reference-reasonを属性reasonCodeをつかって前回との比較する
						if (appRef.ApplicationReferenceReasonList.All(t => preAppRef.ApplicationReferenceReasonList.Any(pre => pre.ReasonCode.DataValue == t.ReasonCode.DataValue
							&& pre.ReasonCodeOid.DataValue == t.ReasonCodeOid.DataValue)))
						{
							//差分なし
							boolrefApp = true;
							break;
						}
					}
				}
				if (!boolrefApp)
				{
					result = false;
					detailMsgList.Add(Resources.ResourceManager.GetString(msgId));
					break;
				}
			}

			//エラー情報取得
			return CreateErrorInfo(result, detailMsgList);
		}
	}
}
