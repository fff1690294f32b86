/*
 * Parses one submission-unit XML file through SubmissionUnitXmlParser and keeps the resulting
 * model and XmlDocument for later reads. ParseXml must be called before either property holds
 * anything.
 */
using System;
using System.Reflection;
using System.Xml;
using lanvaRen.Validator.XmlControl;
using lanvaRen.Validator.XmlControl.Config;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser;
using log4net.Core;
using log4net;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller
{
    /// <summary>
    /// XMLパースコントローラ
    /// </summary>
    public class XMLParser
    {
        /// <summary>
        /// ロガー
        /// </summary>
        ///
        private ILog Logger { get; }

        /// <summary>
        /// このxmlファイルをパースした結果
        /// </summary>
        public SubmissionUnitXmlDto ModelList { get; private set; }

        /// <summary>
        /// このxmlファイルをパースした結果
        /// </summary>
        public XmlDocument XmlDocument { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XMLParser(ILog logger = null)
        {
            this.Logger = logger;
        }

        /// <summary>
        /// 指定したxmlファイルをパースし、ドメインモデルを生成する
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="config"></param>
        /// <returns>0：成功　1：異常</returns>
        public int ParseXml(string xmlPath, XPathConfig config = null)
        {
            try
            {
                Logger?.InfoFormat("{0} start.", MethodBase.GetCurrentMethod().Name);

                // A missing config falls back to a default XPathConfig.
                var parser = new Parser.SubmissionUnitXmlParser(config ?? new XPathConfig(), this.Logger);

                var result = parser.Parse(xmlPath);

                // The properties are replaced only after Parse returns. If Parse throws, they keep
                // the values from an earlier call.
                this.ModelList = parser.ParseResult;
                this.XmlDocument = parser.ParseXmlInstance;

                Logger?.Info("model parse end.");
                return result;
            }
            catch (Exception e)
            {
                // 通常異常(構成上は、configファイル記述異常、xml構造、書込不可など）
                Logger?.Error(e.Message);
                // Any exception is logged and reported as 1, the documented failure code. On
                // success, the parser's own result code is returned unchanged.
                return 1;
            }
        }

    }
}
