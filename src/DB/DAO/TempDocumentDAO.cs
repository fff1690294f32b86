/*
 * Reads and writes rows of the TEMP_DOCUMENT table through the generic NormalDAOBase, one
 * MTempDocument per row. The constructor gives the base a table name and a static list of column
 * definitions. Each public method then fills the inherited _conditionList with column-name and
 * value pairs and calls the matching base operation: selectBase, UpdateBase, InsertBase,
 * DeleteBase or InsertOrUpdateBase. A row is identified by ECTD_NUMBER, SEQUENCE_NUMBER and
 * DOCUMENT_ID, which are the three columns flagged true in the definitions and the only ones
 * Select and Delete filter on. Because the condition list is instance state, building it and
 * calling the base belong together in each operation.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System.Data;
using System.Data.Common;
namespace lanvaRen.DB.DAO
{
	public class TempDocumentDAO : NormalDAOBase<MTempDocument>
	{
        #region Fields
        private const string TABLE = "TEMP_DOCUMENT" ;
        /// <summary>
        /// Column names are public so callers can use them too. Each string serves both as a name
        /// in DefineParamList and as a condition key below, so it has to match the table's column
        /// spelling in both roles.
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER" ;
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER" ;
        public const string DOCUMENT_ID = "DOCUMENT_ID" ;
        public const string APPLICATION_ID = "APPLICATION_ID" ;
        public const string TITLE = "TITLE" ;
        public const string UPDATE_MODE = "UPDATE_MODE" ;
        public const string THUMBNAIL = "THUMBNAIL" ;
        public const string DESCRIPTION = "DESCRIPTION" ;
        public const string CHARSET = "CHARSET" ;
        public const string REFERENCE_PATH = "REFERENCE_PATH" ;
        public const string CHECKSUM = "CHECKSUM" ;
        public const string CHECKSUM_VALUE = "CHECKSUM_VALUE" ;
        public const string CREATE_USER_ID = "CREATE_USER_ID" ;
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID" ;
        public const string UPDATE_USER_ID = "UPDATE_USER_ID" ;
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID" ;
        public const string ROW_VERSION = "ROW_VERSION" ;
        #endregion
        #region ConstructorS
        /// <summary>
        /// All instances share this one list through the constructor. The third argument is true
        /// for exactly the key columns used by Select and Delete. CREATE_DATE and UPDATE_DATE are
        /// defined here as literals, but no method in this class adds a condition for them, so
        /// their values never come from an MTempDocument here.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
			new DBDefine("CREATE_DATE", DbType.DateTime2, false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
			new DBDefine(ECTD_NUMBER, DbType.String, true),
			new DBDefine(SEQUENCE_NUMBER, DbType.Decimal, true),
			new DBDefine(DOCUMENT_ID, DbType.String, true),
			new DBDefine(APPLICATION_ID, DbType.String, false),
			new DBDefine(TITLE, DbType.String, false),
			new DBDefine(UPDATE_MODE, DbType.String, false),
			new DBDefine(THUMBNAIL, DbType.String, false),
			new DBDefine(DESCRIPTION, DbType.String, false),
			new DBDefine(CHARSET, DbType.String, false),
			new DBDefine(REFERENCE_PATH, DbType.String, false),
			new DBDefine(CHECKSUM, DbType.String, false),
			new DBDefine(CHECKSUM_VALUE, DbType.String, false),
			new DBDefine(CREATE_USER_ID, DbType.String, false),
			new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(UPDATE_USER_ID, DbType.String, false),
			new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(ROW_VERSION, DbType.Binary, false)
		);

		/// <summary>
		/// Sets TableName and DefineList on the base before any method can be called, so every
		/// operation on this instance targets TEMP_DOCUMENT with the column types above.
		/// </summary>
		public TempDocumentDAO(DBAccess dbAccess) : base(dbAccess)
		{
			base.TableName = TABLE;
			DefineList = DefineParamList;
		}
        #endregion

        #region Method
        /// <summary>
        /// Looks up one row by its three key columns. For example, ectdNumber A, sequence 3 and
        /// documentId D1 produce three conditions. An empty result table yields null; if several
        /// rows came back, only Rows[0] would be converted into an MTempDocument.
        /// </summary>
        public MTempDocument Select(string ectdNumber, decimal? sequenceNumber, string documentId)
        {
			// A new list replaces whatever an earlier call left in the inherited field, so
			// conditions never accumulate across calls on the same instance.
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
			_conditionList.Add(new DBCondition(DOCUMENT_ID, documentId));

			DataTable result = selectBase();
			MTempDocument tempDocument = null;
			// Guards Rows[0], which would throw on an empty table.
			if (result.Rows.Count > 0) {
				tempDocument = ConvDataRow<MTempDocument>(result.Rows[0]);
			}

			return tempDocument;
        }

		/// <summary>
		/// Sends every column of the row, keys included, in the same order Insert and
		/// InsertOrUpdate use, and returns the count UpdateBase reports. Nothing in this method
		/// marks which entries are the match and which are new values, so that split rests with the
		/// base.
		/// </summary>
		public int Update(MTempDocument row)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
			_conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
			_conditionList.Add(new DBCondition(TITLE, row.Title));
			_conditionList.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
			_conditionList.Add(new DBCondition(THUMBNAIL, row.Thumbnail));
			_conditionList.Add(new DBCondition(DESCRIPTION, row.Description));
			_conditionList.Add(new DBCondition(CHARSET, row.Charset));
			_conditionList.Add(new DBCondition(REFERENCE_PATH, row.ReferencePath));
			_conditionList.Add(new DBCondition(CHECKSUM, row.Checksum));
			_conditionList.Add(new DBCondition(CHECKSUM_VALUE, row.ChecksumValue));
			_conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			_conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			_conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			_conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			_conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			return UpdateBase();
		}
		
		/// <summary>
		/// Builds the same full column list as Update and hands it to InsertBase. Select and Delete
		/// later reach this row only through the three key values set here.
		/// </summary>
		public int Insert(MTempDocument row)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
			_conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
			_conditionList.Add(new DBCondition(TITLE, row.Title));
			_conditionList.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
			_conditionList.Add(new DBCondition(THUMBNAIL, row.Thumbnail));
			_conditionList.Add(new DBCondition(DESCRIPTION, row.Description));
			_conditionList.Add(new DBCondition(CHARSET, row.Charset));
			_conditionList.Add(new DBCondition(REFERENCE_PATH, row.ReferencePath));
			_conditionList.Add(new DBCondition(CHECKSUM, row.Checksum));
			_conditionList.Add(new DBCondition(CHECKSUM_VALUE, row.ChecksumValue));
			_conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			_conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			_conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			_conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			_conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			return InsertBase();
		}

		/// <summary>
		/// Only the three key columns are sent, so the other fields of row are ignored. A row
		/// object holding just the keys deletes the same row as a fully loaded one.
		/// </summary>
		public int Delete(MTempDocument row)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));

			return DeleteBase();
		}

        /// <summary>
        /// Builds the same full column list as Insert and Update. The choice between inserting and
        /// updating is left to InsertOrUpdateBase, and its count is returned unchanged.
        /// </summary>
        public int InsertOrUpdate(MTempDocument row)
        {
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
			_conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
			_conditionList.Add(new DBCondition(TITLE, row.Title));
			_conditionList.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
			_conditionList.Add(new DBCondition(THUMBNAIL, row.Thumbnail));
			_conditionList.Add(new DBCondition(DESCRIPTION, row.Description));
			_conditionList.Add(new DBCondition(CHARSET, row.Charset));
			_conditionList.Add(new DBCondition(REFERENCE_PATH, row.ReferencePath));
			_conditionList.Add(new DBCondition(CHECKSUM, row.Checksum));
			_conditionList.Add(new DBCondition(CHECKSUM_VALUE, row.ChecksumValue));
			_conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			_conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			_conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			_conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			_conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
			
			return InsertOrUpdateBase();
        }
        #endregion
    }
}
