/*
 * Reads and writes LATEST_DOCUMENT rows, each picked out by DOCUMENT_ID together with ECTD_NUMBER.
 * The constructor gives the base class the table name and a DefineList of sixteen writable columns
 * plus the two SQL-set date columns. Each public method then loads the inherited _conditionList,
 * either with the two key values or with every writable field of an MLatestDocument. It finishes
 * by calling a base method that takes no arguments and works from that list. Because the list is
 * one field that each call replaces, calls on a single instance must run one at a time.
 */
using System.Security.Cryptography;
using System.Data;

using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using System;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// LATEST_DOCUMENT table access object
    /// </summary>
    public class LatestDocumentDAO : NormalDAOBase<MLatestDocument>
    {
        #region Table schema
        #region Define table column, field, parameter
        //field, column define
        private const string TABLE = "LATEST_DOCUMENT";

        /// <summary>
        /// Each constant's value is its own name and matches the column string in DefineParamList.
        /// The methods below hand these strings to DBCondition unchanged.
        /// </summary>
        public const string DOCUMENT_ID = "DOCUMENT_ID";
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string APPLICATION_ID = "APPLICATION_ID";
        public const string TITLE = "TITLE";
        public const string THUMBNAIL = "THUMBNAIL";
        public const string DESCRIPTION = "DESCRIPTION";
        public const string CHARSET = "CHARSET";
        public const string REFERENCE_PATH = "REFERENCE_PATH";
        public const string CHECKSUM = "CHECKSUM";
        public const string CHECKSUM_VALUE = "CHECKSUM_VALUE";
        public const string LATEST_SEQUENCE_NUMBER = "LATEST_SEQUENCE_NUMBER";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";
        //define parameter name(table or view column name)
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine[] {
                new DBDefine("CREATE_DATE", DbType.DateTime2, false), //can not insert or update ( set date from sql)
                new DBDefine("UPDATE_DATE", DbType.DateTime2, false), //can not insert or update ( set date from sql)
                new DBDefine("DOCUMENT_ID", DbType.String, true),
                new DBDefine("ECTD_NUMBER", DbType.String, true),
                new DBDefine("APPLICATION_ID", DbType.String, false),
                new DBDefine("TITLE", DbType.String, false),
                new DBDefine("THUMBNAIL", DbType.String, false),
                new DBDefine("DESCRIPTION", DbType.String, false),
                new DBDefine("CHARSET", DbType.String, false),
                new DBDefine("REFERENCE_PATH", DbType.String, false),
                new DBDefine("CHECKSUM", DbType.String, false),
                new DBDefine("CHECKSUM_VALUE", DbType.String, false),
                new DBDefine("LATEST_SEQUENCE_NUMBER", DbType.Decimal,  false),
                new DBDefine("CREATE_USER_ID", DbType.String, false),
                new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
                new DBDefine("UPDATE_USER_ID", DbType.String, false),
                new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
                new DBDefine("ROW_VERSION", DbType.Binary, false)
            }
        );
        #endregion
        #endregion

        public LatestDocumentDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // The base select, update, insert and delete calls receive no table or column
            // arguments, so these two assignments must happen before any of them.
            this.TableName = TABLE;
            this.DefineList = DefineParamList;
        }

        /// <summary>
        /// [Model use] get latest document（select by primary key）
        /// </summary>
        /// <returns>single row or null</returns>
        public MLatestDocument Select(string documentId, string ectdNumber)
        {
            //search condition
            _conditionList = new DBConditionList();
            // Matches both flagged key columns. For example, Select("D5", "0003") produces
            // DOCUMENT_ID = "D5" and ECTD_NUMBER = "0003".
            _conditionList.Add(new DBCondition(DOCUMENT_ID, documentId)); // equal compare
            _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber)); // equal compare

            //execute (select to MLatestDocument type)
            DataTable table = selectBase();

            // Returned as null when the table is empty.
            MLatestDocument ret = null;
            if (table.Rows.Count > 0)
            {
                // Only row 0 is converted into an MLatestDocument, so any further matching rows
                // are dropped.
                ret = ConvDataRow< MLatestDocument>(table.Rows[0]);
            }
            return ret;
        }


        /// <summary>
        /// Execute update by whole columns.
        /// </summary>
        /// <param name="row">row data</param>
        public int Update(MLatestDocument row)
        {
            // A fresh list keeps conditions from an earlier call on this instance out of this
            // update.
            _conditionList = new DBConditionList();

            // All sixteen writable columns are listed in DefineParamList order, with the key
            // columns first. CREATE_DATE and UPDATE_DATE are omitted because SQL sets them.
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList.Add(new DBCondition(TITLE, row.Title));
            _conditionList.Add(new DBCondition(THUMBNAIL, row.Thumbnail));
            _conditionList.Add(new DBCondition(DESCRIPTION, row.Description));
            _conditionList.Add(new DBCondition(CHARSET, row.Charset));
            _conditionList.Add(new DBCondition(REFERENCE_PATH, row.ReferencePath));
            // CHECKSUM and CHECKSUM_VALUE are both String columns. Their model values are stored
            // as given, and nothing in this class computes or checks them.
            _conditionList.Add(new DBCondition(CHECKSUM, row.Checksum));
            _conditionList.Add(new DBCondition(CHECKSUM_VALUE, row.ChecksumValue));
            // LATEST_SEQUENCE_NUMBER is the only Decimal column in this table. ROW_VERSION, added
            // below, is the only Binary one.
            _conditionList.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // Hands back the count from UpdateBase without inspecting it.
            return base.UpdateBase();
        }


        /// <summary>
        /// Execute insert by whole columns.
        /// </summary>
        /// <param name="row">row data</param>
        public int Insert(MLatestDocument row)
        {
            // Insert repeats Update's sixteen conditions. Keep Update, Insert, InsertOrUpdate and
            // DefineParamList in step when a column changes.
            _conditionList = new DBConditionList();

            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList.Add(new DBCondition(TITLE, row.Title));
            _conditionList.Add(new DBCondition(THUMBNAIL, row.Thumbnail));
            _conditionList.Add(new DBCondition(DESCRIPTION, row.Description));
            _conditionList.Add(new DBCondition(CHARSET, row.Charset));
            _conditionList.Add(new DBCondition(REFERENCE_PATH, row.ReferencePath));
            _conditionList.Add(new DBCondition(CHECKSUM, row.Checksum));
            _conditionList.Add(new DBCondition(CHECKSUM_VALUE, row.ChecksumValue));
            _conditionList.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // Returns the InsertBase result as is.
            return base.InsertBase();
        }

        /// <summary>
        /// Execute delete
        /// </summary>
        public int Delete(MLatestDocument row)
        {
            // Delete reads only the two key fields from row; title, path, checksum and the other
            // fields play no part.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));

            // Returns what DeleteBase reports. When no row matches the key pair, this method adds
            // no check of its own.
            return base.DeleteBase();
        }


        /// <summary>
        /// Execute insert or update
        /// </summary>
        public int InsertOrUpdate(MLatestDocument row)
        {
            // Uses the same sixteen conditions as Update and Insert, in the same order.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList.Add(new DBCondition(TITLE, row.Title));
            _conditionList.Add(new DBCondition(THUMBNAIL, row.Thumbnail));
            _conditionList.Add(new DBCondition(DESCRIPTION, row.Description));
            _conditionList.Add(new DBCondition(CHARSET, row.Charset));
            _conditionList.Add(new DBCondition(REFERENCE_PATH, row.ReferencePath));
            _conditionList.Add(new DBCondition(CHECKSUM, row.Checksum));
            _conditionList.Add(new DBCondition(CHECKSUM_VALUE, row.ChecksumValue));
            _conditionList.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // InsertOrUpdateBase receives nothing beyond the list and the inherited table
            // settings, so it alone decides whether the row is inserted or updated.
            return base.InsertOrUpdateBase();
        }
    }
}
