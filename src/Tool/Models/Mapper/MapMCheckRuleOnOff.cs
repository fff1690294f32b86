/*
 * Maps each CSV row to an MCheckRuleOnOff through CsvHelper, binding every property to a fixed
 * zero-based column position, so header names play no part in matching.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMCheckRuleOnOff : ClassMap<MCheckRuleOnOff>
    {
        public MapMCheckRuleOnOff()
        {
            // Positions 0 to 12 leave no gaps, so each row needs thirteen fields, and with
            // CsvHelper's defaults a shorter row raises a missing-field error.
            Map(x => x.CheckRuleId).Index(0);
            Map(x => x.CheckRuleSequence).Index(1);
            Map(x => x.NewDrugOnOffFlag).Index(2);
            Map(x => x.GenericDrugOnOffFlag).Index(3);
            Map(x => x.OtherOnOffFlag).Index(4);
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
