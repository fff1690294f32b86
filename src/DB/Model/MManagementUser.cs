using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Password is typed Object, not string, so code must not assume any particular stored form.
    /// ErrorTimes is Decimal?, and null is not 0: ErrorTimes + 1 stays null, while (ErrorTimes ??
    /// 0) + 1 gives 1. PasswordSettingDate may also be null.
    /// </summary>
    public class MManagementUser : ModelBase
    {
        /// <summary>
        /// userId
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// userName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// password
        /// </summary>
        public Object Password { get; set; }

        /// <summary>
        /// passwordSettingDate
        /// </summary>
        public DateTime? PasswordSettingDate { get; set; }

        /// <summary>
        /// errorTimes
        /// </summary>
        public Decimal? ErrorTimes { get; set; }

        /// <summary>
        /// fullName
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// affiliation
        /// </summary>
        public string Affiliation { get; set; }

        /// <summary>
        /// remarks
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// createUserId
        /// </summary>
        public string CreateUserId { get; set; }

        /// <summary>
        /// createFunctionId
        /// </summary>
        public string CreateFunctionId { get; set; }

        /// <summary>
        /// updateUserId
        /// </summary>
        public string UpdateUserId { get; set; }

        /// <summary>
        /// updateFunctionId
        /// </summary>
        public string UpdateFunctionId { get; set; }

        /// <summary>
        /// rowVersion
        /// </summary>
        public Object RowVersion { get; set; }
    }
}
