/*
 * Carries one OFFLINE_HTML_PARTS_OUTPUT_FILE row for OfflineHtmlPartsOutputFileDAO. Here
 * SequenceNumber is a decimal? rather than the string used in MEctdV3Import, and RowVersion is an
 * untyped Object.
 */
using System;

namespace lanvaRen.DB.Model
{
    public class MOfflineHtmlPartsOutputFile : ModelBase
    {
        public String EctdNumber { get; set; }
        public decimal? SequenceNumber { get; set; }
        public String ItemOrder { get; set; }
        public String ItemCode { get; set; }
        public String CreateUserId { get; set; }
        public String CreateFunctionId { get; set; }
        public String UpdateUserId { get; set; }
        public String UpdateFunctionId { get; set; }
        public Object RowVersion { get; set; }
    }
}
