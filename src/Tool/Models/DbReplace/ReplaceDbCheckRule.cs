/*
 * Replaces the check-rule table with the rows of one CSV entry from the rules folder of the zip.
 * The entry is parsed through MapMCheckRule, the table is emptied, and each row is inserted with
 * CreateFunctionId set to the base FunctionId.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbCheckRule : ReplaceDbBase
    {
        private string path { get; } = $@"{Define.Zip.RulesPath}\{Define.Zip.CheckRule}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.CheckRule}.{Define.Zip.Csv}";
        public ReplaceDbCheckRule()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }
    
        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var checkRules = DbInsertList.ReadCsv<MCheckRule, MapMCheckRule>(entry);
            var dataAccess = new ReplaceDbCheckRuleDataAccess(dbAccess);
            // Clearing happens before the empty check, so an entry with no rows leaves the table
            // empty.
            dataAccess.DeleteAll();
            if (checkRules.Count == 0)
            {
                return;
            }
            foreach (MCheckRule checkRule in checkRules)
            {
                checkRule.CreateFunctionId = FunctionId;
                dataAccess.Insert(checkRule);
            }
        }
    }
}
