/*
 * Lists the table-replacement handlers for the database import and turns one CSV entry of a zip
 * archive into a typed list. ReadCsv decodes the entry as Shift_JIS and parses it with the ja-JP
 * culture, ignoring the user's regional overrides. It treats the first row as a header and binds
 * columns through the class map M.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using System.Globalization;
using CsvHelper.TypeConversion;
using lanvaRen.Tool.Models.DbReplace;

namespace lanvaRen.Tool.Models
{
    /// <summary>
    /// Dbインポート用のリスト
    /// </summary>
    public class DbInsertList
    {
        /// <summary>
        /// dbインポート対象のリスト
        /// </summary>
        public List<ReplaceDbBase> ReplaceDbs = new List<ReplaceDbBase>()
        {
            new ReplaceDbCheckFunction(),
            new ReplaceDbCheckRule(),
            new ReplaceDbCheckRuleOnOff(),
            new ReplaceDbCheckRuleParameter(),
            new ReplaceDbCheckRuleParameterDetail(),
            new ReplaceDbCommonParameter(),
            new ReplaceDbCommonParameterDetail(),
            new ReplaceDbErrorCategory(),
            // CV用
            new ReplaceDbPreconditionRule(),
            new ReplaceDbPreconditionRuleParameter(),
            new ReplaceDbPreconditionRuleParameterDetail(),
            new ReplaceDbCv(),
            new ReplaceDbCvCode(),
            new ReplaceDbCouKeywordRelateds(),
        };

        /// <summary>
        /// DbインポートのCSVを読み込んでリストに変更する
        /// </summary>
        /// <typeparam name="T">model</typeparam>
        /// <typeparam name="M">ClassMap</typeparam>
        /// <param name="entry">zipエントリ</param>
        /// <returns>インサート用リスト</returns>
        public static List<T> ReadCsv<T, M>(ZipArchiveEntry entry)
            where M : ClassMap<T>
        {
            // Disposing the reader also disposes the entry stream opened here.
            using (var reader = new StreamReader(entry.Open(), System.Text.Encoding.GetEncoding("SHIFT_JIS")))
            using (var csv = new CsvReader(reader, new CultureInfo("ja-JP", false)))
            {
                csv.Configuration.HasHeaderRecord = true;
                // The map is registered before GetRecords, so columns bind through M rather than
                // by property name.
                csv.Configuration.RegisterClassMap<M>();

                // GetRecords is lazy, so the rows are read into a list here, before the using
                // blocks close the stream; returning the enumerable itself would read from a
                // closed reader.
                var insertList = csv.GetRecords<T>()
                    .ToList();

                return insertList;
            }
        }
    }
}
