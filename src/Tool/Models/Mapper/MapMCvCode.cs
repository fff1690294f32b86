/*
 * Maps each CSV row to an MCvCode via CsvHelper by fixed zero-based column position, and header
 * names are not consulted.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMCvCode : ClassMap<MCvCode>
    {
        public MapMCvCode()
        {
            // Twelve columns, 0 to 11: CV id and code value first, three display-name variants at
            // 3 to 5, then audit fields.
            Map(x => x.CvId).Index(0);
            Map(x => x.CodeValue).Index(1);
            Map(x => x.KeywordType2).Index(2);
            Map(x => x.DisplayName).Index(3);
            Map(x => x.DisplayNameEn).Index(4);
            Map(x => x.DisplayNameJp).Index(5);
            Map(x => x.CreateUserId).Index(6);
            Map(x => x.CreateFunctionId).Index(7);
            Map(x => x.CreateDate).Index(8);
            Map(x => x.UpdateUserId).Index(9);
            Map(x => x.UpdateFunctionId).Index(10);
            Map(x => x.UpdateDate).Index(11);
        }
    }
}
