/*
 * Replaces the precondition-rule table from one rules-folder CSV entry, mapped by
 * MapMPreconditionRule and grouped under Define.RulesGroup. Parsing, DeleteAll and the inserts run
 * in that order, so a parse exception is thrown before any row is removed.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbPreconditionRule : ReplaceDbBase
    {
        private string path { get; } = $@"{Define.Zip.RulesPath}\{Define.Zip.PreconditionRule}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.PreconditionRule}.{Define.Zip.Csv}";
        public ReplaceDbPreconditionRule()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }

        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var preConditionRule = DbInsertList.ReadCsv<MPreconditionRule, MapMPreconditionRule>(entry);
            var dataAccess = new ReplaceDbPreconditionRuleDataAccess(dbAccess);
            dataAccess.DeleteAll();
            if (preConditionRule.Count == 0)
            {
                return;
            }
            foreach (MPreconditionRule rule in preConditionRule)
            {
                // Replaces the id read from the CSV, so every inserted row carries the base
                // FunctionId.
                rule.CreateFunctionId = FunctionId;
                dataAccess.Insert(rule);
            }
        }
    }
}
