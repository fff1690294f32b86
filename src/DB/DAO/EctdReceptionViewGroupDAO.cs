/*
 * Reads and writes rows of the ECTD_RECEPTION_VIEW_GROUP table, keyed on ECTD_NUMBER and GROUP_ID
 * together, through operations inherited from NormalDAOBase. The constructor gives the base class
 * the table name and the column definitions. Each method puts its values into a new
 * DBConditionList, assigns it to the inherited _conditionList field, and calls the matching base
 * method. Because the field is the only channel to the base, it must be set before each base call,
 * and every call overwrites the previous one's conditions.
 */
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// <para>受付番号-閲覧グループ情報 DAO</para>
    /// </summary>
    public class EctdReceptionViewGroupDAO : NormalDAOBase<MEctdReceptionViewGroup>
    {
        /// <summary>
        /// Table name that the constructor gives the base class.
        /// </summary>
        private const string TABLE                            = "ECTD_RECEPTION_VIEW_GROUP";
        /// <summary>
        /// Column definitions shared by all instances. ECTD_NUMBER and GROUP_ID are the two entries
        /// with true as the third argument, and they are the two columns used by Select and Delete.
        /// CREATE_DATE and UPDATE_DATE are defined but never put in a condition list below.
        /// </summary>
        private static readonly DBDefineList DefineParamList  = new DBDefineList(
                new DBDefine("CREATE_DATE",                   DbType.DateTime2,  false),
                new DBDefine("UPDATE_DATE",                   DbType.DateTime2,  false),
                new DBDefine("ECTD_NUMBER",                   DbType.String,     true),
                new DBDefine("GROUP_ID",                      DbType.Decimal,    true),
                new DBDefine("VIEW_START_DATE",               DbType.DateTime2,  false),
                new DBDefine("VIEW_END_DATE",                 DbType.DateTime2,  false, true),
                new DBDefine("CREATE_USER_ID",                DbType.String,     false),
                new DBDefine("CREATE_FUNCTION_ID",            DbType.String,     false),
                new DBDefine("UPDATE_USER_ID",                DbType.String,     false),
                new DBDefine("UPDATE_FUNCTION_ID",            DbType.String,     false),
                new DBDefine("ROW_VERSION",                   DbType.Binary,     false)
         );

        // 列名
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>
        /// Column-name constants for callers; each value matches its own name.
        /// </summary>
        public const string GROUP_ID = "GROUP_ID";
        public const string VIEW_START_DATE = "VIEW_START_DATE";
        public const string VIEW_END_DATE = "VIEW_END_DATE";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";


        /// <summary>
        /// 受付番号-閲覧グループ情報 DAO constructor
        /// </summary>
        /// <param name="dbAccess">DBAccess</param>
        public EctdReceptionViewGroupDAO(DBAccess dbAccess) : base(dbAccess) {
            // Sets the inherited table and column state that every base operation reads, before
            // any method can be called.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// SELECT 文
        /// </summary>
        /// <param name="ectdNumber">ECTD受付番号</param>
        /// <param name="groupId">グループID</param>
        /// <returns>DB接続情報格納リスト</returns>
        public MEctdReceptionViewGroup Select(string ectdNumber, decimal? groupId) {
            // The filter needs both key parts; groupId is a nullable decimal and is passed through
            // as given.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, ectdNumber)); // ECTD受付番号
            lstCond.Add(new DBCondition(GROUP_ID, groupId)); // グループID
            // Must be assigned before selectBase, which takes its filter from this field.
            _conditionList = lstCond;

            DataTable dtRtn = selectBase();
            MEctdReceptionViewGroup mectdreceptionviewgroupRtn = null;

            // Returns null when nothing matches. With more than one row, only the first is
            // converted to an MEctdReceptionViewGroup.
            if (dtRtn.Rows.Count > 0)
                mectdreceptionviewgroupRtn = ConvDataRow<MEctdReceptionViewGroup>(dtRtn.Rows[0]);

            return mectdreceptionviewgroupRtn;
        }

        /// <summary>
        /// UPDATE文
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int Update(MEctdReceptionViewGroup row) {
            // Update passes all nine column values of row, key columns included; CREATE_DATE and
            // UPDATE_DATE are not among them.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            lstCond.Add(new DBCondition(GROUP_ID, row.GroupId));
            lstCond.Add(new DBCondition(VIEW_START_DATE, row.ViewStartDate));
            lstCond.Add(new DBCondition(VIEW_END_DATE, row.ViewEndDate));
            lstCond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            lstCond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            lstCond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            lstCond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // The literal "ROW_VERSION" equals the ROW_VERSION constant, so it names the same
            // Binary column.
            lstCond.Add(new DBCondition("ROW_VERSION", row.RowVersion));

            // Where Parameters
            _conditionList = lstCond;

            // The result of UpdateBase is returned unchanged.
            int rtn = UpdateBase();

            return rtn;
        }

        /// <summary>
        /// INSERT文
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int Insert(MEctdReceptionViewGroup row) {
            // Insert builds the same nine entries in the same order as Update and InsertOrUpdate,
            // so a new column only reaches the database if it is added to all three lists.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            lstCond.Add(new DBCondition(GROUP_ID, row.GroupId));
            lstCond.Add(new DBCondition(VIEW_START_DATE, row.ViewStartDate));
            lstCond.Add(new DBCondition(VIEW_END_DATE, row.ViewEndDate));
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
        public int Delete(MEctdReceptionViewGroup row) {
            // Delete uses both key parts and ignores the rest of row. For example, a row with one
            // ECTD number and GroupId 3 sends just those two values.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            lstCond.Add(new DBCondition(GROUP_ID, row.GroupId));

            // Where Parameters
            _conditionList = lstCond;

            int rtn = DeleteBase();

            return rtn;
        }

        /// <summary>
        /// INSERT or UPDATE文 (INSERTを実行、データが既に存在する場合はUPDATEを実行)
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int InsertOrUpdate(MEctdReceptionViewGroup row) {
            // Same nine values as Insert; InsertOrUpdateBase decides whether to insert or update.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            lstCond.Add(new DBCondition(GROUP_ID, row.GroupId));
            lstCond.Add(new DBCondition(VIEW_START_DATE, row.ViewStartDate));
            lstCond.Add(new DBCondition(VIEW_END_DATE, row.ViewEndDate));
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
