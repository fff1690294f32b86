/*
 * Replaces the precondition-rule parameter table with the rows of one rules-folder CSV entry.
 * UpdateDb parses through MapMPreconditionRuleParameter, deletes all current rows, and inserts
 * each parsed row after overwriting its CreateFunctionId with FunctionId.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbPreconditionRuleParameter : ReplaceDbBase
    {
        /// <summary>
        /// FilePath is the rules folder, a backslash and the file name; FileName drops the folder.
        /// </summary>
        private string path { get; }  = $@"{Define.Zip.RulesPath}\{Define.Zip.PreconditionRuleParameter}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.PreconditionRuleParameter}.{Define.Zip.Csv}";
        public ReplaceDbPreconditionRuleParameter()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }

        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var preConditionRuleParams = DbInsertList.ReadCsv<MPreconditionRuleParameter, MapMPreconditionRuleParameter>(
                entry);
            var dataAccess = new ReplaceDbPreconditionRuleParameterDataAccess(dbAccess);
            // Happens even when the entry turns out to be empty, leaving the table with no rows.
            dataAccess.DeleteAll();
            if (preConditionRuleParams.Count == 0)
            {
                return;
            }
            foreach (MPreconditionRuleParameter ruleParam in preConditionRuleParams)
            {
                ruleParam.CreateFunctionId = FunctionId;
                dataAccess.Insert(ruleParam);
            }
        }
    }
}
