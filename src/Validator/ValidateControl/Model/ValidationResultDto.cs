using lanvaRen.Common;
using lanvaRen.Common.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Model
{
    /// <summary>
	/// クラス名:ValidationResultDto
	/// クラス概要:検証結果Dto
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    [Serializable()]
    public class ValidationResultDto
    {
        #region メンバ
        /// <summary>
        /// プロパティ名:SequenceNumber
        /// プロパティ概要:表示順
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public int SequenceNumber { get; set; }

        /// <summary>
        /// プロパティ名:ErrorInfoList
        /// プロパティ概要:エラー情報のリスト
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public List<ErrorInfoDto> ErrorInfoList { get; set; } = new List<ErrorInfoDto>();

        /// <summary>
        /// プロパティ名:TotalResult
        /// プロパティ概要:結果
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public ValidationResult.VO TotalResult 
        {
            get
            {
                // The total is recomputed on each read from the error types of all entries.
                return ValidationResult.VOs.GetWorst(ErrorInfoList.ConvertAll(e => e.ErrorType));
            }
        }
        #endregion

        /// <summary>
        /// プロパティ名:CanReceive
        /// プロパティ概要:受付可否
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks> 
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        public bool CanReceive
        {
            get
            {
                foreach (ErrorInfoDto _errorInfoDto in ErrorInfoList)
                {
                    // Filing is blocked only by an NG or Warning result whose rule has the
                    // receipt-disabled flag set. OK results and other result types never block,
                    // and an empty list can be received.
                    if (new[] { ValidationResult.NG, ValidationResult.Warning }.Contains(_errorInfoDto.ErrorType) && _errorInfoDto.ReceiptDisabledFlag)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
