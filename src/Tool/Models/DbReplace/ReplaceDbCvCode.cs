/*
 * Replaces the CvCode table from one CSV entry grouped under Define.CvGroup. Rows are parsed with
 * MapMCvCode, the table is cleared, and then each row is inserted stamped with FunctionId.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbCvCode : ReplaceDbBase
    {
        /// <summary>
        /// Both the folder and the file stem come from Define.Zip.CvCode, so FilePath repeats the
        /// same value before and after the backslash.
        /// </summary>
        private string path { get; } = $@"{Define.Zip.CvCode}\{Define.Zip.CvCode}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.CvCode}.{Define.Zip.Csv}";
        public ReplaceDbCvCode()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.CvGroup;
        }

        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var cvCodes = DbInsertList.ReadCsv<MCvCode, MapMCvCode>(entry);
            var dataAccess = new ReplaceDbCvCodeDataAccess(dbAccess);
            dataAccess.DeleteAll();
            if (cvCodes.Count == 0)
            {
                return;
            }
            foreach (MCvCode cv in cvCodes)
            {
                cv.CreateFunctionId = FunctionId;
                dataAccess.Insert(cv);
            }
        }
    }
}
