/*
 * Maps each CSV row to an MPreconditionRuleParameter via CsvHelper, binding properties to fixed
 * zero-based columns, so the file's column order, not its header, decides each value.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMPreconditionRuleParameter : ClassMap<MPreconditionRuleParameter>
    {
        public MapMPreconditionRuleParameter()
        {
            // Twelve columns, 0 to 11, and with CsvHelper's defaults a shorter row fails with a
            // missing-field error.
            Map(x => x.PreconditionRuleId).Index(0);
            Map(x => x.PreconditionRuleParameterSequence).Index(1);
            Map(x => x.HistoryId).Index(2);
            Map(x => x.Parameter).Index(3);
            Map(x => x.EffectiveStartDate).Index(4);
            Map(x => x.EffectiveEndDate).Index(5);
            Map(x => x.CreateUserId).Index(6);
            Map(x => x.CreateFunctionId).Index(7);
            Map(x => x.CreateDate).Index(8);
            Map(x => x.UpdateUserId).Index(9);
            Map(x => x.UpdateFunctionId).Index(10);
            Map(x => x.UpdateDate).Index(11);
        }
    }
}
