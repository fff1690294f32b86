/*
 * Counts the nodes matched by each comma-separated XPath of the rule and compares the count with a
 * cardinality, using an operator. The operator and the cardinality both come from rule parameters.
 * CheckMultiplicity applies the operator. Each path that fails adds a message with the count, the
 * operator, the limit, the path and the rule's own message text.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using System.Collections.Generic;
using System.Xml;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class Multiplicity : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG026";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Multiplicity()
        {
        }

        /// <summary>
        /// カーディナリティ参照チェックを実行する
        /// </summary>
        /// <returns>エラー情報格納クラス</returns>
        public override ErrorInfoDto Validate()
        {
            var result = true;
            var msgParameters = new List<string>();

            // At least three non-empty parameters are required, though only the first two are
            // read; this check runs before the empty-path check, so bad parameters throw even when
            // there are no paths.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Exists(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // An empty target XPath makes the rule pass with no messages.
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                return CreateErrorInfo(result, msgParameters);
            }

            var enzanshi = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            // The second parameter is the cardinality, parsed to an int.
            var multiplicity = StringParse.ToIntOrThrowException(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter);
            var paths = CheckRuleInfoDto.TargetXPath.Split(',');
            var ns = new NamespaseManager().GetNamespaceManager(XmlDocument);

            foreach (var path in paths)
            {
                // A path that matches nothing counts as 0, so "=" 0 passes and "≧" 1 fails.
                var count = XmlDocument.SelectNodes(path, ns).Count;
                // The operator is checked only inside CheckMultiplicity, so an unknown operator
                // throws on the first path.
                if (!this.CheckMultiplicity(count, multiplicity, enzanshi))
                {
                    result = false;
                    msgParameters.Add(string.Format(Resources.ResourceManager.GetString(msgId), count, enzanshi, multiplicity, path, CheckRuleInfoDto.Message));
                }
            }

            return CreateErrorInfo(result, msgParameters);
        }

        /// <summary>
        /// ノード数で計算する
        /// </summary>
        /// <param name="count">ノード数</param>
        /// <param name="multiplicity">カーディナリティの値</param>
        /// <param name="enzanshi">演算子</param>
        /// <returns>判定結果</returns>
        private bool CheckMultiplicity(int count, int multiplicity, string enzanshi)
        {
            var result = true;
            // Only "=", "<", ">" and the full-width "≦" and "≧" are accepted; ASCII "<=" or ">="
            // reach the default branch and throw. For example, count 2 with "≦" 3 passes, and
            // count 2 with ">" 2 fails.
            switch (enzanshi)
            {
                case "=":
                    if (count != multiplicity)
                    {
                        result = false;
                    }

                    break;
                case "<":
                    if (count >= multiplicity)
                    {
                        result = false;
                    }

                    break;
                case "≦":
                   if (count > multiplicity)
                    {
                        result = false;
                    }

                    break;
                case "≧":
                   if (count < multiplicity)
                    {
                        result = false;
                    }

                    break;
                case ">":
                   if (count <= multiplicity)
                    {
                        result = false;
                    }

                    break;
                default:
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            return result;
        }
    }
}
