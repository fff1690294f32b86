/*
 * Maps each CSV row to an MPreconditionRuleParameterDetail via CsvHelper by fixed zero-based
 * column position. The layout follows the check-rule parameter detail mapping but has no
 * operatable-flag column, so every later index sits one lower.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMPreconditionRuleParameterDetail : ClassMap<MPreconditionRuleParameterDetail>
    {
        public MapMPreconditionRuleParameterDetail()
        {
            // Thirteen columns, 0 to 12, each required in every row.
            Map(x => x.PreconditionRuleId).Index(0);
            Map(x => x.PreconditionRuleParameterSequence).Index(1);
            Map(x => x.ParameterType).Index(2);
            Map(x => x.ParameterDescription).Index(3);
            Map(x => x.CheckFlag).Index(4);
            Map(x => x.DisplaySequence).Index(5);
            Map(x => x.CommonParameterId).Index(6);
            Map(x => x.CreateUserId).Index(7);
            Map(x => x.CreateFunctionId).Index(8);
            Map(x => x.CreateDate).Index(9);
            Map(x => x.UpdateUserId).Index(10);
            Map(x => x.UpdateFunctionId).Index(11);
            Map(x => x.UpdateDate).Index(12);
        }
    }
}
