/*
 * Reads and writes rows of the ECTD_RECEPTION table, keyed on ECTD_NUMBER, through operations
 * inherited from NormalDAOBase. The constructor gives the base class the table name and the static
 * column definition list. Each public method then builds a new DBConditionList from its arguments,
 * stores it in the inherited _conditionList field, and calls the matching base method, returning
 * that method's result. Every operation passes its conditions to the base only through that field,
 * so the field must be assigned before the base call, and each call replaces whatever an earlier
 * call on the same instance left there.
 */
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// <para>ECTD受付番号情報 DAO</para>
    /// </summary>
    public class EctdReceptionDAO : NormalDAOBase<MEctdReception>
    {
        /// <summary>
        /// Table name given to the base class in the constructor; every operation below acts on
        /// this table.
        /// </summary>
        private const string TABLE                            = "ECTD_RECEPTION";
        /// <summary>
        /// Column definitions, each with a name, a DbType and flags, shared by all instances
        /// because the field is static readonly. Only ECTD_NUMBER has true as its third argument,
        /// and it is also the only column that Select and Delete filter on. CREATE_DATE and
        /// UPDATE_DATE are defined here, but they have no public name constant and no method below
        /// puts them in a condition list.
        /// </summary>
        private static readonly DBDefineList DefineParamList  = new DBDefineList(
                new DBDefine("CREATE_DATE",                   DbType.DateTime2,  false),
                new DBDefine("UPDATE_DATE",                   DbType.DateTime2,  false),
                new DBDefine("ECTD_NUMBER",                   DbType.String,     true),
                new DBDefine("BUSINESS_TYPE",                 DbType.String,     false),
                new DBDefine("MISSING_NUMBER_FLAG",           DbType.Boolean,    false, true),
                new DBDefine("REASON",                        DbType.String,     false),
                new DBDefine("GW_RECEPTION_NUMBER",           DbType.String,     false),
                new DBDefine("CURRENT_SEQUENCE_NUMBER",       DbType.Decimal,    false),
                new DBDefine("APPLICATION_COUNSELING_STATUS", DbType.String,     false),
                new DBDefine("REMARKS",                       DbType.String,     false),
                new DBDefine("ECTD_VERSION",                  DbType.String,     false, true),
                new DBDefine("CREATE_USER_ID",                DbType.String,     false),
                new DBDefine("CREATE_FUNCTION_ID",            DbType.String,     false),
                new DBDefine("UPDATE_USER_ID",                DbType.String,     false),
                new DBDefine("UPDATE_FUNCTION_ID",            DbType.String,     false),
                new DBDefine("ROW_VERSION",                   DbType.Binary,     false)
         );

        // 列名
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>
        /// Public column-name constants let code outside this DAO name columns without literal
        /// strings; each constant's value is spelled exactly like its name.
        /// </summary>
        public const string BUSINESS_TYPE = "BUSINESS_TYPE";
        public const string MISSING_NUMBER_FLAG = "MISSING_NUMBER_FLAG";
        public const string REASON = "REASON";
        public const string GW_RECEPTION_NUMBER = "GW_RECEPTION_NUMBER";
        public const string CURRENT_SEQUENCE_NUMBER = "CURRENT_SEQUENCE_NUMBER";
        public const string APPLICATION_COUNSELING_STATUS = "APPLICATION_COUNSELING_STATUS";
        public const string REMARKS = "REMARKS";
        public const string ECTD_VERSION = "ECTD_VERSION";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>
        /// The write methods below pass row.RowVersion under the literal "ROW_VERSION" rather than
        /// this constant; the two strings are equal, so the same column is meant.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";


        /// <summary>
        /// ECTD受付番号情報 DAO constructor
        /// </summary>
        /// <param name="dbAccess">DBAccess</param>
        public EctdReceptionDAO(DBAccess dbAccess) : base(dbAccess) {
            // TableName and DefineList are inherited state that selectBase, UpdateBase and the
            // other base calls read, so both are set here before any operation on the instance can
            // run.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// SELECT 文
        /// </summary>
        /// <param name="ectdNumber">ECTD受付番号</param>
        /// <returns>DB接続情報格納リスト</returns>
        public MEctdReception Select(string ectdNumber) {
            // A new list on every call keeps conditions from an earlier operation on this instance
            // out of this query.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, ectdNumber)); // ECTD受付番号
            // selectBase reads its filter from this field, so it must be assigned before the call
            // on the next line.
            _conditionList = lstCond;

            DataTable dtRtn = selectBase();
            MEctdReception mectdreceptionRtn = null;

            // If no row matches, the method returns null instead of throwing. If several rows come
            // back, only Rows[0] is converted; for example, a two-row result gives one
            // MEctdReception built from the first row.
            if (dtRtn.Rows.Count > 0)
                mectdreceptionRtn = ConvDataRow<MEctdReception>(dtRtn.Rows[0]);

            return mectdreceptionRtn;
        }

        /// <summary>
        /// UPDATE文
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int Update(MEctdReception row) {
            // Update sends all fourteen column values of row, not just the key; CREATE_DATE and
            // UPDATE_DATE are left out even though DefineParamList defines them.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            lstCond.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            lstCond.Add(new DBCondition(MISSING_NUMBER_FLAG, row.MissingNumberFlag));
            lstCond.Add(new DBCondition(REASON, row.Reason));
            lstCond.Add(new DBCondition(GW_RECEPTION_NUMBER, row.GwReceptionNumber));
            lstCond.Add(new DBCondition(CURRENT_SEQUENCE_NUMBER, row.CurrentSequenceNumber));
            lstCond.Add(new DBCondition(APPLICATION_COUNSELING_STATUS, row.ApplicationCounselingStatus));
            lstCond.Add(new DBCondition(REMARKS, row.Remarks));
            lstCond.Add(new DBCondition(ECTD_VERSION, row.EctdVersion));
            lstCond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            lstCond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            lstCond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            lstCond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            lstCond.Add(new DBCondition("ROW_VERSION", row.RowVersion));

            // Where Parameters
            _conditionList = lstCond;

            // The int is UpdateBase's result, passed on unchanged.
            int rtn = UpdateBase();

            return rtn;
        }

        /// <summary>
        /// INSERT文
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int Insert(MEctdReception row) {
            // Insert builds the same fourteen entries as Update, in the same order. A column added
            // to DefineParamList is sent only if it is also added to the lists in Update, Insert
            // and InsertOrUpdate.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            lstCond.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            lstCond.Add(new DBCondition(MISSING_NUMBER_FLAG, row.MissingNumberFlag));
            lstCond.Add(new DBCondition(REASON, row.Reason));
            lstCond.Add(new DBCondition(GW_RECEPTION_NUMBER, row.GwReceptionNumber));
            lstCond.Add(new DBCondition(CURRENT_SEQUENCE_NUMBER, row.CurrentSequenceNumber));
            lstCond.Add(new DBCondition(APPLICATION_COUNSELING_STATUS, row.ApplicationCounselingStatus));
            lstCond.Add(new DBCondition(REMARKS, row.Remarks));
            lstCond.Add(new DBCondition(ECTD_VERSION, row.EctdVersion));
            lstCond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            lstCond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            lstCond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            lstCond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            lstCond.Add(new DBCondition("ROW_VERSION", row.RowVersion));

            // Where Parameters
            _conditionList = lstCond;

            int rtn = InsertBase();

            return rtn;
        }

        /// <summary>
        /// DELETE文
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int Delete(MEctdReception row) {
            // Delete filters on ECTD_NUMBER alone, so only row.EctdNumber affects it; the other
            // fields of row are ignored.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));

            // Where Parameters
            _conditionList = lstCond;

            int rtn = DeleteBase();

            return rtn;
        }

        /// <summary>
        /// INSERT or UPDATE文 (INSERTを実行、データが既に存在する場合はUPDATEを実行)
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int InsertOrUpdate(MEctdReception row) {
            // Holds the same fourteen values as Insert. Whether the row is inserted or updated is
            // decided inside InsertOrUpdateBase, not here.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            lstCond.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            lstCond.Add(new DBCondition(MISSING_NUMBER_FLAG, row.MissingNumberFlag));
            lstCond.Add(new DBCondition(REASON, row.Reason));
            lstCond.Add(new DBCondition(GW_RECEPTION_NUMBER, row.GwReceptionNumber));
            lstCond.Add(new DBCondition(CURRENT_SEQUENCE_NUMBER, row.CurrentSequenceNumber));
            lstCond.Add(new DBCondition(APPLICATION_COUNSELING_STATUS, row.ApplicationCounselingStatus));
            lstCond.Add(new DBCondition(REMARKS, row.Remarks));
            lstCond.Add(new DBCondition(ECTD_VERSION, row.EctdVersion));
            lstCond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            lstCond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            lstCond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            lstCond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            lstCond.Add(new DBCondition("ROW_VERSION", row.RowVersion));

            // Where Parameters
            _conditionList = lstCond;

            int rtn = InsertOrUpdateBase();

            return rtn;
        }
    }
}
