/*
 * Models one Submission with five string templates for its identifiers, code, code OID and
 * sequence number. It also holds a list of ReviewDto children and an ApplicationDto created with
 * this object as its parent. ResetIndex numbers the reviews in list order through KIndex but does
 * not call each review's own ResetIndex, so the ingredient and category numbering inside a review
 * needs a separate call.
 */
using System;
using System.Collections.Generic;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// Submissionタグ内部要素Model
    /// </summary>
    [Serializable]
    public class SubmissionDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// Submission ID
        /// </summary>
        public StringDataTemplate SubmissionId { get; set; }
        /// <summary>
        /// Submission ID Extention
        /// </summary>
        public StringDataTemplate SubmissionIdExtention { get; set; }
        /// <summary>
        ///  Submission Code
        /// </summary>
        public StringDataTemplate SubmissionCode { get; set; }
        /// <summary>
        ///  Submission Code Oid
        /// </summary>
        public StringDataTemplate SubmissionCodeOid { get; set; }
        /// <summary>
        /// 母集団資料においてのサブミッション配列順
        /// </summary>
        public StringDataTemplate SequenceNumber { get; set; }
        /// <summary>
        /// Reviewのリスト
        /// </summary>
        public List<ReviewDto> ReviewList { get; set; }

        /// <summary>
        /// Created during construction rather than on demand, so it is present on every new
        /// SubmissionDto, though a caller may replace it through the public setter.
        /// </summary>
        public ApplicationDto ApplicationDto { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public SubmissionDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            initializeDataMember();
        }

        protected void initializeDataMember()
        {
            SubmissionId = new StringDataTemplate { ItemName = "SubmissionId", ParentModel = this };
            SubmissionIdExtention = new StringDataTemplate { ItemName = "SubmissionIdExtention", ParentModel = this };
            SubmissionCode = new StringDataTemplate { ItemName = "SubmissionCode", ParentModel = this };
            SubmissionCodeOid = new StringDataTemplate { ItemName = "SubmissionCodeOid", ParentModel = this };
            SequenceNumber = new StringDataTemplate { ItemName = "SequenceNumber", ParentModel = this };
            // Starts empty so ResetIndex has a list to walk before any review is added.
            ReviewList = new List<ReviewDto>();
            ApplicationDto = new ApplicationDto(this);
        }
        public override void ResetIndex()
        {
            // Numbering is one-based: the first review gets KIndex 1 and the third gets 3. The
            // ApplicationDto is not numbered here.
            for (var i = 0; i < ReviewList.Count; i++)
            {
                ReviewList[i].KIndex = i + 1;
            }
        }
    }
}
