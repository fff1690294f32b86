/*
 * Reads and writes rows of the TEMP_RELATED_COU table through the inherited NormalDAOBase
 * routines. Each public method builds a new DBConditionList of column-name and value pairs, stores
 * it in the inherited _conditionList field, and only then calls the matching base routine, so that
 * assignment must come first. The constructor gives the base the table name and the static column
 * definitions once, and every later call reuses them. Select and Delete match on four columns,
 * while the three write methods send all nine model columns.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// Typed over MTempRelatedCou, so Select converts rows into that model and the write methods
    /// take it as input.
    /// </summary>
    public class TempRelatedCouDAO : NormalDAOBase<MTempRelatedCou>
    {
        private const string TABLE = "TEMP_RELATED_COU";

        #region PROPERTY

        /// <summary>
        /// Column names used as condition keys below; DefineParamList repeats the same names as
        /// string literals, so renaming a column means changing both places.
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const string COU_ID = "COU_ID";
        public const string RELATED_COU_ID = "RELATED_COU_ID";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        #endregion

        #region CONSTRUCTOR

        public TempRelatedCouDAO(DBAccess dbAccess)
        : base(dbAccess)
        {
            // Every method depends on the base already knowing the table and column types.
            // DefineParamList is static, so it is initialized before this constructor runs even
            // though it is declared further down.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        #endregion

        #region METHOD

        /// <summary>
        /// Looks up by the four columns flagged true in DefineParamList and returns the first match
        /// as a model, or null when nothing matches.
        /// </summary>
        public MTempRelatedCou Select(
            string ectdNumber
        ,   decimal? sequenceNumber
        ,   string couId
        ,   string relatedCouId)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            tmpConditions.Add(new DBCondition(COU_ID, couId));
            tmpConditions.Add(new DBCondition(RELATED_COU_ID, relatedCouId));
            // Replaces any list left by an earlier call on this instance, so selectBase sees only
            // these four conditions.
            _conditionList = tmpConditions;
            var table = selectBase();
            MTempRelatedCou item = null;
            // Zero rows leaves item null; if several rows come back, only Rows[0] is converted and
            // the rest are ignored.
            if (table.Rows.Count > 0)
            {
                item = ConvDataRow<MTempRelatedCou>(table.Rows[0]);
            }
            return item;
        }

        /// <summary>
        /// Sends every model column, including the four matching columns and ROW_VERSION, and
        /// returns UpdateBase's result unchanged.
        /// </summary>
        public int Update(MTempRelatedCou row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(COU_ID, row.CouId));
            tmpConditions.Add(new DBCondition(RELATED_COU_ID, row.RelatedCouId));
            tmpConditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            tmpConditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            tmpConditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            tmpConditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            tmpConditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = tmpConditions;
            return UpdateBase();
        }

        public int Insert(MTempRelatedCou row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(COU_ID, row.CouId));
            tmpConditions.Add(new DBCondition(RELATED_COU_ID, row.RelatedCouId));
            tmpConditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            tmpConditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            tmpConditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            tmpConditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            tmpConditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = tmpConditions;
            return InsertBase();
        }

        /// <summary>
        /// Only the four flagged columns are supplied, so the other fields of row are not read
        /// here.
        /// </summary>
        public int Delete(MTempRelatedCou row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(COU_ID, row.CouId));
            tmpConditions.Add(new DBCondition(RELATED_COU_ID, row.RelatedCouId));
            _conditionList = tmpConditions;
            return DeleteBase();
        }

        /// <summary>
        /// Same nine columns as Insert and Update; the choice between inserting and updating is
        /// left to InsertOrUpdateBase.
        /// </summary>
        public int InsertOrUpdate(MTempRelatedCou row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(COU_ID, row.CouId));
            tmpConditions.Add(new DBCondition(RELATED_COU_ID, row.RelatedCouId));
            tmpConditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            tmpConditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            tmpConditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            tmpConditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            tmpConditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = tmpConditions;
            return InsertOrUpdateBase();
        }

        /// <summary>
        /// Name, DbType and flag for each table column. The flag is true for exactly the four
        /// columns that Select and Delete use. CREATE_DATE and UPDATE_DATE are listed, but no
        /// method here supplies a value for them.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine("ECTD_NUMBER", DbType.String, true),
            new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true),
            new DBDefine("COU_ID", DbType.String, true),
            new DBDefine("RELATED_COU_ID", DbType.String, true),
            new DBDefine("CREATE_USER_ID", DbType.String, false),
            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("UPDATE_USER_ID", DbType.String, false),
            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("ROW_VERSION", DbType.Binary, false)
        );

        #endregion
    }
}
