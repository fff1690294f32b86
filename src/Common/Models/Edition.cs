using lanvaRen.Common.Constants.CV;
using lanvaRen.DB.Commons;
using lanvaRen.DB.DAO;

using DBAccess = lanvaRen.DB.BaseDAO.DB.DBAccess;

namespace lanvaRen.Common.Models
{
    public static class Edition
    {
        /// <summary>
        /// 一次情報エディションを判定する。
        /// </summary>
        /// <param name="sequenceNumber"></param>
        /// <param name="initialSubmissionType"></param>
        /// <returns></returns>
        public static bool IsFirstEdition(int sequenceNumber, string initialSubmissionType)
        {
            // Sequence 1 is always a first edition, whatever the initial submission type.
            if (sequenceNumber == 1)
            {
                return true;
            }

            // With jp_initial_b the first edition spans sequences 1 and 2; a null type never
            // matches here.
            if (sequenceNumber == 2 && initialSubmissionType == JpInitialSubmissionType.Codes.JpInitialB)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定した申請について、一次申請エディションかどうかを検査する。
        /// </summary>
        /// <param name="ectdNumber"></param>
        /// <param name="sequenceNumber"></param>
        /// <param name="dbAccess"></param>
        /// <returns></returns>
        public static bool IsFirstEdition(string ectdNumber, int sequenceNumber, DBAccess dbAccess)
        {
            // The working table is tried first, then history; a null type from both still
            // reaches the check below and only sequence 1 then counts as first.
            var conditions = new DBConditionList();
            conditions.Add("ECTD_NUMBER", ectdNumber);
            conditions.Add("SEQUENCE_NUMBER", sequenceNumber);
            var categOri = new TempSubmissionUnitDAO(dbAccess).Select(conditions, new[] { "INITIAL_SUBMISSION_TYPE" })?.InitialSubmissionType;
            if (categOri is null)
            {
                var historyConditions = new DBConditionList();
                historyConditions.Add("ECTD_NUMBER", ectdNumber);
                historyConditions.Add("SEQUENCE_NUMBER", sequenceNumber);
                categOri = new HistorySubmissionUnitDAO(dbAccess).Select(historyConditions, new[] { "INITIAL_SUBMISSION_TYPE" })?.InitialSubmissionType;
            }

            return Edition.IsFirstEdition(sequenceNumber, categOri);
        }
    }
}
