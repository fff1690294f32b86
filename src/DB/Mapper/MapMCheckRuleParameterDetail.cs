/*
 * Maps check rule parameter detail rows onto MCheckRuleParameterDetail by zero-based position,
 * fourteen columns from 0 to 13. Only the two audit timestamps need an explicit text format.
 */
using CsvHelper.Configuration;
using System;
using System.Linq;

using lanvaRen.DB.Model;

namespace lanvaRen.DB.Mapper
{
    /// <summary>
    /// チェックルールパラメータ詳細テーブルのマップを表します。
    /// </summary>
    public class MapMCheckRuleParameterDetail : ClassMap<MCheckRuleParameterDetail>
    {
        /// <summary>
        /// <see cref="MapMCheckRuleParameterDetail"/> クラスのインスタンスを初期化します。
        /// </summary>
        public MapMCheckRuleParameterDetail() : base()
        {
            Map(x => x.CheckRuleId).Index(0);
            Map(x => x.CheckRuleParameterSequence).Index(1);
            Map(x => x.ParameterType).Index(2);
            Map(x => x.ParameterDescription).Index(3);
            Map(x => x.OperatableFlag).Index(4);
            Map(x => x.CheckFlag).Index(5);
            Map(x => x.DisplaySequence).Index(6);
            // Column 7 fills CommonParameterId, the same property that the common parameter maps
            // place first, at index 0. A detail row therefore carries the value that identifies a
            // common parameter row.
            Map(x => x.CommonParameterId).Index(7);
            Map(x => x.CreateUserId).Index(8);
            Map(x => x.CreateFunctionId).Index(9);
            Map(x => x.CreateDate).Index(10).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
            Map(x => x.UpdateUserId).Index(11);
            Map(x => x.UpdateFunctionId).Index(12);
            Map(x => x.UpdateDate).Index(13).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
