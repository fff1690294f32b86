/*
 * Binds each MCvCode property to a fixed zero-based CSV field, with CvId first as in the MCv
 * layout. Only the create and update dates are held to the yyyy-MM-dd HH:mm:ss.fff pattern, and
 * all other fields use default conversion.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;
using System;
using System.Linq;

namespace lanvaRen.DB.Mapper
{
    public class MapMCvCode : ClassMap<MCvCode>
    {
        public MapMCvCode()
        {
            Map(m => m.CvId).Index(0);
            Map(m => m.CodeValue).Index(1);
            Map(m => m.KeywordType2).Index(2);
            Map(m => m.DisplayName).Index(3);
            Map(m => m.DisplayNameEn).Index(4);
            Map(m => m.DisplayNameJp).Index(5);
            Map(m => m.CreateUserId).Index(6);
            Map(m => m.CreateFunctionId).Index(7);
            Map(m => m.CreateDate).Index(8).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
            Map(m => m.UpdateUserId).Index(9);
            Map(m => m.UpdateFunctionId).Index(10);
            Map(m => m.UpdateDate).Index(11).TypeConverterOption.Format("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
