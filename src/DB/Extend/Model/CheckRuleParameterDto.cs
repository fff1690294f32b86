using lanvaRen.DB.Model;

namespace lanvaRen.DB.Extend.Model
{
    /// <summary>
    /// One positional argument of a check rule. ParameterNo gives its place in the argument list.
    /// </summary>
    public class CheckRuleParameterDto : ModelBase
    {

        /// <summary>
        /// 引数
        /// "Parameter"
        /// </summary>
        public string Parameter { get; set; }

        /// <summary>
        /// 引数の順番
        /// "ParameterNo"
        /// </summary>
        public int ParameterNo { get; set; }
    }
}
