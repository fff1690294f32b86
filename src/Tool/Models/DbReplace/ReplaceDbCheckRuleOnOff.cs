/*
 * Clears the check-rule on/off table and refills it from one CSV entry under the rules folder,
 * parsed with MapMCheckRuleOnOff. FilePath and FileName identify which entry the caller should
 * hand in, and DbGroup marks it as part of Define.RulesGroup.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbCheckRuleOnOff : ReplaceDbBase
    {
        private string path { get; } = $@"{Define.Zip.RulesPath}\{Define.Zip.CheckRuleOnOff}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.CheckRuleOnOff}.{Define.Zip.Csv}";
        public ReplaceDbCheckRuleOnOff()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }
    
        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var checkRuleOnOffs = DbInsertList.ReadCsv<MCheckRuleOnOff, MapMCheckRuleOnOff>(entry);
            var dataAccess = new ReplaceDbCheckRuleOnOffDataAccess(dbAccess);
            // Runs even for an empty entry, which then leaves the table with no rows.
            dataAccess.DeleteAll();
            if (checkRuleOnOffs.Count == 0)
            {
                return;
            }
            foreach (MCheckRuleOnOff checkRuleOnOff in checkRuleOnOffs)
            {
                // Overwrites whatever CreateFunctionId the CSV held, so each inserted row carries
                // the base RuleUpdate id.
                checkRuleOnOff.CreateFunctionId = FunctionId;
                dataAccess.Insert(checkRuleOnOff);
            }
        }
    }
}
