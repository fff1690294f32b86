/*
 * Maps rows of the check rule ON/OFF table onto MCheckRuleOnOff by zero-based position, thirteen
 * columns from 0 to 12. The validity period and the audit dates all use one fixed timestamp
 * pattern.
 */
using CsvHelper.Configuration;
using System;
using System.Linq;

using lanvaRen.DB.Model;

namespace lanvaRen.DB.Mapper
{
    /// <summary>
    /// チェックルールマスターON/OFF管理テーブルのマップを表します。
    /// </summary>
    public class MapMCheckRuleOnOff : ClassMap<MCheckRuleOnOff>
    {
        /// <summary>
        /// <see cref="MapMCheckRuleOnOff"/> クラスのインスタンスを初期化します。
        /// </summary>
        public MapMCheckRuleOnOff() : base()
        {
            Map(x => x.CheckRuleId).Index(0);
            Map(x => x.CheckRuleSequence).Index(1);
            // This column and the one at 3 have header names that differ from their property
            // names. The header text for columns 2 and 3 comes from these strings, while each
            // column's position still comes from Index.
            Map(x => x.NewDrugOnOffFlag).Index(2).Name("DrugOnOffFlag");
            Map(x => x.GenericDrugOnOffFlag).Index(3).Name("RegenerativeOnOffFlag");
            Map(x => x.OtherOnOffFlag).Index(4);
            Map(x => x.EffectiveStartDate).Index(5).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
            Map(x => x.EffectiveEndDate).Index(6).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
            Map(x => x.CreateUserId).Index(7);
            Map(x => x.CreateFunctionId).Index(8);
            Map(x => x.CreateDate).Index(9).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
            Map(x => x.UpdateUserId).Index(10);
            Map(x => x.UpdateFunctionId).Index(11);
            Map(x => x.UpdateDate).Index(12).TypeConverterOption.Format(@"yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
