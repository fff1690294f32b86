/*
 * Binds CHECK_RULE_FACTORY columns to the MCheckRuleFactory model by giving the base class the
 * table name and a column list. It adds no query or write methods of its own. Whatever callers do
 * with it comes from NormalDAOBase.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// The model type is named with its full namespace, lanvaRen.DB.Extend.Model, which is not
    /// among the usings at the top.
    /// </summary>
    public class MCheckRuleFactoryDAO : NormalDAOBase<lanvaRen.DB.Extend.Model.MCheckRuleFactory>
    {
        #region 定数
        /// <summary>
        /// The constructor gives this name to the base class.
        /// </summary>
        private const string TABLE = "CHECK_RULE_FACTORY";

        public const string CHECK_FUNCTION_ID = "CHECK_FUNCTION_ID";
        public const string NAME = "NAME";
        public const string CATEGORY = "CATEGORY";
        public const string CHECK_IMPLEMENTATION_CLASS = "CHECK_IMPLEMENTATION_CLASS";
        /// <summary>
        /// CFPARAMETER and CRPARAMETER are two separate columns, and neither is the PARAMETER
        /// column of CHECK_FUNCTION.
        /// </summary>
        public const string CFPARAMETER = "CFPARAMETER";
        public const string CHECK_RULE_ID = "CHECK_RULE_ID";
        public const string CHECK_RULE_NOTIFICATION_ID = "CHECK_RULE_NOTIFICATION_ID";
        public const string EXECUTION_ORDER = "EXECUTION_ORDER";
        public const string VERIFICATION_TARGET = "VERIFICATION_TARGET";
		public const string TARGET_ELEMENT = "TARGET_ELEMENT";
		public const string RECEIPT_DISABLED_FLAG = "RECEIPT_DISABLED_FLAG";
        public const string CRPARAMETER = "CRPARAMETER";
        public const string PARASEQ = "PARASEQ";
        public const string COMMON_PARAMETER_ID = "COMMON_PARAMETER_ID";
        public const string NEW_DRUG_ERROR_CATEGORY = "NEW_DRUG_ERROR_CATEGORY";
        public const string GENERIC_DRUG_ERROR_CATEGORY = "GENERIC_DRUG_ERROR_CATEGORY";
        public const string OTHER_ERROR_CATEGORY = "OTHER_ERROR_CATEGORY";
        public const string MESSAGE = "MESSAGE";

		#endregion

		#region 静的情報
		/// <summary>
		/// Every entry has false as its third argument. CHECK_RULE_ID, EXECUTION_ORDER, PARASEQ and
		/// the three error categories are Decimal, and RECEIPT_DISABLED_FLAG is Boolean.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
		{
			new DBDefine(CHECK_FUNCTION_ID, DbType.String, false),
			new DBDefine(NAME, DbType.String, false),
			new DBDefine(CATEGORY, DbType.String, false),
			new DBDefine(CHECK_IMPLEMENTATION_CLASS, DbType.String, false),
			new DBDefine(CFPARAMETER, DbType.String, false),
			new DBDefine(CHECK_RULE_ID, DbType.Decimal, false),
			new DBDefine(CHECK_RULE_NOTIFICATION_ID, DbType.String, false),
			new DBDefine(EXECUTION_ORDER, DbType.Decimal, false),
			new DBDefine(VERIFICATION_TARGET, DbType.String, false),
			new DBDefine(TARGET_ELEMENT, DbType.String, false),
			new DBDefine(RECEIPT_DISABLED_FLAG, DbType.Boolean, false),
			new DBDefine(CRPARAMETER, DbType.String, false),
			new DBDefine(PARASEQ, DbType.Decimal, false),
			new DBDefine(COMMON_PARAMETER_ID, DbType.String, false),
			new DBDefine(NEW_DRUG_ERROR_CATEGORY, DbType.Decimal, false),
			new DBDefine(GENERIC_DRUG_ERROR_CATEGORY, DbType.Decimal, false),
			new DBDefine(OTHER_ERROR_CATEGORY, DbType.Decimal, false),
			new DBDefine(MESSAGE, DbType.String, false),
		});
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MCheckRuleFactoryDAO(DBAccess dbAccess) : base(dbAccess)
		{
			// Without these two assignments the base class would have no table or columns to work
			// with.
			TableName = TABLE;
			DefineList = DefineParamList;
		}
		#endregion
	}
}
