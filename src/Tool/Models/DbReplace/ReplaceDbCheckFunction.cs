/*
 * Replaces the contents of the check-function table with rows read from one CSV entry of a zip
 * archive. The constructor fills the inherited FilePath, FileName and DbGroup. UpdateDb parses the
 * entry into MCheckFunction models through MapMCheckFunction and clears the table with
 * ReplaceDbCheckFunctionDataAccess.DeleteAll. It then inserts each model stamped with the
 * inherited FunctionId.
 */
using System.IO.Compression;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Models.Mapper;

namespace lanvaRen.Tool.Models.DbReplace
{
    /// <summary>
    /// 機能有効無効管理のデータベースを書き出す
    /// </summary>
    public class ReplaceDbCheckFunction : ReplaceDbBase
    {
        private string path { get; } = $"{Define.Zip.RulesPath}\\" + $"{Define.Zip.CheckFunction}.{Define.Zip.Csv}";
        private string name { get; } = $"{Define.Zip.CheckFunction}." + $"{Define.Zip.Csv}";

        public ReplaceDbCheckFunction()
        {
            // パス
            FilePath = this.path;
            // ファイル名
            FileName = this.name;
            // DBグループ
            DbGroup = Define.RulesGroup;
        }
        

        public override void UpdateDb(ZipArchiveEntry entry, DBAccess dbAccess)
        {
            // 読み込みリストの取得
            var listSource = DbInsertList.ReadCsv<MCheckFunction, MapMCheckFunction>(entry);

            // ダオクラスを作る
            var dao = new ReplaceDbCheckFunctionDataAccess(dbAccess);

            // テーブルの中をすべて削除する
            dao.DeleteAll();
			
            // The table is already cleared here, so an empty CSV leaves it with no rows rather
            // than unchanged.
            if (listSource.Count == 0)
            {
                return;
            }

            // 機能有効無効を登録する
            foreach (var model in listSource)
            {
                // 作成機能IDを格納する。
                model.CreateFunctionId = this.FunctionId;

                // Uses the insert inherited from CheckFunctionDAO. This method opens no
                // transaction of its own, so a failure part-way leaves the rows inserted so far.
                dao.Insert(model);
            }
        }
    }
}
