/*
 * Replaces the check-rule parameter detail table with one CSV entry from the rules folder. The
 * entry is parsed with MapMCheckRuleParameterDetail before anything is deleted, so an exception
 * from parsing leaves the table unchanged.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbCheckRuleParameterDetail : ReplaceDbBase
    {
        private string path { get; }  = $@"{Define.Zip.RulesPath}\{Define.Zip.CheckRuleParameterDetail}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.CheckRuleParameterDetail}.{Define.Zip.Csv}";
        public ReplaceDbCheckRuleParameterDetail()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }
    
        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var checkRuleParameterDetail = DbInsertList.ReadCsv<MCheckRuleParameterDetail, MapMCheckRuleParameterDetail>(entry);
            var dataAccess = new ReplaceDbCheckRuleParameterDetailDataAccess(dbAccess);
            // After this call an empty entry returns with the table empty; otherwise every parsed
            // row is inserted in list order with CreateFunctionId set to FunctionId.
            dataAccess.DeleteAll();
            if (checkRuleParameterDetail.Count == 0)
            {
                return;
            }
            foreach (MCheckRuleParameterDetail parameterDetail in checkRuleParameterDetail)
            {
                parameterDetail.CreateFunctionId = FunctionId;
                dataAccess.Insert(parameterDetail);
            }
        }
    }
}
