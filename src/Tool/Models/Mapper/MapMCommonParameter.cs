/*
 * Maps each CSV row to an MCommonParameter via CsvHelper by fixed zero-based column position, so
 * the file's column order must match these indexes exactly.
 */
using CsvHelper.Configuration;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Models.Mapper
{

    class MapMCommonParameter : ClassMap<MCommonParameter>
    {
        public MapMCommonParameter()
        {
            // Twelve columns, 0 to 11, with the audit fields starting at position 6.
            Map(x => x.CommonParameterId).Index(0);
            Map(x => x.CommonParameterHistoryId).Index(1);
            Map(x => x.Parameter).Index(2);
            Map(x => x.Message).Index(3);
            Map(x => x.EffectiveStartDate).Index(4);
            Map(x => x.EffectiveEndDate).Index(5);
            Map(x => x.CreateUserId).Index(6);
            Map(x => x.CreateFunctionId).Index(7);
            Map(x => x.CreateDate).Index(8);
            Map(x => x.UpdateUserId).Index(9);
            Map(x => x.UpdateFunctionId).Index(10);
            Map(x => x.UpdateDate).Index(11);

        }
    }
}
