/*
 * Binds each MCv property to a fixed zero-based CSV field position, so a file's column order must
 * match these indexes. The effective start and end dates and the create and update dates are read
 * and written with the pattern yyyy-MM-dd HH:mm:ss.fff, so text without the three millisecond
 * digits fails to convert.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;
using System;
using System.Linq;

namespace lanvaRen.DB.Mapper
{
    public class MapMCv : ClassMap<MCv>
    {
        public MapMCv()
        {
            Map(m => m.CvId).Index(0);
            Map(m => m.Oid).Index(1);
            Map(m => m.CvCategory).Index(2);
            Map(m => m.CodeSystemName).Index(3);
            Map(m => m.GenericodeVersion).Index(4);
            Map(m => m.Remarks).Index(5);
            Map(m => m.CvType).Index(6);
            Map(m => m.KeywordType1).Index(7);
            Map(m => m.EffectiveStartDate).Index(8).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.EffectiveEndDate).Index(9).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.CreateUserId).Index(10);
            Map(m => m.CreateFunctionId).Index(11);
            Map(m => m.CreateDate).Index(12).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.UpdateUserId).Index(13);
            Map(m => m.UpdateFunctionId).Index(14);
            Map(m => m.UpdateDate).Index(15).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
