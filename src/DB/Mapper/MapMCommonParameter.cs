/*
 * Maps common parameter rows onto MCommonParameter by zero-based position, twelve columns from 0
 * to 11. The effective period and the audit timestamps share one fixed pattern with three-digit
 * milliseconds.
 */
using CsvHelper.Configuration;
using System;
using System.Linq;

using lanvaRen.DB.Model;

namespace lanvaRen.DB.Mapper
{
    /// <summary>
    /// 共通パラメータテーブルのマップを表します。
    /// </summary>
    public class MapMCommonParameter :ClassMap<MCommonParameter>
    {
        /// <summary>
        /// <see cref="MapMCommonParameter"/> クラスのインスタンスを初期化します。
        /// </summary>
        public MapMCommonParameter()
        {
            Map(x => x.CommonParameterId).Index(0);
            Map(x => x.CommonParameterHistoryId).Index(1);
            Map(x => x.Parameter).Index(2);
            Map(x => x.Message).Index(3);
            // Reading and writing both use this one pattern. The start and end dates at 4 and 5
            // therefore have the same text shape as the audit dates at 8 and 11.
            Map(x => x.EffectiveStartDate).Index(4).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
            Map(x => x.EffectiveEndDate).Index(5).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
            Map(x => x.CreateUserId).Index(6);
            Map(x => x.CreateFunctionId).Index(7);
            Map(x => x.CreateDate).Index(8).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
            Map(x => x.UpdateUserId).Index(9);
            Map(x => x.UpdateFunctionId).Index(10);
            Map(x => x.UpdateDate).Index(11).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
