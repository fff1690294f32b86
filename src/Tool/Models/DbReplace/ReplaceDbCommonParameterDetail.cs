/*
 * Replaces the common-parameter detail table with the rows of one rules-folder CSV entry mapped by
 * MapMCommonParameterDetail. Parsing comes first, then DeleteAll, then one Insert per row with
 * CreateFunctionId overwritten by FunctionId.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbCommonParameterDetail : ReplaceDbBase
    {
        private string path { get; }  = $@"{Define.Zip.RulesPath}\{Define.Zip.CommonParameterDetail}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.CommonParameterDetail}.{Define.Zip.Csv}";
        public ReplaceDbCommonParameterDetail()
        {
            FilePath = path;
            FileName = name;
            DbGroup = Define.RulesGroup;
        }
    
        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            var cvParamDetails = DbInsertList.ReadCsv<MCommonParameterDetail, MapMCommonParameterDetail>(entry);
            var dataAccess = new ReplaceDbCommonParameterDetailDataAccess(dbAccess);
            dataAccess.DeleteAll();
            // Because DeleteAll has already run, a CSV with no data rows leaves the table empty
            // rather than unchanged.
            if (cvParamDetails.Count == 0)
            {
                return;
            }
            foreach (MCommonParameterDetail cvParamDetail in cvParamDetails)
            {
                cvParamDetail.CreateFunctionId = FunctionId;
                dataAccess.Insert(cvParamDetail);
            }
        }
    }
}
