/*
 * Binds each MPreconditionRuleParameter property to a fixed zero-based CSV field. All four date
 * fields, the effective range and the create and update stamps, use the yyyy-MM-dd HH:mm:ss.fff
 * pattern, so reading and writing keep millisecond precision.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;
using System;
using System.Linq;

namespace lanvaRen.DB.Mapper
{
    public class MapMPreconditionRuleParameter : ClassMap<MPreconditionRuleParameter>
    {
        public MapMPreconditionRuleParameter()
        {
            // PreconditionRuleId and the sequence at index 1 lead the layout, matching the first
            // two fields of the parameter detail map.
            Map(m => m.PreconditionRuleId).Index(0);
            Map(m => m.PreconditionRuleParameterSequence).Index(1);
            Map(m => m.HistoryId).Index(2);
            Map(m => m.Parameter).Index(3);
            Map(m => m.EffectiveStartDate).Index(4).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.EffectiveEndDate).Index(5).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.CreateUserId).Index(6);
            Map(m => m.CreateFunctionId).Index(7);
            Map(m => m.CreateDate).Index(8).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.UpdateUserId).Index(9);
            Map(m => m.UpdateFunctionId).Index(10);
            Map(m => m.UpdateDate).Index(11).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
