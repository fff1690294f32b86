/*
 * Loads, once at construction, every generic code row whose CODE_ID equals ValidationResult.ID and
 * keeps a map from code value to name. Get then consults that map without touching the database.
 * KenshoKekkaDataAccess builds one for each query to turn stored VALIDATION_RESULT codes into
 * names.
 */
using System.Collections.Generic;
using lanvaRen.Common.Constants;
using lanvaRen.Common.Extensions;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.DAO;

namespace lanvaRen.Tool.Repositories
{
    /// <summary>
    /// ValidationResultName取得クラス
    /// </summary>
    public class ValidationResultNameRepository
    {
        private readonly Dictionary<string, string> nameDictionary = new Dictionary<string, string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ValidationResultNameRepository(DBAccess dbAccess)
        {
            // Filters GenericCodeDAO.SelectAll on CODE_ID and requests only CODE_VALUE and
            // CODE_NAME.
            var condi = new DBConditionList()
            {
                // コード
                { "CODE_ID", lanvaRen.Common.Constants.ValidationResult.ID }
            };

            // 必要な項目のみ取得
            var validationResults = new GenericCodeDAO(dbAccess).SelectAll(condi,
                new List<string>()
                {
                    "CODE_VALUE",
                    "CODE_NAME"
                });

            foreach (var validationResult in validationResults)
            {
                // Dictionary.Add throws on a duplicate key, so two rows sharing a CODE_VALUE make
                // the constructor fail; a null CODE_VALUE throws as well.
                nameDictionary.Add(validationResult.CodeValue, validationResult.CodeName);
            }
        }

        /// <summary>
        /// 指定したvalidationResultCodeに対応する名称を取得する
        /// </summary>
        public string Get(string validationResultCode)
        {
            return nameDictionary.GetValueExt(validationResultCode);
        }
    }
}
