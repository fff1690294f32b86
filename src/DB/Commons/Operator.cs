/*
 * A set of SQL comparison operators, each a shared instance holding the text placed between column
 * and value; Is and Not give IS and IS NOT for NULL tests. No equality is defined, so two
 * instances with the same text still compare unequal.
 */
namespace lanvaRen.DB.Commons
{
    /// <summary>
    /// SQLの比較演算子
    /// </summary>
    public class Operator
    {
        #region OperatorList

        public static readonly Operator Eq = new Operator("=");

        public static readonly Operator Ne = new Operator("!=");

        public static readonly Operator Lt = new Operator("<");

        public static readonly Operator Lte = new Operator("<=");

        public static readonly Operator Gt = new Operator(">");

        public static readonly Operator Gte = new Operator(">=");

        public static readonly Operator Is = new Operator("IS");

        public static readonly Operator Not = new Operator("IS NOT");

        public static readonly Operator Like = new Operator("LIKE");

        #endregion

        public Operator(string sqlString)
        {
            this.SqlString = sqlString;
        }

        public string SqlString { get; }
    }
}
