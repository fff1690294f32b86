/*
 * Swaps the contents of the check-rule parameter table for the rows of one rules-folder CSV entry,
 * read by column position through MapMCheckRuleParameter. The steps run in a fixed order: parse,
 * delete all rows, then insert each parsed row stamped with FunctionId.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbCheckRuleParameter : ReplaceDbBase
    {
        /// <summary>
        /// FilePath joins the rules folder and the file name with a backslash; FileName is the same
        /// name without the folder.
        /// </summary>
        private string path { get; } = $@"{Define.Zip.RulesPath}\{Define.Zip.CheckRuleParameter}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.CheckRuleParameter}.{Define.Zip.Csv}";
        public ReplaceDbCheckRuleParameter()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }
    
        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var checkRuleParameter = DbInsertList.ReadCsv<MCheckRuleParameter, MapMCheckRuleParameter>(entry);
            var dataAccess = new ReplaceDbCheckRuleParameterDataAccess(dbAccess);
            dataAccess.DeleteAll();
            if (checkRuleParameter.Count == 0)
            {
                return;
            }
            foreach (MCheckRuleParameter parameter in checkRuleParameter)
            {
                parameter.CreateFunctionId = FunctionId;
                dataAccess.Insert(parameter);
            }
        }
    }
}
