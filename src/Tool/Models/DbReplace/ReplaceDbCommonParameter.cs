/*
 * Loads the common-parameter table from a CSV entry in the rules folder, replacing all existing
 * rows. DbGroup marks it as part of Define.RulesGroup, and UpdateDb parses with
 * MapMCommonParameter, clears the table, then inserts each row.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbCommonParameter : ReplaceDbBase
    {
        private string path { get; } = $@"{Define.Zip.RulesPath}\{Define.Zip.CommonParameter}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.CommonParameter}.{Define.Zip.Csv}";
        public ReplaceDbCommonParameter()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }

        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var commonParameters = DbInsertList.ReadCsv<MCommonParameter, MapMCommonParameter>(entry);
            var dataAccess = new ReplaceDbCommonParameterDataAccess(dbAccess);
            dataAccess.DeleteAll();
            if (commonParameters.Count == 0)
            {
                return;
            }
            foreach (MCommonParameter commonParameter in commonParameters)
            {
                // The CSV's own CreateFunctionId is discarded in favour of the base FunctionId.
                commonParameter.CreateFunctionId = FunctionId;
                dataAccess.Insert(commonParameter);
            }
        }
    }
}
