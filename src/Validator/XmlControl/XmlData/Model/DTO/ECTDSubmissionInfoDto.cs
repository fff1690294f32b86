/*
 * Carries three eCTD submission values as plain strings. Unlike the other models, it does not
 * derive from ModelBase and holds no data templates, so its values have no item name or parent
 * link.
 */
using System;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using DtoModel = lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// eCTD Information
    /// </summary>
    [Serializable]
    public class ECTDSubmissionInfoDto
    {
        /// <summary>
        /// eCTD Number
        /// </summary>
        public string ECTDNumber { get; set; }
        /// <summary>
        ///【必須】申請資料の配列位置番号を2桁の半角数字で指定する。（AA形式）
        ///同一申請内の同一申請物区分の申請資料を複数回提出する場合、
        ///申請資料1に対して申請資料2のAAを+1した値を記載する。
        ///</summary>
        public string SubmissionSequenceNumber { get; set; }
        /// <summary>
        ///【必須】申請資料の作成年月日を8桁の半角数字で指定する。（YYYYMMDD形式）
        ///同一申請内の同一申請物区分の申請資料を複数回提出する場合、
        ///すべて同一の値を記載する。
        ///</summary>
        public string SubmissionApplicationDate { get; set; }

        /// <summary>
        /// 値を挿入
        /// </summary>
        public void SetMember(string ectdNumber, string seqNumber, string validationDate)
        {
            // Stores the arguments as given, without checking the two-digit or eight-digit formats
            // described above. The validationDate argument becomes SubmissionApplicationDate.
            this.ECTDNumber = ectdNumber;
            this.SubmissionSequenceNumber = seqNumber;
            this.SubmissionApplicationDate = validationDate;
        }
    }
}
