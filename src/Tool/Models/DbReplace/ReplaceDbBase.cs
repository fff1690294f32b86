/*
 * Abstract base for table replacers: each subclass sets FilePath, FileName and DbGroup in its
 * constructor and implements UpdateDb for one zip entry.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.Tool.Models.DbReplace
{
    /// <summary>
    /// DB置換基底クラス
    /// </summary>
    public abstract class ReplaceDbBase
    {
        /// <summary>
        /// Get-only, so every subclass stamps the rows it inserts with the same RuleUpdate id.
        /// </summary>
        public string FunctionId { get; } = Define.FunctionId.RuleUpdate;
        public string FilePath = string.Empty;
        public string FileName = string.Empty;
        public int DbGroup;

        public abstract void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess);
    }
}
