/*
 * Validates the loaded XML document against the schema named by parameter 0. Any exception from
 * loading the schema or from validating the document becomes a single failure message carrying
 * that exception's text.
 */
using System.Xml;
using System.Xml.Schema;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    using System.Collections.Generic;
    using Model;
    using Properties;

    public class XmlParse : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG019";

        public XmlParse()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool result = true;

            List<string> generateErrorMessageList = new List<string>();

            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            string targetSchema = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            if (string.IsNullOrEmpty(targetSchema))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            try
            {
                XmlSchemaSet schemas = new XmlSchemaSet();
                // A null target namespace makes the schema set use the namespace declared in the
                // schema file itself.
                schemas.Add(null, targetSchema);
                // Validation runs on a clone, so the schemas added here do not attach to the
                // document that other rules read.
                XmlDocument checkXml = (XmlDocument)XmlDocument.Clone();
                checkXml.Schemas.Add(schemas);
                // With a null handler the first validation error is thrown as an exception, so at
                // most one problem is reported.
                checkXml.Validate(null);
            }
            catch (System.Exception ex)
            {
                result = false;
                generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId), ex.Message));
            }

            return CreateErrorInfo(result, generateErrorMessageList);
        }
    }
}
