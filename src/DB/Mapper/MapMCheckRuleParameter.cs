/*
 * Maps check rule parameter rows onto MCheckRuleParameter by zero-based position, twelve columns
 * from 0 to 11. The effective period and the audit timestamps use one fixed text pattern.
 */
using CsvHelper.Configuration;
using System;
using System.Linq;

using lanvaRen.DB.Model;

namespace lanvaRen.DB.Mapper
{
    /// <summary>
    /// チェックルールパラメータテーブルのマップを表します。
    /// </summary>
    public class MapMCheckRuleParameter : ClassMap<MCheckRuleParameter>
    {
        /// <summary>
        /// <see cref="MapMCheckRuleParameter"/> クラスのインスタンスを初期化します。
        /// </summary>
        public MapMCheckRuleParameter() : base()
        {

            // Positions run from 0 without gaps. Adding a column ahead of the parameter text at 3
            // means renumbering every entry after it, or the later fields receive the wrong
            // values.
            Map(x => x.CheckRuleId).Index(0);
            Map(x => x.Sequence).Index(1);
            Map(x => x.HistoryId).Index(2);
            Map(x => x.Parameter).Index(3);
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
