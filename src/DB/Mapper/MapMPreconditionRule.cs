/*
 * Binds each MPreconditionRule property to a fixed zero-based CSV field, with the rule's
 * identifying and target fields first and the create and update fields last. Only the create and
 * update dates are held to the yyyy-MM-dd HH:mm:ss.fff pattern.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;
using System;
using System.Linq;

namespace lanvaRen.DB.Mapper
{
    public class MapMPreconditionRule : ClassMap<MPreconditionRule>
    {
        public MapMPreconditionRule()
        {
            Map(m => m.PreconditionRuleId).Index(0);
            Map(m => m.CheckRuleId).Index(1);
            Map(m => m.CheckFunctionId).Index(2);
            Map(m => m.VerificationTarget).Index(3);
            Map(m => m.PreCheckFunctionId).Index(4);
            Map(m => m.CreateUserId).Index(5);
            Map(m => m.CreateFunctionId).Index(6);
            Map(m => m.CreateDate).Index(7).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.UpdateUserId).Index(8);
            Map(m => m.UpdateFunctionId).Index(9);
            Map(m => m.UpdateDate).Index(10).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
