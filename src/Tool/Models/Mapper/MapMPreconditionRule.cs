/*
 * Maps each CSV row to an MPreconditionRule via CsvHelper by fixed zero-based column position
 * instead of by header name.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMPreconditionRule : ClassMap<MPreconditionRule>
    {
        public MapMPreconditionRule()
        {
            // Eleven columns, 0 to 10: the precondition rule id leads, the check rule id follows
            // at 1, and audit fields take 5 to 10.
            Map(x => x.PreconditionRuleId).Index(0);
            Map(x => x.CheckRuleId).Index(1);
            Map(x => x.CheckFunctionId).Index(2);
            Map(x => x.VerificationTarget).Index(3);
            Map(x => x.PreCheckFunctionId).Index(4);
            Map(x => x.CreateUserId).Index(5);
            Map(x => x.CreateFunctionId).Index(6);
            Map(x => x.CreateDate).Index(7);
            Map(x => x.UpdateUserId).Index(8);
            Map(x => x.UpdateFunctionId).Index(9);
            Map(x => x.UpdateDate).Index(10);
        }
    }
}
