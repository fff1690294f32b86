/*
 * Maps each CSV row to an MErrorCategory via CsvHelper, reading every property from a fixed
 * zero-based column, with the same layout as the on/off mapping but error categories where the
 * flags sit.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMErrorCategory : ClassMap<MErrorCategory>
    {
        public MapMErrorCategory()
        {
            // Thirteen columns, 0 to 12, all required in each row.
            Map(x => x.CheckRuleId).Index(0);
            Map(x => x.CheckRuleSequence).Index(1);
            Map(x => x.NewDrugErrorCategory).Index(2);
            Map(x => x.GenericDrugErrorCategory).Index(3);
            Map(x => x.OtherErrorCategory).Index(4);
            Map(x => x.EffectiveStartDate).Index(5);
            Map(x => x.EffectiveEndDate).Index(6);
            Map(x => x.CreateUserId).Index(7);
            Map(x => x.CreateFunctionId).Index(8);
            Map(x => x.CreateDate).Index(9);
            Map(x => x.UpdateUserId).Index(10);
            Map(x => x.UpdateFunctionId).Index(11);
            Map(x => x.UpdateDate).Index(12);
        }
    }
}
