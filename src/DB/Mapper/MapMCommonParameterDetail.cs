/*
 * Maps common parameter detail rows onto MCommonParameterDetail by zero-based position, seven
 * columns from 0 to 6.
 */
using CsvHelper.Configuration;
using System;
using System.Linq;

using lanvaRen.DB.Model;

namespace lanvaRen.DB.Mapper
{
    /// <summary>
    /// 共通パラメータ詳細テーブルのマップを表します。
    /// </summary>
    public class MapMCommonParameterDetail : ClassMap<MCommonParameterDetail>
    {
        /// <summary>
        /// <see cref="MapMCommonParameterDetail"/> クラスのインスタンスを初期化します。
        /// </summary>
        public MapMCommonParameterDetail() : base()
        {
            Map(x => x.CommonParameterId).Index(0);
            Map(x => x.ParameterType).Index(1);
            Map(x => x.ParameterName).Index(2);
            // No creation or update date columns are mapped. The audit IDs sit directly at 3 to 6,
            // and the row has no timestamp fields to format.
            Map(x => x.CreateUserId).Index(3);
            Map(x => x.CreateFunctionId).Index(4);
            Map(x => x.UpdateUserId).Index(5);
            Map(x => x.UpdateFunctionId).Index(6);
        }
    }
}
