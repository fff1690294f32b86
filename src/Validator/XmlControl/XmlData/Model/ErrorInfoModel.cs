/*
 * Carries one validation error record. It holds the reply category, the ACK code, the item number,
 * the label, name and value of the E2b item involved, three repetition numbers with matching
 * supplementary texts, the message, the acceptance flag and two other flags. Each property reads
 * and writes a protected field directly, with no checks or side effects, so whatever is assigned
 * is exactly what is returned. The string fields start as empty strings rather than null, so
 * reading them before assignment yields "". The class does not derive from ModelBase and holds no
 * link into the model tree.
 */
using lanvaRen.Common.Extension;
using lanvaRen.Common;
using lanvaRen.Validator.Common;
using lanvaRen.Validator.XmlControl.ZipModel;
using lanvaRen.Validator.XmlControl.XmlData.Model;

namespace lanvaRen.Validator.XmlControl.XmlData.Model
{
    /// <summary>
    /// エラー情報モデル
    /// </summary>
    [System.Serializable]
    public class ErrorInfoModel
    {
        #region メンバー変数

        /// <summary>
        /// 返信区分
        /// </summary>
        protected int _reportNumber = 0;

        /// <summary>
        /// 項目番号
        /// </summary>
        protected int _itemNo = 0;

        #region E2bエラー説明表示用情報 繰り返し番号
        /// <summary>
        /// E2bエラー説明表示用情報 繰り返し番号：k
        /// </summary>
        protected int _kurikaeshi_k = (int)KurikaeshiInfo.None_Value;

        /// <summary>
        /// E2bエラー説明表示用情報 繰り返し番号：i
        /// </summary>
        protected int _kurikaeshi_i = (int)KurikaeshiInfo.None_Value;

        /// <summary>
        /// E2bエラー説明表示用情報 繰り返し番号：r
        /// </summary>
        protected int _kurikaeshi_r = (int)KurikaeshiInfo.None_Value;
        #endregion

        /// <summary>
        /// 受付可否（ディフォルトはFalse　差戻し）
        /// </summary>
        protected bool _uketsukeKahi = false;
        #endregion

        #region メンバー変数
        /// <summary>
        /// プロパティ定義：返信区分.
        /// </summary>
        public int ReportNumber
        {
            get { return this._reportNumber; }
            set { this._reportNumber = value; }
        }

        /// <summary>
        /// ACK 報告分類コード
        /// </summary>
        public string AckCode
        {
            // Returns _ackCode, which is declared at the end of the class and starts as an empty
            // string.
            get { return this._ackCode; }
            set { this._ackCode = value; }
        }

        /// <summary>
        /// プロパティ：項目番号
        /// </summary>       
        public int ItemNo
        {
            get { return this._itemNo; }
            set { this._itemNo = value; }
        }

        /// <summary>
        /// プロパティ：E2bエラー説明表示用情報_Label
        /// </summary>
        public string E2bLabel
        {
            get { return this._e2bLabel; }
            set { this._e2bLabel = value; }
        }

        /// <summary>
        /// プロパティ：E2bエラー説明表示用情報_名称
        /// </summary>
        public string E2bName
        {
            get { return this._e2bName; }
            set { this._e2bName = value; }
        }

        /// <summary>
        /// プロパティ：E2bエラー説明表示用情報_値
        /// </summary>
        public string E2bValue
        {
            get { return this._e2bValue; }
            set { this._e2bValue = value; }
        }

        /// <summary>
        /// プロパティ定義：繰り返し番号
        /// </summary>
        public int Kurikaeshi_k
        {
            // The three repetition numbers start at KurikaeshiInfo.None_Value, not at 0. A caller
            // testing for "no repetition" should compare against that value.
            get { return this._kurikaeshi_k; }
            set { this._kurikaeshi_k = value; }
        }

        /// <summary>
        /// プロパティ定義：繰り返し番号
        /// </summary>
        public int Kurikaeshi_i
        {
            get { return this._kurikaeshi_i; }
            set { this._kurikaeshi_i = value; }
        }

        /// <summary>
        /// プロパティ定義：繰り返し番号
        /// </summary>
        public int Kurikaeshi_r
        {
            get { return this._kurikaeshi_r; }
            set { this._kurikaeshi_r = value; }
        }

        /// <summary>
        /// プロパティ定義：エラーメッセージ.
        /// </summary>
        public string ErrorMessage
        {
            get { return this._errorMessage; }
            set { this._errorMessage = value; }
        }

        /// <summary>
        ///  プロパティ定義：受付可否
        /// </summary>
        public bool UketsukeKahi
        {
            // Starts false, so an error record counts as a return-for-correction unless something
            // sets it to true.
            get { return this._uketsukeKahi; }
            set { this._uketsukeKahi = value; }
        }

        /// <summary>
        /// プロパティ定義：補足情報.
        /// </summary>
        public string Hosoku_k
        {
            // Hosoku_k, Hosoku_i and Hosoku_r pair by suffix with Kurikaeshi_k, Kurikaeshi_i and
            // Kurikaeshi_r. Each text starts empty, independent of its number.
            get { return this._hosoku_k; }
            set { this._hosoku_k = value; }
        }

        /// <summary>
        /// プロパティ定義：補足情報.
        /// </summary>
        public string Hosoku_i
        {
            get { return this._hosoku_i; }
            set { this._hosoku_i = value; }
        }

        /// <summary>
        /// プロパティ定義：補足情報.
        /// </summary>
        public string Hosoku_r
        {
            get { return this._hosoku_r; }
            set { this._hosoku_r = value; }
        }

        public bool IsKanryoKubunHenko
        {
            // Backed by _isKanryoKubunHenko, which has no initializer and so starts false.
            get { return this._isKanryoKubunHenko; }
            set { this._isKanryoKubunHenko = value; }
        }
        /// <summary>
        ///  プロパティ：ダミー情報かどうか
        /// </summary>
        public bool IsDummyData
        {
            // This flag lives apart from ModelBase.IsDummy, and nothing in this class copies one
            // into the other.
            get { return this._isDummyData; }
            set { this._isDummyData = value; }
        }

        /// <summary>
        /// Neither boolean has an initializer, so both start false.
        /// </summary>
        protected bool _isKanryoKubunHenko;
        protected bool _isDummyData;
        /// <summary>
        /// This starts as "", whereas CheckDefineModel.AckCode is an auto-property with no
        /// initializer and so starts as null.
        /// </summary>
        protected string _ackCode=string.Empty;
        protected string _e2bLabel=string.Empty;
        protected string _e2bName=string.Empty;
        /// <summary>
        /// The label, name and value start empty, so an error built without an item reference shows
        /// blanks rather than null.
        /// </summary>
        protected string _e2bValue=string.Empty;
        protected string _errorMessage=string.Empty;
        /// <summary>
        /// Each supplementary text starts empty, so an unused repetition level contributes an empty
        /// string.
        /// </summary>
        protected string _hosoku_k= string.Empty;
        protected string _hosoku_i= string.Empty;
        protected string _hosoku_r =string.Empty;

        #endregion
    }
}
