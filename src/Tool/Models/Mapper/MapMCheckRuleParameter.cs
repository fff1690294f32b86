/*
 * CsvHelper class map that reads MCheckRuleParameter from 12 positional columns, 0 through 11, and
 * is the map ReplaceDbCheckRuleParameter uses when parsing its CSV entry.
 */
using CsvHelper.Configuration;

namespace lanvaRen.Tool.Models.Mapper
{
    /// <summary>
    /// CheckRuleParameterの変換マスター
    /// </summary>
    internal class MapMCheckRuleParameter : ClassMap<DB.Model.MCheckRuleParameter>
    {
        public MapMCheckRuleParameter()
        {
            Map(x => x.CheckRuleId).Index(0);
            Map(x => x.Sequence).Index(1);
            Map(x => x.HistoryId).Index(2);
            Map(x => x.Parameter).Index(3);
            Map(x => x.EffectiveStartDate).Index(4);
            Map(x => x.EffectiveEndDate).Index(5);
            Map(x => x.CreateUserId).Index(6);
            // Column 7 is read here, then replaced with the base FunctionId before each insert.
            Map(x => x.CreateFunctionId).Index(7);
            Map(x => x.CreateDate).Index(8);
            Map(x => x.UpdateUserId).Index(9);
            Map(x => x.UpdateFunctionId).Index(10);
            Map(x => x.UpdateDate).Index(11);
        }
    }
}
