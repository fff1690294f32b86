/*
 * CsvHelper class map that binds MCheckFunction properties to CSV columns 0 through 10 by
 * position, so the column order in the file, not the header text, decides which value lands in
 * which property.
 */
using CsvHelper.Configuration;

namespace lanvaRen.Tool.Models.Mapper
{
    /// <summary>
    /// CheckFunctionの変換マスター
    /// </summary>
    internal class MapMCheckFunction : ClassMap<DB.Model.MCheckFunction>
    {
        public MapMCheckFunction()
        {
            Map(x => x.CheckFunctionId).Index(0);
            Map(x => x.Name).Index(1);
            Map(x => x.Category).Index(2);
            Map(x => x.CheckImplementationClass).Index(3);
            Map(x => x.Parameter).Index(4);
            Map(x => x.CreateUserId).Index(5);
            Map(x => x.CreateFunctionId).Index(6);
            Map(x => x.CreateDate).Index(7);
            Map(x => x.UpdateUserId).Index(8);
            Map(x => x.UpdateFunctionId).Index(9);
            Map(x => x.UpdateDate).Index(10);
        }
    }
}
