/*
 * Base for the model rows: it adds CreateDate and UpdateDate, hidden from property grids, and a
 * dump that prints every public property as one name=value line each.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Model の基本クラス
    /// </summary>
    public abstract class ModelBase
    {
        /// <summary>
        /// 作成日時
        /// </summary>
        [Browsable(false)]
        public DateTime? CreateDate { get; set; }
        
        /// <summary>
        /// 更新日時
        /// </summary>
        [Browsable(false)]
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// ModelBaseのプロパティの情報を取得します。
        /// </summary>
        /// <returns>プロパティの情報</returns>
        public virtual string GetPropertyDump()
        {
            var wBuilder = new StringBuilder();
            // GetType returns the runtime subclass, so the dump covers that model's own properties
            // as well as the inherited dates.
            var wProperties = this.GetType().GetProperties();
            foreach (var wProperty in wProperties)
            {
                // A null value formats as an empty string, giving a line such as Status= for an
                // unset property.
                wBuilder.AppendLine(string.Format("{0}={1}",
                    wProperty.Name,
                    wProperty.GetValue(this, null)));
            }
            wBuilder.AppendLine();

            return wBuilder.ToString();
        }
    }
}
