/*
 * Binds each MPreconditionRuleParameterDetail property to a fixed zero-based CSV field, leading
 * with the same rule ID and parameter sequence pair as the parameter map. Only the create and
 * update dates use the yyyy-MM-dd HH:mm:ss.fff pattern.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;
using System;
using System.Linq;

namespace lanvaRen.DB.Mapper
{
    public class MapMPreconditionRuleParameterDetail : ClassMap<MPreconditionRuleParameterDetail>
    {
        public MapMPreconditionRuleParameterDetail()
        {
            Map(m => m.PreconditionRuleId).Index(0);
            Map(m => m.PreconditionRuleParameterSequence).Index(1);
            Map(m => m.ParameterType).Index(2);
            Map(m => m.ParameterDescription).Index(3);
            // CheckFlag gets no format option, so CsvHelper converts it with the default converter
            // for its property type.
            Map(m => m.CheckFlag).Index(4);
            Map(m => m.DisplaySequence).Index(5);
            Map(m => m.CommonParameterId).Index(6);
            Map(m => m.CreateUserId).Index(7);
            Map(m => m.CreateFunctionId).Index(8);
            Map(m => m.CreateDate).Index(9).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.UpdateUserId).Index(10);
            Map(m => m.UpdateFunctionId).Index(11);
            Map(m => m.UpdateDate).Index(12).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
