/*
 * Binds CSV columns 0 to 6 to MCommonParameterDetail properties by position through CsvHelper,
 * ignoring header names.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{
    class MapMCommonParameterDetail : ClassMap<MCommonParameterDetail>
    {
        public MapMCommonParameterDetail()
        {
            Map(x => x.CommonParameterId).Index(0);
            Map(x => x.ParameterType).Index(1);
            Map(x => x.ParameterName).Index(2);
            // Four audit columns follow directly at positions 3 to 6, all user or function ids.
            Map(x => x.CreateUserId).Index(3);
            Map(x => x.CreateFunctionId).Index(4);
            Map(x => x.UpdateUserId).Index(5);
            Map(x => x.UpdateFunctionId).Index(6);
        }
    }
}
