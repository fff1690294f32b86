 /*
  * Checks that study data documents sit in a folder named after their study id. It selects CoUs of
  * the newest unit whose code matches the configured pattern, whose StudyDataFlg is set and that
  * carry a study-id/title keyword. For each, it cuts study ids from keyword display names and
  * gathers document paths from the newest unit, then the merged unit, then the database if both
  * give none. It then compares the path segment after a configured marker with those ids. Each
  * mismatching path adds a C_MSG060 message, and the rule passes only when none was added.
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
	/// study-data-document配下のフォルダとパスの一致チェック
	/// </summary>
	public class StudyFolderNameStudyDataFolder : AbstractCheckRuleBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StudyFolderNameStudyDataFolder()
			: base()
		{
		}

		/// <summary>
		/// StudyFolderNameStudyDataFolder を実行する
		/// </summary>
		/// <returns></returns>
		public override ErrorInfoDto Validate()
		{
			// エラーメッセージリスト
			List<string> detailMsgList = new List<string>();

			// パラメータチェック
			if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 3) ||
				CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
			{
				// パラメータが足りない
				throw new ValidationException(
					ValidationException.ExceptionType.ParameterError,
					"パラメータが正しく設定されていません。");
			}

			//パラメータ取得
			string targetPathSeparate = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
			string parameterKiteiti = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
			string parameterFlg = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;
			// Parameters by position: 0 is the marker before the study folder, 1 the CoU code
			// pattern, 2 its match flag, 3 the separator ending the study id in display names. The
			// check above requires at least four, all non-empty, which also keeps the separator
			// from being an empty string.
			string keywordSeparator = CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter;

			// AP情報処理
			DirectoryInfo parantDir = new DirectoryInfo(AppliPath);
			// Example: AppliPath C:\w\app\0001 gives C:\w\, which is later cut from message paths
			// so they read app\0001\... .
			string basePath = parantDir.Parent.Parent.FullName + @"\";    // *-seqのディレクトリの上位のディレクトリが取得される

			//キーワード定義の取得
			List<KeywordDefinitionDto> keywordDefinitionList = new List<KeywordDefinitionDto>();
			keywordDefinitionList.AddRange(XmlCollectionDto.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().SubmissionDto.ApplicationDto.KeywordDefinitionList);
			// Definitions come from both the newest unit and the merged unit, so a definition
			// present in both appears twice.
			keywordDefinitionList.AddRange(MergedSubmissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList);

			foreach (CoUDto cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().CoUList.Where((cou) => StringMatch.GetPerfectOrPartialMatch(cou.CoUCode.DataValue, parameterKiteiti, parameterFlg)
				&& cou.StudyDataFlg
				&& CheckStudyIdstudyTitleKeyword(cou,keywordDefinitionList)).ToList())
			{
				List<string> targetStudyId = GetKeywordDefinitionDisplayName(cou, keywordDefinitionList, keywordSeparator);
				// A CoU without any usable study id is skipped entirely, so no message is raised
				// for it.
				if (targetStudyId.Count >= 1)
				{
					List<string> documentPathList = new List<string>();
					foreach (DocumentDto document in XmlCollectionDto.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().DocumentList)
					{
						if (document.DocumentId.DataValue == cou.ReferenceId.DataValue && !string.IsNullOrEmpty(document.DocumentPath.DataValue))
						{
							documentPathList.Add(document.DocumentPath.DataValue);
						}
					}
					foreach (DocumentDto document in MergedSubmissionUnit.DocumentList)
					{
						if (document.DocumentId.DataValue == cou.ReferenceId.DataValue && !string.IsNullOrEmpty(document.DocumentPath.DataValue))
						{
							documentPathList.Add(document.DocumentPath.DataValue);
						}
					}

					// The database is queried only when neither unit yielded a path and outer
					// access is enabled.
					if (documentPathList.Count == 0 && DoOuterAPCheck == CheckDefine.DoOuterAp)
					{
						LatestDocumentDataAccess dac = new LatestDocumentDataAccess(DbAccess);
						System.Data.DataTable dt = dac.SelectReferencePathId(cou.ReferenceId.DataValue);
						for (int i = 0; i < dt?.Rows.Count; i++)
						{
							documentPathList.Add(dt.Rows[i]["REFERENCE_PATH"].ToString());
						}
					}

					// 文書パスが作った項目をフォルダとしてもっている
					foreach (string targetDocument in documentPathList)
					{
						string targetPath = string.Empty;

						// 照合対象フォルダの位置を調べる
						int index = targetDocument.IndexOf(targetPathSeparate);   //id-hohou/
						// A path lacking the marker ends the loop for this CoU, so any paths after
						// it are not checked.
						if (index < 0)
						{
							// 未定義の場合は終了
							break;
						}
						//特定期しPath
						targetPath = targetDocument.Substring(index + targetPathSeparate.Length);

						// Split('/')[1] is the segment after the first slash that follows the
						// marker. E.g. marker data and path m5/data/S-01/f.xpt give /S-01/f.xpt,
						// then S-01, which must equal some study id ignoring case.
						if ((documentPathList.Count > 0) && !targetStudyId.Any(row => string.Compare(targetPath.Split('/')[1], row, true) == 0))
						{
							// The message shows the CoU id, the path relative to basePath, and
							// only the first study id even when there are several.
							string strSystemErr = string.Format(Resources.C_MSG060, cou.CoUId.DataValue, new FileInfo(AppliPath + @"\" + targetDocument).FullName.Replace(basePath, string.Empty), targetStudyId.FirstOrDefault());
							detailMsgList.Add(strSystemErr);
						}
					}
				}
			}

			return this.CreateErrorInfo(0 == detailMsgList.Count, detailMsgList);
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
				// Returns true if any keyword of the CoU matches a definition by code and code
				// oid, whose type is study id/title and whose type oid starts with DAC.OID. A null
				// type oid is treated as an empty string. The loops do not stop at the first hit,
				// but the result is the same.
				foreach (var KeywordDefinition in keywordDefinitionList)
				{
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
					// Output follows the order of the definition list. Unlike the filter above, no
					// type oid check is made here. Example: separator / and display name
					// ABC-01/title give ABC-01; a name without the separator adds nothing.
					if (cqw.KeywordCode.DataValue == keyword.KeywordDefinitionCode.DataValue
						&& cqw.KeywordCodeOid.DataValue == keyword.KeywordDefinitionCodeOid.DataValue)
					{
						//study-Identify/StudyTitle
						if (keyword.KeywordDefinitionType.DataValue == DAC.Codes.StudyIdStudyTitle)
						{
							//値がNOF:1362-B/調査の名称　のうち、/より前の文字列を対象とする(NOF:is-a-xx)。
							int indexNum = (keyword.DisplayName.DataValue ?? "").IndexOf(separator);
							if (0 <= indexNum)
							{
								result.Add((keyword.DisplayName.DataValue ?? "").Substring(0, indexNum));
							}
						}
					}
				}
			}

			return result;

		}
	}
}
