/*
 * Reads and writes OFFLINE_HTML_OUTPUT rows as MOfflineHtmlOutput objects, identified by the pair
 * ECTD_NUMBER and SEQUENCE_NUMBER. Each method fills the inherited _conditionList and then calls a
 * parameterless base operation, so the field carries every request and is replaced on each call.
 * Select and Delete put only the two key columns in the list. Update, Insert and InsertOrUpdate
 * send all 11 mapped columns. The constructor fixes the table name and column definitions that
 * those base operations read.
 */
using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using System;
using System.Data; 

namespace lanvaRen.DB.DAO
{
	public class OfflineHtmlOutputDAO : NormalDAOBase<MOfflineHtmlOutput>
	{
		private const string TABLE             = "OFFLINE_HTML_OUTPUT";
		public const string ECTD_NUMBER          = "ECTD_NUMBER";
		public const string SEQUENCE_NUMBER          = "SEQUENCE_NUMBER";
		public const string STATUS          = "STATUS";
		public const string COMMENT_FLAG          = "COMMENT_FLAG";
		public const string RENDER_STRINGS          = "RENDER_STRINGS";
		public const string OUTPUT_PATH          = "OUTPUT_PATH";
		public const string CREATE_USER_ID          = "CREATE_USER_ID";
		public const string CREATE_FUNCTION_ID          = "CREATE_FUNCTION_ID";
		public const string UPDATE_USER_ID          = "UPDATE_USER_ID";
		public const string UPDATE_FUNCTION_ID          = "UPDATE_FUNCTION_ID";
		public const string ROW_VERSION          = "ROW_VERSION";

		/// <summary>
		/// Two entries carry true: ECTD_NUMBER (string) and SEQUENCE_NUMBER (decimal), the same
		/// pair Select and Delete filter on. COMMENT_FLAG is the only Boolean column. CREATE_DATE
		/// and UPDATE_DATE have definitions but no constants and are never set below.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(
			new DBDefine[] {
				new DBDefine("CREATE_DATE", DbType.DateTime2, false),
				new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
				new DBDefine("ECTD_NUMBER", DbType.String, true),
				new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true),
				new DBDefine("STATUS", DbType.String, false),
				new DBDefine("COMMENT_FLAG", DbType.Boolean, false),
				new DBDefine("RENDER_STRINGS", DbType.String, false),
				new DBDefine("OUTPUT_PATH", DbType.String, false),
				new DBDefine("CREATE_USER_ID", DbType.String, false),
				new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
				new DBDefine("UPDATE_USER_ID", DbType.String, false),
				new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
				new DBDefine("ROW_VERSION", DbType.Binary, false),
			});

		/// <summary>
		/// Both values come from this file's constants, so the table name and DefineParamList stay
		/// fixed for the life of the instance.
		/// </summary>
		public OfflineHtmlOutputDAO(DBAccess dbAccess) : base(dbAccess)
		{
			this.TableName = TABLE;
			this.DefineList = DefineParamList;
		}

		/// <summary>
		/// Both key parts go into the list, so a row is returned only when ectdNumber and
		/// sequenceNumber both match. ectdNumber uses the two-argument condition, so no collation
		/// is given, unlike the user lookup in ManagementUserDAO. The first row is returned, or
		/// null when there is none.
		/// </summary>
		public MOfflineHtmlOutput Select(string ectdNumber, decimal? sequenceNumber)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));

			DataTable dt = this.selectBase();
			MOfflineHtmlOutput row = null;
			if (dt.Rows.Count > 0)
			{
				row = ConvDataRow<MOfflineHtmlOutput>(dt.Rows[0]);
			}

			return row;
		}

		/// <summary>
		/// Sends 11 entries: the two key columns, STATUS, COMMENT_FLAG, RENDER_STRINGS,
		/// OUTPUT_PATH, then the four audit columns and ROW_VERSION. The same 11 appear in Insert
		/// and InsertOrUpdate, and all three lists must change together with DefineParamList.
		/// </summary>
		public int Update(MOfflineHtmlOutput row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			setList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			setList.Add(new DBCondition(STATUS, row.Status));
			setList.Add(new DBCondition(COMMENT_FLAG, row.CommentFlag));
			setList.Add(new DBCondition(RENDER_STRINGS, row.RenderStrings));
			setList.Add(new DBCondition(OUTPUT_PATH, row.OutputPath));
			setList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			setList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			setList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			setList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			setList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			// UpdateBase reads nothing but this field, so the list has to be in place before that
			// call.
			this._conditionList = setList;

			int ret = this.UpdateBase();

			return ret;
		}

		/// <summary>
		/// Identical entries to Update, sent through InsertBase; the returned int is passed
		/// straight back.
		/// </summary>
		public int Insert(MOfflineHtmlOutput row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			setList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			setList.Add(new DBCondition(STATUS, row.Status));
			setList.Add(new DBCondition(COMMENT_FLAG, row.CommentFlag));
			setList.Add(new DBCondition(RENDER_STRINGS, row.RenderStrings));
			setList.Add(new DBCondition(OUTPUT_PATH, row.OutputPath));
			setList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			setList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			setList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			setList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			setList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			this._conditionList = setList;

			int ret = this.InsertBase();

			return ret;
		}

		/// <summary>
		/// Both key columns are required here. If only ECTD_NUMBER were sent, the condition would
		/// cover every sequence stored for that number.
		/// </summary>
		public int Delete(MOfflineHtmlOutput row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			setList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));

			this._conditionList = setList;

			int ret = this.DeleteBase();

			return ret;
		}

		/// <summary>
		/// Same 11 entries; InsertOrUpdateBase decides whether the pair already exists and returns
		/// its own count.
		/// </summary>
		public int InsertOrUpdate(MOfflineHtmlOutput row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			setList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			setList.Add(new DBCondition(STATUS, row.Status));
			setList.Add(new DBCondition(COMMENT_FLAG, row.CommentFlag));
			setList.Add(new DBCondition(RENDER_STRINGS, row.RenderStrings));
			setList.Add(new DBCondition(OUTPUT_PATH, row.OutputPath));
			setList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			setList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			setList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			setList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			setList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
			this._conditionList = setList;

			int ret = this.InsertOrUpdateBase();

			return ret;
		}
	}
}
