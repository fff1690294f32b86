/*
 * Binds each MErrorCategory property to a fixed zero-based CSV field. The effective end, create
 * and update dates use the yyyy-MM-dd HH:mm:ss.fff pattern.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;
using System;
using System.Linq;

namespace lanvaRen.DB.Mapper
{
    public class MapMErrorCategory : ClassMap<MErrorCategory>
    {
        public MapMErrorCategory()
        {
            Map(m => m.CheckRuleId).Index(0);
            Map(m => m.CheckRuleSequence).Index(1);
            // The header text for the two category fields is DrugErrorCategory and
            // RegenerativeErrorCategory rather than the property names, so a file with headers
            // must use these names.
            Map(m => m.NewDrugErrorCategory).Index(2).Name("DrugErrorCategory");
            Map(m => m.GenericDrugErrorCategory).Index(3).Name("RegenerativeErrorCategory");
            Map(m => m.OtherErrorCategory).Index(4);
            Map(m => m.EffectiveStartDate).Index(5);
            Map(m => m.EffectiveEndDate).Index(6).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.CreateUserId).Index(7);
            Map(m => m.CreateFunctionId).Index(8);
            Map(m => m.CreateDate).Index(9).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.UpdateUserId).Index(10);
            Map(m => m.UpdateFunctionId).Index(11);
            Map(m => m.UpdateDate).Index(12).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
