/*
 * Maps each CSV row to an MCouKeywordRelated via CsvHelper, reading properties by fixed zero-based
 * column position rather than by header.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMCouKeywordRelated : ClassMap<MCouKeywordRelated>
    {
        public MapMCouKeywordRelated()
        {
            // Ten columns, 0 to 9: CV id and code value first, then type, optionality and audit
            // fields.
            Map(x => x.CvId).Index(0);
            Map(x => x.CouCdCodeValue).Index(1);
            Map(x => x.RelatedKeywordType).Index(2);
            Map(x => x.Optionality).Index(3);
            Map(x => x.CreateUserId).Index(4);
            Map(x => x.CreateFunctionId).Index(5);
            Map(x => x.CreateDate).Index(6);
            Map(x => x.UpdateUserId).Index(7);
            Map(x => x.UpdateFunctionId).Index(8);
            Map(x => x.UpdateDate).Index(9);
        }
    }
}
