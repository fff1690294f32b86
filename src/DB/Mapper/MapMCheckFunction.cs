/*
 * Describes to CsvHelper how a check function CSV row lines up with MCheckFunction: eleven
 * columns, matched by zero-based position from 0 to 10, with the two audit timestamps in a fixed
 * text pattern. The map takes effect only once it is registered with a CsvHelper context.
 */
using CsvHelper.Configuration;
using System;
using System.Linq;

using lanvaRen.DB.Model;

namespace lanvaRen.DB.Mapper
{
    /// <summary>
    /// チェック機能テーブルのマップを表します。
    /// </summary>
    public class MapMCheckFunction : ClassMap<MCheckFunction>
    {
        /// <summary>
        /// <see cref="MapMCheckFunction"/> クラスのインスタンスを初期化します。
        /// </summary>
        public MapMCheckFunction() : base()
        {
            Map(x => x.CheckFunctionId).Index(0);
            Map(x => x.Name).Index(1);
            Map(x => x.Category).Index(2);
            Map(x => x.CheckImplementationClass).Index(3);
            Map(x => x.Parameter).Index(4);
            Map(x => x.CreateUserId).Index(5);
            Map(x => x.CreateFunctionId).Index(6);
            // The creation date at 7 and the update date at 10 use a 24-hour clock and three-digit
            // milliseconds.
            Map(x => x.CreateDate).Index(7).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
            Map(x => x.UpdateUserId).Index(8);
            Map(x => x.UpdateFunctionId).Index(9);
            Map(x => x.UpdateDate).Index(10).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
