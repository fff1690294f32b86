/*
 * Refills the Cv table from the Cv CSV in the CvPath folder, marked as Define.CvGroup. UpdateDb
 * reads the entry with MapMCv, deletes every existing row and inserts each parsed row with
 * CreateFunctionId set to the base FunctionId.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbCv : ReplaceDbBase
    {
        private string path { get; } = $@"{Define.Zip.CvPath}\{Define.Zip.Cv}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.Cv}.{Define.Zip.Csv}";
        public ReplaceDbCv()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.CvGroup;
        }
    
        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var cvs = DbInsertList.ReadCsv<MCv, MapMCv>(entry);
            var dataAccess = new ReplaceDbCvDataAccess(dbAccess);
            // Runs before the count check, so an empty entry clears the table.
            dataAccess.DeleteAll();
            if (cvs.Count == 0)
            {
                return;
            }
            foreach (MCv cv in cvs)
            {
                cv.CreateFunctionId = FunctionId;
                dataAccess.Insert(cv);
            }
        }
    }
}
