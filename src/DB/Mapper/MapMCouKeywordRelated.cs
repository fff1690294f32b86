/*
 * Maps keyword relation rows onto MCouKeywordRelated by zero-based position, ten columns from 0 to
 * 9. The two audit timestamps use a fixed pattern.
 */
using CsvHelper.Configuration;
using System;
using System.Linq;

using lanvaRen.DB.Model;

namespace lanvaRen.DB.Mapper
{
    /// <summary>
    /// キーワードテーブルのマップを表します。
    /// </summary>
    public class MapMCouKeywordRelated : ClassMap<MCouKeywordRelated>
    {
        /// <summary>
        /// <see cref="MapMCouKeywordRelated"/> クラスのインスタンスを初期化します。
        /// </summary>
        public MapMCouKeywordRelated() : base()
        {
            Map(x => x.CvId).Index(0);
            Map(x => x.CouCdCodeValue).Index(1);
            Map(x => x.RelatedKeywordType).Index(2);
            Map(x => x.Optionality).Index(3);
            Map(x => x.CreateUserId).Index(4);
            Map(x => x.CreateFunctionId).Index(5);
            // The pattern is a four-digit year, a two-digit month and day, a 24-hour time and
            // three-digit milliseconds. Text in any other shape at 6 or 9 does not match it.
            Map(x => x.CreateDate).Index(6).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
            Map(x => x.UpdateUserId).Index(7);
            Map(x => x.UpdateFunctionId).Index(8);
            Map(x => x.UpdateDate).Index(9).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
