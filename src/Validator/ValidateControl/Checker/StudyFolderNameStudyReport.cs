 /*
  * Checks that study report documents have a study id somewhere in their path. It selects CoUs of
  * the newest unit whose code matches the configured pattern, whose StudyDataFlg is not set, and
  * that carry a study-id/title keyword whose type oid starts with DAC.OID. It cuts study ids from
  * keyword display names and gathers each CoU's document paths as the study-data rule does. Every
  * path that contains none of those ids is reported as C_MSG059.
  */
 using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DAC = lanvaRen.Common.Constants.CV.IchKeywordDefinitionType;

namespace lanvaRen.Validator.ValidateControl.Checker
{
	/// <summary>
	/// study-report-documents配下のフォルダとパスの一致チェック
	/// </summary>
	public class StudyFolderNameStudyReport : AbstractCheckRuleBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StudyFolderNameStudyReport()
			: base()
		{
		}

		/// <summary>
		/// StudyFolderNameStudyReport を実行する
		/// </summary>
		/// <returns></returns>
		public override ErrorInfoDto Validate()
		{
			// 判定結果
			bool result = true;
			// エラーメッセージリスト
			List<string> detailMsgList = new List<string>();

			// パラメータチェック
			if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2) ||
				CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
			{
				// パラメータが足りない
				throw new ValidationException(
					ValidationException.ExceptionType.ParameterError,
					"パラメータが正しく設定されていません。");
			}

			//パラメータ取得
			string couCodeValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
			string matchFlag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
			// Parameters by position: 0 is the CoU code pattern, 1 its match flag, 2 the
			// display-name separator. At least three are required, all non-empty.
			string keywordSeparator = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;

			// AP情報処理
			DirectoryInfo parantDir = new DirectoryInfo(AppliPath);
			// This is AppliPath's grandparent plus a backslash; message paths are shown relative
			// to it.
			string basePath = parantDir.Parent.Parent.FullName + @"\";    // *-seqのディレクトリの上位のディレクトリが取得される

			//キーワード定義の取得
			List<KeywordDefinitionDto> keywordDefinitionList = new List<KeywordDefinitionDto>();
			keywordDefinitionList.AddRange(XmlCollectionDto.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().SubmissionDto.ApplicationDto.KeywordDefinitionList);
			// Newest-unit definitions come first, then merged-unit ones; duplicates are kept.
			keywordDefinitionList.AddRange(MergedSubmissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList);

			foreach (CoUDto cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().CoUList.Where((cou) => StringMatch.GetPerfectOrPartialMatch(cou.CoUCode.DataValue, couCodeValue, matchFlag)
				&& !cou.StudyDataFlg
				&& CheckStudyIdstudyTitleKeyword(cou, keywordDefinitionList)).ToList())
			{
				// Unlike the study-data rule, an empty id list does not skip the CoU. Every
				// gathered path then fails, and the study id part of the message is empty.
				List<string> targetStudyId = GetKeywordDefinitionDisplayName(cou,keywordDefinitionList, keywordSeparator);
				// Non-empty paths are taken from the latest unit and then from the merged unit.
				List<string> documentPathList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().DocumentList.Where(document => document.DocumentId.DataValue == cou.ReferenceId.DataValue && !string.IsNullOrEmpty(document.DocumentPath.DataValue)).Select(document => document.DocumentPath.DataValue).ToList();
				documentPathList.AddRange(MergedSubmissionUnit.DocumentList.Where(document => document.DocumentId.DataValue == cou.ReferenceId.DataValue && !string.IsNullOrEmpty(document.DocumentPath.DataValue)).Select(document => document.DocumentPath.DataValue).ToList());

				// The rule falls back to database REFERENCE_PATH rows only when both units gave no
				// path and outer access is on.
				if (documentPathList.Count == 0 && DoOuterAPCheck == CheckDefine.DoOuterAp)
				{
					LatestDocumentDataAccess dac = new LatestDocumentDataAccess(DbAccess);
					System.Data.DataTable dt = dac.SelectReferencePathId(cou.ReferenceId.DataValue);
					for (int i = 0; i < dt?.Rows.Count; i++)
					{
						documentPathList.Add(dt.Rows[i]["REFERENCE_PATH"].ToString());
					}
				}

				// 文書パスにキーワードの値が含まれているフォルダが無い
				foreach (string targetDocument in documentPathList.Where(targetDocument => (documentPathList.Count > 0) && !(targetStudyId.Any(row => targetDocument.Contains(row)))))
				{
					// The match is a plain case-sensitive substring test anywhere in the path;
					// e.g. id T0000123-ho-01 matches m5/x/T0000123-ho-01/r.pdf. Each failing path
					// adds its own message.
					result = false;
					detailMsgList.Add(string.Format(Resources.C_MSG059, cou.CoUId.DataValue, new FileInfo(AppliPath + @"\" + targetDocument).FullName.Replace(basePath, string.Empty), targetStudyId.FirstOrDefault()));
				}
			}

			// result turns false only when a message was added, so this equals passing on an empty
			// message list.
			return this.CreateErrorInfo(result, detailMsgList);
		}

		/// <summary>
		///　study-identify/study-titleのreferenec-id属性を参照するEXTENSIONのKEYWORDで、値がoidのものがあること。
		/// </summary>
		/// <param name="cou"></param>
		/// <param name="keywordDefinitionList"></param>
		/// <returns></returns>
		private bool CheckStudyIdstudyTitleKeyword(CoUDto cou,List<KeywordDefinitionDto> keywordDefinitionList)
		{
			bool result = false;

			//キーワードのリストをキーワード定義リストから選定して返す
			foreach (var keyword in cou.KeywordList)
			{
				foreach (var KeywordDefinition in keywordDefinitionList)
				{
					// A match requires both the keyword code and its code oid to equal the
					// definition's. A true result from any pair is kept, since the loops never
					// reset it.
					if (keyword.KeywordCode.DataValue == KeywordDefinition.KeywordDefinitionCode.DataValue
						&& keyword.KeywordCodeOid.DataValue == KeywordDefinition.KeywordDefinitionCodeOid.DataValue)
					{
						//study-Identify/StudyTitle
						if (KeywordDefinition.KeywordDefinitionType.DataValue == DAC.Codes.StudyIdStudyTitle)
						{
							//KEYWORD属性(横軸)KeywordDefinition/KeywordDefinitionTypeOid属性（縦軸）値がoidであること
							if (((KeywordDefinition.KeywordDefinitionTypeOid.DataValue ?? "").StartsWith(DAC.OID)))
							{
								result = true;
							}
						}
					}
				}
			}
			return result;

		}

		/// <summary>
		/// キーワード定義の名称を返す
		/// </summary>
		/// <param name="cou"></param>
		/// <param name="keywordDefinitionList"></param>
		/// <returns></returns>
		private List<string> GetKeywordDefinitionDisplayName(CoUDto cou,List<KeywordDefinitionDto> keywordDefinitionList, string separator)
		{
			List<string> result = new List<string>();

			foreach (var keyword in keywordDefinitionList)
			{
				foreach (var cqw in cou.KeywordList)
				{
					if (cqw.KeywordCode.DataValue == keyword.KeywordDefinitionCode.DataValue
						&& cqw.KeywordCodeOid.DataValue == keyword.KeywordDefinitionCodeOid.DataValue)
					{
						if (keyword.KeywordDefinitionType.DataValue == DAC.Codes.StudyIdStudyTitle)
						{
							//値がT0000123-ho-01/国内総括報告書　のうち、/より前の文字列を対象とする(NOF:is-a-xx)。
							int indexNum = (keyword.DisplayName.DataValue ?? "").IndexOf(separator);
							// A display name without the separator contributes nothing. One with
							// it contributes the text before its first occurrence, so
							// ABC-01/title/x with / gives ABC-01.
							if (0 <= indexNum)
							{
								result.Add((keyword.DisplayName.DataValue ?? "").Substring(0, indexNum));
							}
						}
					}
				}
			}

			// Duplicates are possible when a definition appears in both source lists or several
			// CoU keywords match it.
			return result;

		}
	}
}
