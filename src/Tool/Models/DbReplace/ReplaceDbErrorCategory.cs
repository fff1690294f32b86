/*
 * Replaces the error-category table with one rules-folder CSV entry read through
 * MapMErrorCategory. The clear runs before the empty check, so an entry without rows leaves the
 * table empty; otherwise each row is inserted with CreateFunctionId set to FunctionId.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbErrorCategory : ReplaceDbBase
    {
        /// <summary>
        /// These two are public, so callers can read the entry path and name here as well as
        /// through FilePath and FileName.
        /// </summary>
        public string path { get; } = $@"{Define.Zip.RulesPath}\{Define.Zip.ErrorCategory}.{Define.Zip.Csv}";
        public string name { get; } = $"{Define.Zip.ErrorCategory}.{Define.Zip.Csv}";
        public ReplaceDbErrorCategory()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }

        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var errorCategory = DbInsertList.ReadCsv<MErrorCategory, MapMErrorCategory>(entry);
            var dataAccess = new ReplaceDbErrorCategoryDataAccess(dbAccess);
            dataAccess.DeleteAll();
            if (errorCategory.Count == 0)
            {
                return;
            }
            foreach (MErrorCategory error in errorCategory)
            {
                error.CreateFunctionId = FunctionId;
                dataAccess.Insert(error);
            }
        }
    }
}
