/*
 * Prepares and runs the rule checks for one submission package. GetVerificationTarget parses
 * submissionunit.xml of every earlier package and of the target one into the XML collection, then
 * merges them into MergeDto. It then lets CheckRuleFactory build CheckList and PreCheckList,
 * rewrites each rule's comma-separated target XPath into concrete indexed paths, and reads
 * StartDate from the database. StartCheck must run afterwards. For one CheckFuncKubun it runs the
 * main rules in SortNo order, lets a non-OK pre-check with the same CheckRuleID stand in for its
 * main rule, and appends every result to the given ValidationResultDto.
 */
using lanvaRen.Common.Constants;
using lanvaRen.Common.Constants.CV;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;

namespace lanvaRen.Validator.ValidateControl.Util
{
    /// <summary>
	/// クラス名:ValidationCommonProcess
	/// クラス概要:検証ツールチェック共通処理
	///            外部(ダウンロードファイル登録)と内部(妥当性確認)で共通している処理を記述
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class ValidationCommonProcess
    {
        /// <summary>名前空間</summary>
        private const string xmlNameSpace = "ns:";

        /// <summary>
        /// プロパティ名:PreCheckList
        /// プロパティ概要:事前ルールリスト
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public List<AbstractCheckRuleBase> PreCheckList { get; set; } = new List<AbstractCheckRuleBase>();

        /// <summary>
        /// プロパティ名:CheckList
        /// プロパティ概要:本ルールリスト
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public List<AbstractCheckRuleBase> CheckList { get; set; } = new List<AbstractCheckRuleBase>();

        /// <summary>
        /// プロパティ名:MergeDto
        /// プロパティ概要:マージ済メタXMLDTO
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public SubmissionUnitXmlDto MergeDto { get; set; } = new SubmissionUnitXmlDto();

        /// <summary>
        /// プロパティ名:StartDate
        /// プロパティ概要:適用基準日
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// プロパティ名:Logger
        /// プロパティ概要:ログ
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        private ILog Logger { get; }

        /// <summary>
        /// プロパティ名:ParentName
        /// プロパティ概要:所有者
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public string ParentName { get; set; } = string.Empty;

        /// <summary>
		/// メソッド名：ValidationCommonProcess
		/// メソッド概要：コンストラクタ
		/// 作成者:
		/// 作成日:2020/11/25
		/// </summary>
		/// <remarks>
		/// 更新日:
		/// 更新者:
		/// 更新内容:
		/// </remarks>
        /// <param name="name">所有者</param>
        /// <param name="logger">ロガー</param>
        public ValidationCommonProcess(string name, ILog logger = null)
        {
            ParentName = name;
            // Logger may stay null; every log call in this class goes through ?. so logging is
            // then simply skipped.
            Logger = logger;
        }

        /// <summary>
		/// メソッド名：GetVerificationTarget
		/// メソッド概要：検証対象の取得
		/// 作成者:
		/// 作成日:2020/11/25
		/// </summary>
		/// <remarks>
		/// 更新日:
		/// 更新者:
		/// 更新内容:
		/// </remarks>
        /// <param name="ectdNumber">申請番号</param>
        /// <param name="originalPackegeRootPath">オリジナルパッケージのルートパス</param>
        /// <param name="submissionSerialNumber">提出回数</param>
        /// <param name="applicationRootPath">対象の提出パッケージのルートパス</param>
        /// <param name="validationBaseDate">検証基準日</param>
        /// <param name="dbConnector">DBコネクタ</param>
        /// <param name="doOuterAPCheck">外部AP検証可否</param>
        /// <param name="businessType">業務種別</param>
        /// <param name="XmlCollection">XMLコレクション</param>
        /// <param name="XmlInstance">XMLドキュメント クラス</param>
        /// <param name="isPdfAnnotationCheck">PDF注釈チェック可否</param>
        public void GetVerificationTarget(string ectdNumber, string originalPackegeRootPath, int submissionSerialNumber, string applicationRootPath, DateTime validationBaseDate, DBAccess dbConnector,bool doOuterAPCheck,string businessType, XmlCollectionDto XmlCollection, XmlDocument XmlInstance,bool isPdfAnnotationCheck)
        {
            // Any exception is logged and rethrown with throw; so the caller sees the original
            // exception and stack trace.
            try
            {
                //####################################################
                // 下層階層：1
                //####################################################
                Logger?.Info("検証対象の取得");

                //オリジナルパッケージパスリスト取得
                List<string> originalPackagePathList = GetOriginalPackagePathList(originalPackegeRootPath, submissionSerialNumber);
                //パッケージパスリストに対象パスを代入
                originalPackagePathList.Add(applicationRootPath);

                //####################################################
                // 下層階層：2
                // Xmlコレクション及びXmlDocumentを取得
                //####################################################
                Logger?.Info("XMLコレクションDTOパース処理");
                // ParseExec assigns through ref, so this method's local XmlInstance is replaced by
                // the document of the last parsed package, which is the target one, and that
                // document is what the factory receives below. The caller's own variable is not
                // changed, because XmlInstance is a by-value parameter of this method.
                ParseExec(originalPackagePathList, XmlCollection, ref XmlInstance);
                //####################################################
                // 下層階層：3
                // 2-1.分類情報より、申請種別・申請パッケージ種別の判定
                // 2-2.該当する審査種別、申請パッケージ種別をシステムパラメータから取得(オリジナルパッケージパスリスト)
                #region eCTDv4申請パッケージの分類情報の取得
                Logger?.Info("eCTDv4申請パッケージの分類情報の取得");
                // After ParseExec the list has at least one entry, because ParseExec adds one per
                // path and the path list always contains applicationRootPath; the ?. only guards
                // against a null last entry.
                XmlCollection.SubmissionUnitXmlDtoList.Last()?.ECTDSubmissionInfoDto.SetMember(ectdNumber, submissionSerialNumber.ToString(), validationBaseDate.ToShortDateString());
                #endregion
                //####################################################
                // 下層階層：4
                if (XmlCollection.SubmissionUnitXmlDtoList.Count > 0
                        && XmlCollection.SubmissionUnitXmlDtoList.Last() != null
                        || isPdfAnnotationCheck)
                {
                    Logger?.Info("マージ済SubmissionUnitXMLDTO作成");
                    //マージ済SubmissionUnitXMLDTO作成
                    MergeDto = CheckPreparation.MergeSubmissionUnit(XmlCollection, submissionSerialNumber);
                    //####################################################
                    // 下層階層：5
                    Logger?.Info("パース後のメンバを設定");
                    // パース後のメンバを設定
                    CheckPreparation.SetDtoAfterParse(MergeDto, XmlCollection, dbConnector, validationBaseDate, ectdNumber, submissionSerialNumber, doOuterAPCheck, originalPackagePathList, Logger);
                }
                
                //####################################################
                // 下層階層：6
                Logger?.Info("チェックルール情報を取得し、チェックルールDTOリストを作成する");

                // Built again without appending applicationRootPath, so the factory receives only
                // the earlier packages' paths, while originalPackagePathList above also ended with
                // the target package.
                List<string> originalPackagePaths = GetOriginalPackagePathList(originalPackegeRootPath, submissionSerialNumber);
                // Path for the current serial number under the original root; for example, root
                // "D:\orig\1" with serial 3 gives "D:\orig\3".
                string originalPackagePath = GetOriginalPackagePath(originalPackegeRootPath, submissionSerialNumber);
                CheckRuleFactory factory = new CheckRuleFactory(applicationRootPath, originalPackagePaths, originalPackagePath, XmlCollection, submissionSerialNumber, ectdNumber, XmlInstance,dbConnector,doOuterAPCheck, Logger);
                string receptionType = CheckPreparation.JudgeReceptionType(XmlCollection, submissionSerialNumber);
                string ectdType = CheckPreparation.JudgeEctdType(XmlCollection.SubmissionUnitXmlDtoList.Last()?.CategoryEvent2Code.DataValue);
                // Falls back to JpSubmissionUnit.Codes.JpCtd when the last entry or its code value
                // is null.
                string submissionUnit = XmlCollection.SubmissionUnitXmlDtoList.Last()?.SubmissionUnitCode.DataValue ?? JpSubmissionUnit.Codes.JpCtd;
                
                // 本ルールリスト
                Logger?.Info("本チェック作成");
                // Main rules are created first because PreCreate takes CheckList as input.
                CheckList = factory.Create(validationBaseDate, receptionType, ectdType, submissionUnit, MergeDto, isPdfAnnotationCheck, businessType);
                // 事前ルールリスト
                Logger?.Info("事前作成");
                PreCheckList = factory.PreCreate(CheckList, validationBaseDate, receptionType, ectdType, submissionUnit, MergeDto, isPdfAnnotationCheck, businessType);
                //####################################################
                // 下層階層：7
                // チェックルール編集見直し対象のリセット
                Logger?.Info("チェックルール検証対象の再構成");
                // Runs after both lists exist because it rewrites TargetXPath on the rule DTOs
                // that the factory created; rules without a target XPath are left as they are.
                ResetRule(CheckList);
                ResetRule(PreCheckList);

                //####################################################
                // 下層階層：8
                Logger?.Info("適用基準日を取得");
                CheckRuleDataAccess checkRuleDataAccess = new CheckRuleDataAccess(dbConnector);
                // The reference date depends on the same reception type, eCTD type and submission
                // unit that were used to choose the rules.
                StartDate = checkRuleDataAccess.SelectReferenceDate(validationBaseDate, receptionType, ectdType, submissionUnit, doOuterAPCheck, businessType);
            }
            catch (Exception ex)
            {
                Logger?.Error("異常発生しました。", ex);
                throw;
            }
        }
        #region パス取得
        /// <summary>
        /// メソッド名：GetOriginalPackagePathList
        /// メソッド概要：オリジナルパッケージパスリスト取得
        /// 作成者:
        /// 作成日:2020/11/25
        /// </summary>
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        /// <param name="originalPath">オリジナルパス</param>
        /// <param name="submissionSerialNumber">提出回数</param>
        /// <returns>オリジナルパッケージパスリスト</returns>
        private List<string> GetOriginalPackagePathList(string originalPath, int submissionSerialNumber)
        {
            //アプリケーションパスリストオブジェクト化
            List<string> pathList = new List<string>();
            // Serial numbers run from 1 up to but excluding the current one; for example,
            // submissionSerialNumber 3 gives the paths for 1 and 2, and a value of 1 or less gives
            // an empty list.
            for (int i = 1; i < submissionSerialNumber; i++)
            {
                //アプリケーションパスリストに追加
                pathList.Add(GetOriginalPackagePath(originalPath, i));
            }
            return pathList;
        }

        /// <summary>
        /// メソッド名：GetOriginalPackagePath
        /// メソッド概要：オリジナルパッケージパス取得
        /// 作成者:
        /// 作成日:2020/11/25
        /// </summary>
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        /// <param name="originalPath">オリジナルパス</param>
        /// <param name="submissionSerialNumber">提出回数</param>
        /// <returns>オリジナルパッケージパス</returns>
        private string GetOriginalPackagePath(string originalPath, int submissionSerialNumber)
        {
            // Keeps everything up to and including the last backslash and appends the number, so
            // "C:\pkg\5" with 2 gives "C:\pkg\2". Without any backslash, LastIndexOf returns -1
            // and the result is just the number.
            return (originalPath.Substring(0, originalPath.LastIndexOf("\\") + 1) + submissionSerialNumber);
        }
        #endregion
        /// <summary>
        /// メソッド名：ParseExec
        /// メソッド概要：パース実行
        /// 作成者:
        /// 作成日:2020/11/25
        /// </summary>
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        /// <param name="packagePath">パッケージパスリスト</param>
        /// <param name="xmlCollection">XMLコレクションDTOのモデルリスト</param>
        /// <param name="xmlDocument">XMLドキュメント クラス</param>
        private void ParseExec(List<string> packagePath, XmlCollectionDto xmlCollection,ref XmlDocument xmlDocument)
        {
            // Each path adds exactly one entry, so the entries stay in the same order as the paths
            // and a failed parse does not shift later positions.
            foreach (string path in packagePath)
            {

                XMLParser _pt = new XMLParser(Logger);

                //パース処理実施
                if (_pt.ParseXml(System.IO.Path.Combine(path, "submissionunit.xml")) == 0)
                {
                    // A return value of 0 is treated as success, and the parsed model is stored.
                    xmlCollection.SubmissionUnitXmlDtoList.Add(_pt.ModelList);
                }
                else
                {
                    // On failure a placeholder marked IsDummy is added, so the package still
                    // occupies its position in the list.
                    xmlCollection.SubmissionUnitXmlDtoList.Add(
                        new SubmissionUnitXmlDto()
                        {
                            IsDummy = true
                        });
                    Logger?.Error("パース失敗しました。パス:" + path);
                }

                //最終要素ならXMLDocument返却
                if (path == packagePath.Last())
                {
                    // The document of the last path is handed back through ref, even when that
                    // parse did not return 0.
                    xmlDocument = _pt.XmlDocument;
                }
            }
        }
        /// <summary>
        /// メソッド名：StartCheck
        /// メソッド概要：チェック開始
        /// 作成者:
        /// 作成日:2020/11/25
        /// </summary>
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        /// <param name="key">ルールの種別</param>
        /// <param name="validationResult">検証結果</param>
        /// <param name="cancel">キャンセル インスタンス</param>
        /// <returns>継続可否</returns>
        public bool StartCheck(string key, ValidationResultDto validationResult, CancellationToken cancel)
        {
            // Only rules whose CheckFuncKubun equals key are run, ordered by SortNo ascending.
            var rules = CheckList.Where(rule => rule.CheckRuleInfoDto.CheckFuncKubun == key)
                .OrderBy(rule => rule.CheckRuleInfoDto.SortNo);
            foreach (var honRule in rules)
            {
                // 中断要求がある場合は処理中断
                cancel.ThrowIfCancellationRequested();

                // The pre-check is paired by CheckRuleID; SingleOrDefault throws
                // InvalidOperationException if two pre-checks share the ID.
                var preRule = PreCheckList.SingleOrDefault(row => row.CheckRuleInfoDto.CheckRuleID == honRule.CheckRuleInfoDto.CheckRuleID);
                if (preRule != null)
                {
                    var preResult = preRule.StartValidate();
                    // A pre-check result other than OK is recorded in place of the main rule's
                    // result and the main rule is skipped; an OK pre-check adds no entry of its
                    // own.
                    if (preResult.ErrorType != ValidationResult.OK)
                    {
                        validationResult.ErrorInfoList.Add(preResult);
                        continue;
                    }
                }

                // Runs when there is no pre-check or when the pre-check returned OK, and its
                // result is always recorded.
                var result = honRule.StartValidate();
                validationResult.ErrorInfoList.Add(result);

                // An Error result stops the remaining rules of this key and returns false, with
                // that result already recorded; other non-OK types such as NG or Warning let the
                // loop continue.
                if (result.ErrorType == ValidationResult.Error) return false;
            }
            // true means every rule of this key ran without an Error result, including the case
            // where no rule matched key.
            return true;
        }

        #region チェックルール編集

        /// <summary>
        /// メソッド名：ResetRule
        /// メソッド概要：チェックルールリストの検証対象を編集
        /// 作成者:
        /// 作成日:2020/11/25
        /// </summary>
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        /// <param name="rules">チェックルールリスト</param>
        private void ResetRule(List<AbstractCheckRuleBase> rules)
        {
            foreach (var rule in rules.Where(row => !string.IsNullOrEmpty(row.CheckRuleInfoDto.TargetXPath)))
            {
                ResetTargetXPath(rule.CheckRuleInfoDto, rule.XmlDocument);
            }
        }

        /// <summary>
        /// メソッド名：ResetTargetXPath
        /// メソッド概要：対象Xpathの編集
        /// 作成者:
        /// 作成日:2020/11/25
        /// </summary>
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        /// <param name="rule">チェックルール情報DTO</param>
        /// <param name="xml">XMLドキュメント</param>
        private void ResetTargetXPath(CheckRuleInfoDto rule, XmlDocument xml)
        {
            // With a null document the rule keeps its original TargetXPath.
            if (xml != null)
            {
                // The first entry is the XPath that selects nodes. The following entries are
                // element names that get a positional index in the rebuilt path. A last entry of
                // "true" asks for a trailing specific path to be split off.
                List<string> targetPaths = rule.TargetXPath.Split(',').ToList();

                string target = targetPaths[0];
                string specificPath = string.Empty;

                // A single entry has nothing to rewrite, so the rule is left unchanged.
                if (targetPaths.Count < 2) { return; }

                if (targetPaths.Last() == "true")
                {
                    //案内文書="ctdinfo/ns:new_filename_list"+"/ns:filename"

                    int trimIndex = targetPaths[0].IndexOf(targetPaths[1]) < 0 ? targetPaths[0].Length : targetPaths[0].IndexOf(targetPaths[1]) + targetPaths[1].Length;

                    // Worked example: "//ns:item/ns:file,item,true" finds "item" at index 5, so
                    // trimIndex is 9, target becomes "//ns:item" and specificPath becomes
                    // "/ns:file". If the second entry does not occur, trimIndex is the full length
                    // and specificPath is empty.
                    target = targetPaths[0].Substring(0, trimIndex);
                    specificPath = targetPaths[0].Substring(trimIndex);
                }

                //名前空間 
                NamespaseManager nm = new NamespaseManager();

                XmlNamespaceManager _nsMgr = nm.GetNamespaceManager(xml);

                // 形式"%XXX%"のスクリプトをXMLドキュメントから取得する
                var nodes = xml.SelectNodes(target, _nsMgr);

                List<string> editTargetXPaths = new List<string>();

                for (int i = 0; i < nodes.Count; i++)
                {
                    // Each selected node becomes one concrete absolute path; for example, the
                    // second item under root gives "/ns:root/ns:item[2]", because only names
                    // listed after the first entry receive an index.
                    editTargetXPaths.Add(FindXPath(nodes.Item(i), targetPaths.Skip(1).ToList()));
                }
                // 特定パスが存在する場合（１番目の"%XXX%"のスクリプトに含まれていた場合）特定パスを加える
                if (targetPaths.Last() == "true")
                {
                    for (int i = 0; i < editTargetXPaths.Count; i++)
                    {
                        // Continuing the example, "/ns:root/ns:item[2]" becomes
                        // "/ns:root/ns:item[2]/ns:file".
                        editTargetXPaths[i] += specificPath;
                    }
                }

                // The rule's XPath is replaced by the comma-joined concrete paths; when no node
                // matched, it becomes an empty string.
                rule.TargetXPath = string.Join(",", editTargetXPaths);

                if (!string.IsNullOrEmpty(rule.TargetXPath))
                {
                    Logger?.Info(string.Format("funcId:{0} id:{1} target:{2}", rule.CheckFunctionID, rule.CheckRuleID, rule.TargetXPath));
                }
            }
        }
        #endregion
        #region 検索パス作成
        /// <summary>
        /// メソッド名：FindXPath
        /// メソッド概要：対象ノード以下のXPathを取得
        /// 作成者:
        /// 作成日:2020/11/25
        /// </summary>
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        /// <param name="node">XmlNode</param>
        /// <param name="nameList">名前リスト</param>
        /// <returns>結果値</returns>
        private string FindXPath(XmlNode node,List<string> nameList)
        {
            // Builds the path from the node up to the document by inserting each step at the
            // front, so the result reads root first.
            StringBuilder builder = new StringBuilder();
            while (node != null)
            {
                switch (node.NodeType)
                {
                    case XmlNodeType.Attribute:
                        // 属性の場合はXPath形式に加工して属性名を追加して、親ノードへ遷移する
                        builder.Insert(0, "/@" + node.Name);
                        // An attribute has no ParentNode, so the walk continues from its
                        // OwnerElement.
                        node = ((XmlAttribute)node).OwnerElement;
                        break;
                    case XmlNodeType.Element:
                        // 要素の場合はXPath形式に加工して要素名を追加する
                        if (nameList.Contains(node.Name))
                        {
                            int index = FindElementIndex((XmlElement)node);
                            // Every element step gets the "ns:" prefix regardless of the element's
                            // own prefix, matching the ns binding from NamespaseManager. Elements
                            // named in nameList also get their 1-based position among same-named
                            // siblings.
                            builder.Insert(0, string.Format("/{0}{1}[{2}]", xmlNameSpace, node.Name, index));
                        }
                        else
                        {
                            builder.Insert(0, "/" + xmlNameSpace + node.Name);
                        }
                        node = node.ParentNode;
                        break;
                    case XmlNodeType.Document:
                        // ドキュメントなら終了
                        return builder.ToString();
                    default:
                        // Other node types, such as text or comment nodes, cannot be expressed by
                        // this builder and throw.
                        throw new ArgumentException("Only elements and attributes are supported");
                }
            }
            // Reached only when a parent link is null before the document is found, such as for a
            // node not attached to a document.
            throw new ArgumentException("Nodeなし");
        }
        #region インデックス取得
        /// <summary>
        /// メソッド名：FindElementIndex
        /// メソッド概要：要素インデックス取得
        /// 作成者:
        /// 作成日:2020/11/25
        /// </summary>
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        /// <param name="element">struct XmlElementへの参照</param>
        /// <returns>結果値</returns>
        private int FindElementIndex(XmlElement element)
        {
            XmlNode parentNode = element.ParentNode;
            if (parentNode is XmlDocument)
            {
                // ドキュメントならXPathのインデックスは1
                return 1;
            }

            XmlElement parent = (XmlElement)parentNode;
            int index = 1;
            // Counts only element children with the same name, in document order, so the result
            // matches XPath's positional predicate; for example, the third of three item siblings
            // returns 3 even with other elements between them.
            foreach (XmlNode candidate in parent.ChildNodes)
            {
                if (candidate is XmlElement && candidate.Name == element.Name)
                {
                    if (candidate == element)
                    {
                        return index;
                    }
                    index++;
                }
            }
            // Reached only if the element is not found among its parent's children.
            throw new ArgumentException("Elementなし");
        }
        #endregion
        #endregion
    }
}
