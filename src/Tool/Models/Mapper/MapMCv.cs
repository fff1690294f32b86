/*
 * Maps each CSV row to an MCv via CsvHelper, reading all sixteen properties from fixed zero-based
 * columns, so reordering the file's columns changes which value lands in which property.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMCv : ClassMap<MCv>
    {
        public MapMCv()
        {
            Map(x => x.CvId).Index(0);
            Map(x => x.Oid).Index(1);
            Map(x => x.CvCategory).Index(2);
            Map(x => x.CodeSystemName).Index(3);
            Map(x => x.GenericodeVersion).Index(4);
            Map(x => x.Remarks).Index(5);
            Map(x => x.CvType).Index(6);
            Map(x => x.KeywordType1).Index(7);
            Map(x => x.EffectiveStartDate).Index(8);
            Map(x => x.EffectiveEndDate).Index(9);
            // Audit fields take the last six columns, 10 to 15, after the effective date range at
            // 8 and 9.
            Map(x => x.CreateUserId).Index(10);
            Map(x => x.CreateFunctionId).Index(11);
            Map(x => x.CreateDate).Index(12);
            Map(x => x.UpdateUserId).Index(13);
            Map(x => x.UpdateFunctionId).Index(14);
            Map(x => x.UpdateDate).Index(15);
        }
    }
}
