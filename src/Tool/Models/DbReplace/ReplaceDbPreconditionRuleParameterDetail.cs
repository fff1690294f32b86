/*
 * Replaces the precondition-rule parameter detail table from one CSV entry in the rules folder,
 * grouped under Define.RulesGroup. The entry is fully parsed with
 * MapMPreconditionRuleParameterDetail before the table is cleared, so an exception from parsing
 * propagates with the old rows still present.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbPreconditionRuleParameterDetail : ReplaceDbBase
    {
        private string path { get; } = $@"{Define.Zip.RulesPath}\{Define.Zip.PreconditionRuleParameterDetail}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.PreconditionRuleParameterDetail}.{Define.Zip.Csv}";
        public ReplaceDbPreconditionRuleParameterDetail()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }

        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var preConditionRuleParamDetails = 
                DbInsertList.ReadCsv<MPreconditionRuleParameterDetail, MapMPreconditionRuleParameterDetail>(entry);
            var dataAccess = new ReplaceDbPreconditionRuleParameterDetailDataAccess(dbAccess);
            // From here an empty list returns with the table cleared, and a non-empty one is
            // inserted row by row with CreateFunctionId set to the base FunctionId.
            dataAccess.DeleteAll();
            if (preConditionRuleParamDetails.Count == 0)
            {
                return;
            }
            foreach (MPreconditionRuleParameterDetail ruleParamDetail in preConditionRuleParamDetails)
            {
                ruleParamDetail.CreateFunctionId = FunctionId;
                dataAccess.Insert(ruleParamDetail);
            }
        }
    }
}
