/*
 * Holds one ECTD_V3_IMPORT row as EctdV3ImportDAO reads and writes it, with one property per named
 * column. Value-type properties are nullable so an empty column can be carried, except
 * ValidateStudyData, a plain bool that stays false unless set. RowVersion is an untyped Object.
 */
using System;

namespace lanvaRen.DB.Model
{
    public class MEctdV3Import : ModelBase
    {
        public String EctdNumber { get; set; }
        public String SequenceNumber { get; set; }
        public decimal? Sequence { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public decimal? Category { get; set; }
        public String Status { get; set; }
        public String DataCopy { get; set; }
        public decimal? FileSize { get; set; }
        public String ValidationResult { get; set; }
        public bool? UuidDuplicated { get; set; }
        public String ReceiptJudgementResult { get; set; }
        public String ReceiptJudgementReason { get; set; }
        public String ResultReportPath { get; set; }
        public bool ValidateStudyData { get; set; }
        public String CreateUserId { get; set; }
        public String CreateFunctionId { get; set; }
        public String UpdateUserId { get; set; }
        public String UpdateFunctionId { get; set; }
        public Object RowVersion { get; set; }
    }
}
