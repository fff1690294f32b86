/*
 * Replaces the CouKeywordRelated table with one CSV entry taken from the CvPath folder, parsed
 * through MapMCouKeywordRelated. Unlike the rules-folder replacers, it reports Define.CvGroup as
 * its DbGroup. The update itself follows the same parse, delete-all, insert-each order.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbCouKeywordRelateds : ReplaceDbBase
    {
        private string path { get; } = $@"{Define.Zip.CvPath}\{Define.Zip.CouKeywordRelated}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.CouKeywordRelated}.{Define.Zip.Csv}";
        public ReplaceDbCouKeywordRelateds()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.CvGroup;
        }
    
        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var cvCouKeywordRelateds = DbInsertList.ReadCsv<MCouKeywordRelated, MapMCouKeywordRelated>(entry);
            var dataAccess = new ReplaceDbCouKeywordRelatedsDataAccess(dbAccess);
            // Clears first, so an entry without rows empties the table.
            dataAccess.DeleteAll();
            if (cvCouKeywordRelateds.Count == 0)
            {
                return;
            }
            foreach (MCouKeywordRelated cvCouKeywordRelated in cvCouKeywordRelateds)
            {
                cvCouKeywordRelated.CreateFunctionId = FunctionId;
                dataAccess.Insert(cvCouKeywordRelated);
            }
        }
    }
}
