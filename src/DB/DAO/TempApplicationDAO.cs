/*
 * Reads and writes rows of the TEMP_APPLICATION table as MTempApplication objects through
 * NormalDAOBase, using the DBAccess given to the constructor. Each public method builds a new
 * DBConditionList of column name and value pairs, stores it in the inherited _conditionList field,
 * and then calls the matching base routine. That field is the only input to the base routines, so
 * it has to be assigned before each base call, and every call replaces what the previous method
 * left there. Select and Delete use only the three identifying columns, while the write methods
 * send every data column as well.
 */
using System;
using System.Data;


using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;


namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// The generic argument ties the base class to MTempApplication; Select also passes that type
    /// explicitly to ConvDataRow.
    /// </summary>
    public class TempApplicationDAO : NormalDAOBase<MTempApplication>
    {
        private const string TABLE = "TEMP_APPLICATION";
 
        /// <summary>
        /// ECTD_NUMBER, SEQUENCE_NUMBER and APPLICATION_ID together pick out one row; they are the
        /// only columns Select and Delete filter on.
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
 
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
 
        public const string APPLICATION_ID = "APPLICATION_ID";
 
        public const string CODE = "CODE";
 
        public const string CODE_SYSTEM = "CODE_SYSTEM";
 
        public const string CREATE_USER_ID = "CREATE_USER_ID";
 
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
 
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
 
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
 
        public const string ROW_VERSION = "ROW_VERSION";
 


        /// <summary>
        /// Shared by all instances, this list gives each column its DbType. The third argument is
        /// true for exactly the three identifying columns. CREATE_DATE and UPDATE_DATE appear here,
        /// but no method in this class adds a condition for them.
        /// </summary>
        static readonly DBDefineList DefineParamList = new DBDefineList
        (
 
			 new DBDefine("CREATE_DATE" ,DbType.DateTime2, false)
 
			,new DBDefine("UPDATE_DATE" ,DbType.DateTime2, false)
 
			,new DBDefine("ECTD_NUMBER" ,DbType.String, true)
 
			,new DBDefine("SEQUENCE_NUMBER" ,DbType.Decimal, true)
 
			,new DBDefine("APPLICATION_ID" ,DbType.String, true)
 
			,new DBDefine("CODE" ,DbType.String, false)
 
			,new DBDefine("CODE_SYSTEM" ,DbType.String, false)
 
			,new DBDefine("CREATE_USER_ID" ,DbType.String, false)
 
			,new DBDefine("CREATE_FUNCTION_ID" ,DbType.String, false)
 
			,new DBDefine("UPDATE_USER_ID" ,DbType.String, false)
 
			,new DBDefine("UPDATE_FUNCTION_ID" ,DbType.String, false)
 
			,new DBDefine("ROW_VERSION" ,DbType.Binary, false)
 
        );

        //Constructor
        public TempApplicationDAO(DBAccess dbAccess)
            : base(dbAccess)
        {
            // The base routines are called without arguments, so the table name and column list
            // must be set here before any of them runs.
            base.TableName = TABLE;
            this.DefineList = DefineParamList;
        }
        /// <summary>
        /// Returns the row matching all three identifying values, or null when there is none.
        /// </summary>
        public MTempApplication Select(string ectdNumber, Decimal? sequenceNumber, string applicationId)
        {

            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_ID, applicationId));

            // selectBase reads the conditions from this inherited field rather than from a
            // parameter.
            _conditionList = conditionList;

            DataTable dt = this.selectBase();

            MTempApplication returnClass = null;

            // If several rows match, only the first is converted. With no match, for example
            // dt.Rows.Count of 0, returnClass stays null, so callers must check for null.
            if (dt.Rows.Count > 0)
            {
                returnClass = ConvDataRow<MTempApplication>(dt.Rows[0]);
            }
            return returnClass;
        }
        /// <summary>
        /// Sends the three key columns plus all seven data columns, including ROW_VERSION, which
        /// the define list types as Binary, and returns UpdateBase's int unchanged.
        /// </summary>
        public int Update(MTempApplication row)
        {

            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            // From here on, the column names come from constants on MTempApplication rather than
            // on this DAO.
            conditionList.Add(new DBCondition(MTempApplication.CODE, row.Code));
            conditionList.Add(new DBCondition(MTempApplication.CODE_SYSTEM, row.CodeSystem));
            conditionList.Add(new DBCondition(MTempApplication.CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(MTempApplication.CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(MTempApplication.UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(MTempApplication.UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(MTempApplication.ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;

            return this.UpdateBase();
        }
        /// <summary>
        /// Builds the same ten conditions as Update, in the same order, and passes them to
        /// InsertBase.
        /// </summary>
        public int Insert(MTempApplication row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            conditionList.Add(new DBCondition(MTempApplication.CODE, row.Code));
            conditionList.Add(new DBCondition(MTempApplication.CODE_SYSTEM, row.CodeSystem));
            conditionList.Add(new DBCondition(MTempApplication.CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(MTempApplication.CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(MTempApplication.UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(MTempApplication.UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(MTempApplication.ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;


            return this.InsertBase();
        }
        /// <summary>
        /// Only the key columns are sent, so the data values on row, ROW_VERSION included, are not
        /// passed to DeleteBase.
        /// </summary>
        public int Delete(MTempApplication row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList = conditionList;

            return this.DeleteBase();
        }
        /// <summary>
        /// Uses the same ten conditions as Insert and Update. The choice between inserting and
        /// updating is left to InsertOrUpdateBase.
        /// </summary>
        public int InsertOrUpdate(MTempApplication row)
        {

            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            conditionList.Add(new DBCondition(MTempApplication.CODE, row.Code));
            conditionList.Add(new DBCondition(MTempApplication.CODE_SYSTEM, row.CodeSystem));
            conditionList.Add(new DBCondition(MTempApplication.CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(MTempApplication.CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(MTempApplication.UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(MTempApplication.UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(MTempApplication.ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;

            return InsertOrUpdateBase();
        }

	}
}
