namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// ライフサイクル（申請／回答）。
    /// </summary>
    public enum LifeCycle
    {
        /// <summary>申請ライフサイクル</summary>
        Application,

        /// <summary>回答ライフサイクル</summary>
        Response,
    }
}
