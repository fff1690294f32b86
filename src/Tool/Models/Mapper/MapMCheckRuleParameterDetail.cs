/*
 * Maps each CSV row to an MCheckRuleParameterDetail via CsvHelper, reading every property from a
 * fixed zero-based column rather than by header name.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMCheckRuleParameterDetail : ClassMap<MCheckRuleParameterDetail>
    {
        public MapMCheckRuleParameterDetail()
        {
            // Rule id and parameter sequence take the first two columns, and all fourteen
            // positions, 0 to 13, must be present in each row.
            Map(x => x.CheckRuleId).Index(0);
            Map(x => x.CheckRuleParameterSequence).Index(1);
            Map(x => x.ParameterType).Index(2);
            Map(x => x.ParameterDescription).Index(3);
            Map(x => x.OperatableFlag).Index(4);
            Map(x => x.CheckFlag).Index(5);
            Map(x => x.DisplaySequence).Index(6);
            Map(x => x.CommonParameterId).Index(7);
            Map(x => x.CreateUserId).Index(8);
            Map(x => x.CreateFunctionId).Index(9);
            Map(x => x.CreateDate).Index(10);
            Map(x => x.UpdateUserId).Index(11);
            Map(x => x.UpdateFunctionId).Index(12);
            Map(x => x.UpdateDate).Index(13);
        }
    }

}
