/*
 * Reads and writes rows of the HISTORY_RELATED_COU table through the generic base class it
 * extends. The constructor fixes the table name and the column list. Each public method then
 * builds a fresh DBConditionList from its arguments or from a model row, stores it in the
 * inherited _conditionList field, and calls one base operation. Select and Delete filter by the
 * four columns flagged true in the column list. Update, Insert and InsertOrUpdate pass every
 * defined column except the two date columns. Because _conditionList is instance state, each call
 * replaces the list left by the previous call on the same instance.
 */
#pragma warning disable 1591

namespace lanvaRen.DB.DAO
{
    using System;
    using System.Data;
    using lanvaRen.DB.Commons;

    /// <summary>
    /// HistoryRelatedCouDAO
    /// </summary>
    public class HistoryRelatedCouDAO : NormalDAOBase<Model.MHistoryRelatedCou>
    {
        /// <summary>
        /// Column definitions for the table, each a name, a database type and a flag. The columns
        /// flagged true (COU_ID, ECTD_NUMBER, SEQUENCE_NUMBER and RELATED_COU_ID) are exactly the
        /// ones Select and Delete use to pick a row. CREATE_DATE and UPDATE_DATE are defined here,
        /// but no method in this class adds a condition for them. The field is static and readonly,
        /// so every instance shares this one list.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
        {
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine("COU_ID", DbType.String, true),
            new DBDefine("ECTD_NUMBER", DbType.String, true),
            new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true),
            new DBDefine("RELATED_COU_ID", DbType.String, true),
            new DBDefine("CREATE_USER_ID", DbType.String, false),
            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("UPDATE_USER_ID", DbType.String, false),
            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("ROW_VERSION", DbType.Binary, false),
        });

        private const string TABLE = "HISTORY_RELATED_COU";
        /// <summary>
        /// These are public so callers can refer to columns by constant. Each string equals an
        /// entry in DefineParamList, so renaming a column means changing both places.
        /// </summary>
        public const string COU_ID = "COU_ID";
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const string RELATED_COU_ID = "RELATED_COU_ID";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// Sets TableName and DefineList once per instance, so every later call on this instance
        /// works against this table and column list.
        /// </summary>
        public HistoryRelatedCouDAO(BaseDAO.DB.DBAccess dbAccess) : base(dbAccess)
        {
            base.TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// Looks up one row by the four flagged columns. A null sequenceNumber boxes to a null
        /// object, so that condition carries null rather than a decimal. Returns null when the
        /// query yields no rows. When it yields several rows, only Rows[0] is converted and the
        /// rest are dropped.
        /// </summary>
        public Model.MHistoryRelatedCou Select(string couId, string ectdNumber, decimal? sequenceNumber, string relatedCouId)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(COU_ID, (object)couId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)ectdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)sequenceNumber));
            conditions.Add(new DBCondition(RELATED_COU_ID, (object)relatedCouId));
            // The list has to be stored before selectBase runs. It replaces whatever list an
            // earlier call on this instance left in the field.
            this._conditionList = conditions;
            DataTable dt = this.selectBase();
            Model.MHistoryRelatedCou dest = null;
            if (dt.Rows.Count > 0)
            {
                dest = ConvDataRow<Model.MHistoryRelatedCou>(dt.Rows[0]);
            }
            return dest;
        }

        /// <summary>
        /// Builds nine conditions: the four flagged columns, the four audit columns and
        /// ROW_VERSION. The int from UpdateBase is returned unchanged.
        /// </summary>
        public int Update(Model.MHistoryRelatedCou row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(COU_ID, (object)row.CouId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(RELATED_COU_ID, (object)row.RelatedCouId));
            conditions.Add(new DBCondition(CREATE_USER_ID, (object)row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, (object)row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, (object)row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, (object)row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditions;
            return this.UpdateBase();
        }
        public int Insert(Model.MHistoryRelatedCou row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(COU_ID, (object)row.CouId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(RELATED_COU_ID, (object)row.RelatedCouId));
            conditions.Add(new DBCondition(CREATE_USER_ID, (object)row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, (object)row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, (object)row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, (object)row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditions;
            return this.InsertBase();
        }

        /// <summary>
        /// Only the four flagged columns go into the list, so the other model fields, ROW_VERSION
        /// included, play no part in the delete.
        /// </summary>
        public int Delete(Model.MHistoryRelatedCou row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(COU_ID, (object)row.CouId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(RELATED_COU_ID, (object)row.RelatedCouId));
            this._conditionList = conditions;
            return this.DeleteBase();
        }

        /// <summary>
        /// Builds the same nine conditions as Insert and Update, then leaves the choice between
        /// inserting and updating to InsertOrUpdateBase.
        /// </summary>
        public int InsertOrUpdate(Model.MHistoryRelatedCou row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(COU_ID, (object)row.CouId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(RELATED_COU_ID, (object)row.RelatedCouId));
            conditions.Add(new DBCondition(CREATE_USER_ID, (object)row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, (object)row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, (object)row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, (object)row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditions;
            return this.InsertOrUpdateBase();
        }
    }
}

#pragma warning restore 1591
