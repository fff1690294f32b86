using System.Data.Common;

namespace lanvaRen.DB.BaseDAO.DAO
{
    /// <summary>
    /// DAO定数クラス
    /// </summary>
    public class DAOParam
    {
        #region 定数

        /// <summary>
        /// CommandExecuteエラー返却
        /// </summary>
        public const int COMMAND_EXECUTE_ERROR = -1;

        #endregion

        /// <summary>
        /// INSERTモード
        /// </summary>
        public enum INSERT_MODE
        {
            /// <summary>
            /// 行反映数取得
            /// </summary>
            ROW_AFFECTED,
            /// <summary>
            /// 自動採番値取得
            /// </summary>
            RET_IDENTITY,
        }

        /// <summary>
        /// SQLのORDERBYソート順序
        /// </summary>
        public enum ORDERBY_KU
        {
            /// <summary>
            /// 無し
            /// </summary>
            NON,
            /// <summary>
            /// 昇順
            /// </summary>
            ASC,
            /// <summary>
            /// 降順
            /// </summary>
            DESC,
        }
    }
}
