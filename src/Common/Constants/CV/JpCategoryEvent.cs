/*
 * Holds the OID and the code strings of the event-category code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// 事象区分。
    /// </summary>
    public static class JpCategoryEvent
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.2";

        /// <summary>
        /// 'jp_other' here is the same string as in JpSubmission, JpSubmissionUnit and
        /// JpInitialSubmissionType, so the code alone does not say which list it belongs to; the
        /// OID does.
        /// </summary>
        public static class Codes
        {
            public static readonly string JpOther = "jp_other";
            public static readonly string JpInitial = "jp_initial";
            public static readonly string JpRevisionDuringReview = "jp_revision_during_review";
            public static readonly string JpResponse = "jp_response";
            public static readonly string JpExpertDiscussion = "jp_expert_discussion";
            public static readonly string JpCommitteeMeeting = "jp_committee_meeting";
            public static readonly string JpAfterCommitteeMeeting = "jp_after_committee_meeting";
            public static readonly string JpAfterDepartmentReview = "jp_after_department_review";
        }
    }
}
