/*
 * Reads and writes rows of the TEMP_APPLICATION_REFERENCE table as MTempApplicationReference
 * objects, using the same steps as the other DAOs built on NormalDAOBase. Each public method
 * builds a new DBConditionList, stores it in the inherited _conditionList field, and then calls
 * the matching base routine without arguments. Because that field is the only input to the base,
 * the assignment must come first, and each call overwrites the conditions left by the one before.
 * The row key is ECTD_NUMBER, SEQUENCE_NUMBER and APPLICATION_REFERENCE_ID. APPLICATION_ID is
 * written as an ordinary data column, not used as a filter.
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
    /// The generic argument ties the base class to MTempApplicationReference, the type Select
    /// passes to ConvDataRow.
    /// </summary>
    public class TempApplicationReferenceDAO : NormalDAOBase<MTempApplicationReference>
    {
        private const string TABLE = "TEMP_APPLICATION_REFERENCE";
 
        public const string ECTD_NUMBER = "ECTD_NUMBER";
 
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
 
        /// <summary>
        /// Third part of the row key, after ECTD_NUMBER and SEQUENCE_NUMBER; Select and Delete
        /// filter on these three columns only.
        /// </summary>
        public const string APPLICATION_REFERENCE_ID = "APPLICATION_REFERENCE_ID";
 
        /// <summary>
        /// Unlike in the TEMP_APPLICATION DAO, this column is not part of the key here; its define
        /// entry is marked false and no lookup filters on it.
        /// </summary>
        public const string APPLICATION_ID = "APPLICATION_ID";
 
        public const string CREATE_USER_ID = "CREATE_USER_ID";
 
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
 
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
 
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
 
        public const string ROW_VERSION = "ROW_VERSION";
 


        /// <summary>
        /// Gives each column its DbType; the true flag is set on exactly the three key columns. The
        /// CREATE_DATE and UPDATE_DATE entries never receive a condition from any method in this
        /// class.
        /// </summary>
        static readonly DBDefineList DefineParamList = new DBDefineList
        (
 
			 new DBDefine("CREATE_DATE" ,DbType.DateTime2, false)
 
			,new DBDefine("UPDATE_DATE" ,DbType.DateTime2, false)
 
			,new DBDefine("ECTD_NUMBER" ,DbType.String, true)
 
			,new DBDefine("SEQUENCE_NUMBER" ,DbType.Decimal, true)
 
			,new DBDefine("APPLICATION_REFERENCE_ID" ,DbType.String, true)
 
			,new DBDefine("APPLICATION_ID" ,DbType.String, false)
 
			,new DBDefine("CREATE_USER_ID" ,DbType.String, false)
 
			,new DBDefine("CREATE_FUNCTION_ID" ,DbType.String, false)
 
			,new DBDefine("UPDATE_USER_ID" ,DbType.String, false)
 
			,new DBDefine("UPDATE_FUNCTION_ID" ,DbType.String, false)
 
			,new DBDefine("ROW_VERSION" ,DbType.Binary, false)
 
        );

        //Constructor
        public TempApplicationReferenceDAO(DBAccess dbAccess)
            : base(dbAccess)
        {
            // Must run before any base routine, since those routines take the table name and
            // column list from instance state, not from arguments.
            base.TableName = TABLE;
            this.DefineList = DefineParamList;
        }
        /// <summary>
        /// Looks up one row by its three key values and returns it as a model, or null if no row
        /// matches.
        /// </summary>
        public MTempApplicationReference Select(string ectdNumber, Decimal? sequenceNumber, string applicationReferenceId)
        {

            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, applicationReferenceId));

            // The base select reads its filter from this field, so it must be set before
            // selectBase is called.
            _conditionList = conditionList;

            DataTable dt = this.selectBase();

            MTempApplicationReference returnClass = null;

            // Only the first matching row is converted. An empty DataTable leaves returnClass
            // null, which is what callers receive.
            if (dt.Rows.Count > 0)
            {
                returnClass = ConvDataRow<MTempApplicationReference>(dt.Rows[0]);
            }
            return returnClass;
        }
        /// <summary>
        /// Sends the three key columns and the six data columns, nine conditions in all, ending
        /// with the Binary ROW_VERSION, and returns UpdateBase's int unchanged.
        /// </summary>
        public int Update(MTempApplicationReference row)
        {

            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            // Data column names are taken from constants on MTempApplicationReference rather than
            // on this DAO.
            conditionList.Add(new DBCondition(MTempApplicationReference.APPLICATION_ID, row.ApplicationId));
            conditionList.Add(new DBCondition(MTempApplicationReference.CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(MTempApplicationReference.CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(MTempApplicationReference.UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(MTempApplicationReference.UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(MTempApplicationReference.ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;

            return this.UpdateBase();
        }
        /// <summary>
        /// Builds the same nine conditions as Update, in the same order, and passes them to
        /// InsertBase.
        /// </summary>
        public int Insert(MTempApplicationReference row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            conditionList.Add(new DBCondition(MTempApplicationReference.APPLICATION_ID, row.ApplicationId));
            conditionList.Add(new DBCondition(MTempApplicationReference.CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(MTempApplicationReference.CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(MTempApplicationReference.UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(MTempApplicationReference.UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(MTempApplicationReference.ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;


            return this.InsertBase();
        }
        /// <summary>
        /// Sends only the three key columns, so APPLICATION_ID, the audit ids and ROW_VERSION on
        /// row are not passed to DeleteBase.
        /// </summary>
        public int Delete(MTempApplicationReference row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            _conditionList = conditionList;

            return this.DeleteBase();
        }
        /// <summary>
        /// Uses the same nine conditions as Insert and Update; whether a row is inserted or updated
        /// is decided by InsertOrUpdateBase.
        /// </summary>
        public int InsertOrUpdate(MTempApplicationReference row)
        {

            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            conditionList.Add(new DBCondition(MTempApplicationReference.APPLICATION_ID, row.ApplicationId));
            conditionList.Add(new DBCondition(MTempApplicationReference.CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(MTempApplicationReference.CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(MTempApplicationReference.UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(MTempApplicationReference.UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(MTempApplicationReference.ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;

            return InsertOrUpdateBase();
        }

	}
}
